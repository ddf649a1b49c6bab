using System;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the Lormevik SharePoint Exception Types.  This is not a member of Lormevik.Exceptions due to
	/// threads unsafe to modify problem.  Modifying constants has big concern with threads.
	/// </summary>
	public class ExceptionTypes
	{
		/// <summary>
		/// The string Lormevik uses for system generated exceptions
		/// </summary>
		public const String SystemException = "LormevikSystemException";

		/// <summary>
		/// The string Lormevik uses for assembly load exceptions
		/// </summary>
		public const String AssemblyLoadException = "LormevikAssemblyLoadException";

		/// <summary>
		/// The string Lormevik uses for assembly invoke exceptions
		/// </summary>
		public const String AssemblyInvokeException = "LormevikAssemblyInvokeException";

		/// <summary>
		/// The string Lormevik uses for external webservice exceptions
		/// </summary>
		public const String ExternalWebServiceException = "LormevikExternalWebServiceException";

		/// <summary>
		/// The string Lormevik uses for validation exceptions
		/// </summary>
		public const String ValidationException = "LormevikValidationException";

		/// <summary>
		/// The string Lormevik uses for business exceptions
		/// </summary>
		public const String BusinessException = "LormevikBusinessException";

		/// <summary>
		/// The string Lormevik uses for sql exceptions
		/// </summary>
		public const String SqlException = "LormevikSqlException";
	}
}
