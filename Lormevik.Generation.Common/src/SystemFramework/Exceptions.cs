#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Lormevik.SystemFramework.Exceptions
{
    /// <summary>
    /// The base of the Lormevik exceptions: a message and, where the error was wrapped, the method,
    /// the extra information and the application it happened in.
    /// </summary>
    [Serializable]
    public abstract class LormevikException : Exception
    {
        /// <summary>
        /// Initializes a new instance with a message.
        /// </summary>
        protected LormevikException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance that wraps an inner exception.
        /// </summary>
        protected LormevikException(Exception innerException, string method, string extraInformation, string application)
            : base(innerException == null ? method : innerException.Message, innerException)
        {
            Method = method;
            ExtraInformation = extraInformation;
            Application = application;
        }

        /// <summary>
        /// Initializes a new instance from serialized data.
        /// </summary>
        protected LormevikException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Method = info.GetString("Method");
            ExtraInformation = info.GetString("ExtraInformation");
            Application = info.GetString("Application");
        }

        /// <summary>
        /// The method the error happened in.
        /// </summary>
        public string Method { get; private set; }

        /// <summary>
        /// Extra information about the error.
        /// </summary>
        public string ExtraInformation { get; private set; }

        /// <summary>
        /// The application the error happened in.
        /// </summary>
        public string Application { get; private set; }

        /// <summary>
        /// Stores the fields for serialization.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Method", Method);
            info.AddValue("ExtraInformation", ExtraInformation);
            info.AddValue("Application", Application);
        }
    }

    /// <summary>
    /// An error in a business rule.
    /// </summary>
    [Serializable]
    public class LormevikBusinessException : LormevikException
    {
        public LormevikBusinessException(string message) : base(message) { }
        protected LormevikBusinessException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A value that failed validation.
    /// </summary>
    [Serializable]
    public class LormevikValidationException : LormevikException
    {
        public LormevikValidationException(string message) : base(message) { }
        protected LormevikValidationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A licence file that can't be read or verified.
    /// </summary>
    [Serializable]
    public class LormevikLicenseFileException : LormevikException
    {
        public LormevikLicenseFileException(string message) : base(message) { }
        protected LormevikLicenseFileException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// An unexpected system error, wrapping the exception that caused it.
    /// </summary>
    [Serializable]
    public class LormevikSystemException : LormevikException
    {
        public LormevikSystemException(Exception innerException, string method, string extraInformation, string application)
            : base(innerException, method, extraInformation, application) { }
        protected LormevikSystemException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// An error while loading an assembly.
    /// </summary>
    [Serializable]
    public class LormevikAssemblyLoadException : LormevikException
    {
        public LormevikAssemblyLoadException(Exception innerException, string method, string extraInformation, string application)
            : base(innerException, method, extraInformation, application) { }
        protected LormevikAssemblyLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// An error while reflecting over a loaded assembly.
    /// </summary>
    [Serializable]
    public class LormevikAssemblyReflectionLoadException : LormevikException
    {
        public LormevikAssemblyReflectionLoadException(Exception innerException, string method, string extraInformation, string application)
            : base(innerException, method, extraInformation, application) { }
        protected LormevikAssemblyReflectionLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// An error while invoking a method of a loaded assembly, with the parameter that was passed.
    /// </summary>
    [Serializable]
    public class LormevikAssemblyInvokeException : LormevikException
    {
        public LormevikAssemblyInvokeException(Exception innerException, string method, string extraInformation, string parameterName, string parameterValue, string application)
            : base(innerException, method, extraInformation + " " + parameterName + "=" + parameterValue, application) { }
        protected LormevikAssemblyInvokeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// An error returned by an external web service.
    /// </summary>
    [Serializable]
    public class LormevikExternalWebServiceException : LormevikException
    {
        public LormevikExternalWebServiceException(Exception innerException, string application, string url, string extraInformation)
            : base(innerException, url, extraInformation, application) { }
        protected LormevikExternalWebServiceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// An error from the database.
    /// </summary>
    [Serializable]
    public class LormevikSqlException : LormevikException
    {
        public LormevikSqlException(string message) : base(message) { }
        protected LormevikSqlException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
