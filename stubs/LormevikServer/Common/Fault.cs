// Stand-in for the product's server: turns a failed call into the SOAP fault whose <ErrDesc> the add-ins read.
using System;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;
using Lormevik.Generation.Common;
using Lormevik.Generation.Common.Constants;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.Server
{
    internal static class Fault
    {
        public static T Run<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (Exception exception)
            {
                throw ToSoap(exception);
            }
        }

        public static void Run(Action call)
        {
            Run(() => { call(); return 0; });
        }

        /// <summary>
        /// The fault string holds &lt;ErrDesc&gt;&lt;ErrorType/&gt;&lt;Message/&gt;&lt;/ErrDesc&gt;, the
        /// message XML-encoded; the same element goes into the fault's detail.
        /// </summary>
        private static SoapException ToSoap(Exception exception)
        {
            if (exception is SoapException)
                return (SoapException)exception;
            string type = exception is LormevikException ? exception.GetType().Name : ExceptionTypes.SystemException;
            string errDesc = "<ErrDesc><ErrorType>" + type + "</ErrorType><Message>" + Tools.EncodeXmlString(exception.Message) + "</Message></ErrDesc>";
            var document = new XmlDocument();
            XmlElement detail = document.CreateElement(SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            detail.InnerXml = errDesc;
            string actor = HttpContext.Current == null ? null : HttpContext.Current.Request.Url.AbsoluteUri;
            Console.Error.WriteLine(exception);
            return new SoapException(errDesc, SoapException.ServerFaultCode, actor, detail);
        }
    }
}
