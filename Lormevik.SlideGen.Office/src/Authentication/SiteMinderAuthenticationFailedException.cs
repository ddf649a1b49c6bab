using System;
using System.Runtime.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Authentication
#else
namespace Lormevik.DocGen.Office.Authentication
#endif
{
	/// <summary>
	/// The exception that is thrown when an attempt to authenticate against a SiteMinder site fails.
	/// </summary>
	[Serializable]
	public class SiteMinderAuthenticationFailedException : Exception
	{
		public SiteMinderAuthenticationFailedException()
		{
		}

		public SiteMinderAuthenticationFailedException(string message) : base(message)
		{
		}

		/// <summary>
		/// Deserialization constructor that [Serializable] exceptions need; without it the
		/// exception cannot be rebuilt after being serialized.
		/// </summary>
		protected SiteMinderAuthenticationFailedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public SiteMinderAuthenticationFailedException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
