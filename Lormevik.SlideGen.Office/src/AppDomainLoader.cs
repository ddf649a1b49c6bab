using System;
using System.Net;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.CodeDom.Compiler;
using System.IO;
using System.Web.Services.Description;
using System.CodeDom;
using System.Xml.Serialization;
using System.Xml;
using System.Web;
using Lormevik.Generation.Common.Contract;
using Lormevik.Generation.Common;
using exc = Lormevik.SystemFramework.Exceptions;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
#else
using Lormevik.DocGen.Contracts;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office
#else
namespace Lormevik.DocGen.Office
#endif
{
    public class AppDomainLoader
    {
        #region Methods

        public static string CreateTagLibraryProxy(string webServiceUrl, LormevikCredentials credentials)
        {
            AppDomain domain = null;
            string wrapperLocation;

            try
            {
                AppDomainSetup setupInfo = new AppDomainSetup();

                string codeBase = Assembly.GetExecutingAssembly().Location;
#if SLIDEGEN
                setupInfo.ApplicationBase = Regex.Replace(codeBase, "Lormevik.SlideGen.Office.dll", string.Empty, RegexOptions.IgnoreCase);
#else
                setupInfo.ApplicationBase = Regex.Replace(codeBase, "Lormevik.DocGen.Office.dll", string.Empty, RegexOptions.IgnoreCase);
#endif

                PermissionSet permissionSet = new PermissionSet(PermissionState.Unrestricted);
                domain = AppDomain.CreateDomain(Guid.NewGuid().ToString(), null, setupInfo, permissionSet, null);

                AssemblyLoader loader = (AssemblyLoader)domain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().GetName().Name, typeof(AssemblyLoader).FullName);

                wrapperLocation = loader.CreateDataSourceProxy(webServiceUrl, credentials.UserName, credentials.Password, credentials.Domain);
            }
            catch (WebException ex)
            {
                throw new exc.LormevikExternalWebServiceException(ex,
#if SLIDEGEN
                    "Lormevik SlideGeneration",
#else
                    "Lormevik DocGeneration",
#endif
                    webServiceUrl,
                    string.Empty);
            }
            catch (TargetInvocationException ex)
            {
                throw new exc.LormevikAssemblyInvokeException(ex,
                   MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                   "",
                   "WebServiceURL",
                   webServiceUrl,
#if SLIDEGEN
                   "Lormevik SlideGeneration");
#else
                   "Lormevik DocGeneration");
#endif
            }
            catch (TypeLoadException ex)
            {
                throw new exc.LormevikAssemblyLoadException(ex,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    "",
#if SLIDEGEN
                    "Lormevik SlideGeneration");
#else
                    "Lormevik DocGeneration");
#endif
            }
            catch (Exception ex)
            {
                throw new exc.LormevikSystemException(ex,
                    MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
                    "",
#if SLIDEGEN
                    "Lormevik SlideGeneration");
#else
                    "Lormevik DocGeneration");
#endif
            }
            finally
            {
                if (domain != null)
                    AppDomain.Unload(domain);
            }

            return wrapperLocation;
        }

        #endregion
    }

    internal class AssemblyLoader : MarshalByRefObject
    {
        #region  Methods

        public string CreateDataSourceProxy(string webServiceUrl, string username, string password, string domain)
        {
            return LibWebServiceInvoker.CreateDataSourceWrapper(new Uri(webServiceUrl), username, password, domain);
        }

        #endregion
    }

    /// <summary>
    ///     Class that can be used to invoke web services and deserialise the
    ///     returned data at runtime.
    /// </summary>
    internal class LibWebServiceInvoker
    {
        #region Methods

        public static string CreateDataSourceWrapper(Uri webServiceUri, string username, string password, string domain)
        {
            // Create WSDL content for web service
            System.Reflection.Assembly dllWrapperAssembly = BuildAssemblyFromWsdl(webServiceUri, username, password, domain);

            return dllWrapperAssembly.Location;
        }
        
        private static System.Reflection.Assembly BuildAssemblyFromWsdl(Uri webServiceUri, string username, string password, string domain)
        {
            // Create credential
            ICredentials credential;
            if (!string.IsNullOrEmpty(username))
                credential = new NetworkCredential(username, password, domain);
            else
                credential = CredentialCache.DefaultCredentials;
            
            var wsdlRequest = (HttpWebRequest)WebRequest.Create(webServiceUri + @"?wsdl");
            wsdlRequest.Credentials = credential;
            var wsdlResponse = (HttpWebResponse)wsdlRequest.GetResponse();
            var streamWsdl = wsdlResponse.GetResponseStream();

            var descriptionImporter = BuildServiceDescriptionImporter(streamWsdl);

            return CompileAssembly(descriptionImporter);
        }

        private static ServiceDescriptionImporter BuildServiceDescriptionImporter(Stream streamResponse)
        {
            // Read service description using input data test stream
            ServiceDescription description = ServiceDescription.Read(streamResponse);
            ServiceDescriptionImporter descriptionImporter = new ServiceDescriptionImporter();

            // Soap support
            descriptionImporter.ProtocolName = "Soap";
            descriptionImporter.AddServiceDescription(description, null, null);
            descriptionImporter.Style = ServiceDescriptionImportStyle.Client;

            // Include get & set for string properties
            descriptionImporter.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;

            return descriptionImporter;
        }

        private static System.Reflection.Assembly CompileAssembly(ServiceDescriptionImporter descriptionImporter)
        {
            // Build namespace for classes to be generated
            var codeNamespace = new CodeNamespace();

            var codeCompileUnit = new CodeCompileUnit();

            codeCompileUnit.Namespaces.Add(codeNamespace);

            ServiceDescriptionImportWarnings warnings = descriptionImporter.Import(codeNamespace, codeCompileUnit);
            if (warnings != 0)
                throw new Exception("Invalid WSDL");

            var compilerProvider = CodeDomProvider.CreateProvider("CSharp", new Dictionary<string, string> { { "CompilerVersion", "v2.0" } });

            string[] parameters = {"System.Web.Services.dll", "System.Xml.dll", "System.Data.dll"};
            var compilerParameters = new CompilerParameters(parameters);
            var results = compilerProvider.CompileAssemblyFromDom(compilerParameters, codeCompileUnit);

            foreach(CompilerError cErr in results.Errors)
                if (!cErr.IsWarning)
                    throw new Exception("Compilation error while building the data source assembly: " + cErr.ErrorText);

            return results.CompiledAssembly;
        }

        #endregion
    }
}
