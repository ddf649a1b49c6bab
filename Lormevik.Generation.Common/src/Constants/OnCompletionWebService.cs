using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the details for calling a web service to run on a successful generation
	/// </summary>
	public class OnCompletionWebService
	{
		/// <summary>
		/// A string representing the name of the web method
		/// </summary>
		public const String WebMethodName = "OnCompletion";

		/// <summary>
		/// A string representing the name of the document parameter
		/// </summary>
		public const String documentParameterName = "document";

		/// <summary>
		/// A string representing the name of the parameter for the array of LormevikGen tags used to produce the document
		/// </summary>
		public const String tagsParameterName = "tags";

		/// <summary>
		/// A string representing the target namespace value
		/// </summary>
		public const String targetNamespace = "http://oncompletion.example/";

		/// <summary>
		/// The naming prefix used for the OnCompletion Web Service
		/// </summary>
		public const String NamePrefix = "Lormevik_OC_";
	}
}
