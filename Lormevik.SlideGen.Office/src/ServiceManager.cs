/*
 * Creates and caches one SOAP client proxy for each web service of a SharePoint server, held in
 * static fields and shared by all callers. Each getter builds its proxy on first use and picks the
 * service path from the stored SharePoint version. It then passes the proxy to
 * ConfigureSoapService, which sets the address, credentials, proxy settings and the cookies or
 * user agent that the user's authentication type needs. Later calls return the cached proxy until
 * Clear drops every proxy and the version, so SetSharePointVersion must run before the first
 * getter call to affect the chosen path.
 */
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;
using Lormevik.SlideGen.Office.Authentication;
using Lormevik.SlideGen.Office.WSAuthentication;
using Lormevik.SlideGen.Office.WSBreeze;
using Lormevik.SlideGen.Office.WSDataSources;
using Lormevik.SlideGen.Office.WSEngine;
using Lormevik.SlideGen.Office.WSSharePoint;
using Lormevik.SlideGen.Office.WSSharePointAdmin;
using Lormevik.SlideGen.Office.WSTemplates;

namespace Lormevik.SlideGen.Office
{
    public class ServiceManager
    {
        private static WSDataSources.DataSources _dataSourcesService;
        private static WSEngine.Engine _engineService;
        private static WSSharePoint.SharePoint _sharePointService;
        private static WSSharePointAdmin.SharePointAdmin _sharePointAdminService;
        private static WSTemplates.Templates _templateService;
        private static WSAuthentication.Authentication _authenticationService;
        private static WSBreeze.BreezeService _breezeService;

        private static string _sharePointVersion;

        #region Private Methods
        private static void ConfigureSoapService<T>(ref T targetSoapService, string spServerUrl, string serviceUrl)
            where T : SoapHttpClientProtocol
        {
            try
            {
                SoapHttpClientProtocol s = targetSoapService;
                s.Url = spServerUrl + serviceUrl;
                s.Credentials = UserSecurity.GetInstance().Credentials;
                ProxySettings.Apply(s);
                // Any other authentication type keeps only the credentials and proxy settings,
                // with no cookie container.
                switch (UserSecurity.GetInstance().UserAuthenticationType)
                {
                    // Forms, claims and federated types each get a fresh cookie container holding
                    // the cookie that the matching helper returns for this server.
                    case UserSecurity.AuthenticationType.Formsbased:
                        s.CookieContainer = new CookieContainer();
                        s.CookieContainer.Add(FormsAuthentication.GetCookie(spServerUrl));
                        break;
                    case UserSecurity.AuthenticationType.Claimsbased:
                        s.CookieContainer = new CookieContainer();
                        s.CookieContainer.Add(PingFederatedAuthentication.SetCookie(spServerUrl));
                        break;
                    case UserSecurity.AuthenticationType.Federated:
                        s.CookieContainer = new CookieContainer();
                        s.CookieContainer.Add(FederatedAuthentication.SetCookie(spServerUrl));
                        break;
                    // SiteMinder first signs in with the stored user name and password. It then
                    // uses the container that SiteMinderAuthentication exposes instead of a fresh
                    // one, so the cookies from that sign-in go with the SOAP calls.
                    case UserSecurity.AuthenticationType.SiteMinder:
                        const string userAgent =
                            "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; InfoPath.2; .NET4.0C; .NET4.0E)";
                        // SiteMinder calls also send a fixed browser-like user agent string.
                        s.UserAgent = userAgent;
                        SiteMinderAuthentication.Authenticate(Assembly.GetCallingAssembly(),
                                                              UserSecurity.GetInstance().Username,
                                                              UserSecurity.GetInstance().Password,
                                                              spServerUrl);
                        s.CookieContainer = SiteMinderAuthentication.CookieContainer;
                        break;
                }
            }
            catch
            {
                // Resets the caching field to null before rethrowing, so a failed setup is not
                // cached and the next getter call builds a new proxy.
                targetSoapService = null;
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Once every proxy and the version are dropped, the next getter calls build new proxies
        /// that read the current credentials, authentication type and server URL.
        /// </summary>
        public static void Clear()
        {
            _dataSourcesService = null;
            _engineService = null;
            _sharePointService = null;
            _sharePointAdminService = null;
            _templateService = null;
            _authenticationService = null;
            _breezeService = null;
            _sharePointVersion = null;
        }

        /// <summary>
        /// Affects only proxies built after this call. Proxies already cached keep their path until
        /// Clear.
        /// </summary>
        public static void SetSharePointVersion(string sharePointVersion)
        {
            _sharePointVersion = sharePointVersion;
        }

        public static string GetSharePointVersion()
        {
            return _sharePointVersion;
        }

        /// <summary>
        /// spServerUrl is used only when the proxy is first built, and a cached proxy keeps its
        /// first address whatever URL later calls pass.
        /// </summary>
        public static WSDataSources.DataSources GetDataSourcesService(string spServerUrl)
        {
            if (_dataSourcesService == null)
            {
                _dataSourcesService = new WSDataSources.DataSources();
                // For example, version "15" gives
                // "/_layouts/15/LormevikSlideGeneration2013/DataSources.asmx", and null or "14"
                // gives "/_layouts/LormevikSlideGeneration/DataSources.asmx".
                string dataSourcesUrl = _sharePointVersion == "15"
                                            ? "/_layouts/15/LormevikSlideGeneration2013/DataSources.asmx"
                                            : "/_layouts/LormevikSlideGeneration/DataSources.asmx";
                ConfigureSoapService(ref _dataSourcesService, spServerUrl, dataSourcesUrl);
            }
            return _dataSourcesService;
        }

        public static WSEngine.Engine GetEngineService(string spServerUrl)
        {
            if (_engineService == null)
            {
                _engineService = new WSEngine.Engine();
                // Follows the same version rule as the data sources service, with Engine.asmx as
                // the file name.
                var spServiceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikSlideGeneration2013/Engine.asmx" : "/_layouts/LormevikSlideGeneration/Engine.asmx";
                ConfigureSoapService(ref _engineService, spServerUrl, spServiceUrl);
            }
            return _engineService;
        }

        public static WSSharePoint.SharePoint GetSharePointService(string spServerUrl)
        {
            if (_sharePointService == null)
            {
                _sharePointService = new WSSharePoint.SharePoint();
                var spServiceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikSlideGeneration2013/SharePoint.asmx" : "/_layouts/LormevikSlideGeneration/SharePoint.asmx";
                ConfigureSoapService(ref _sharePointService, spServerUrl, spServiceUrl);
            }
            return _sharePointService;
        }
        
        public static WSSharePointAdmin.SharePointAdmin GetSharePointAdminService(string spServerUrl)
        {
            if (_sharePointAdminService == null)
            {
                _sharePointAdminService = new WSSharePointAdmin.SharePointAdmin();
                var spServiceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikSlideGeneration2013/SharePointAdmin.asmx" : "/_layouts/LormevikSlideGeneration/SharePointAdmin.asmx";
                ConfigureSoapService(ref _sharePointAdminService, spServerUrl, spServiceUrl);
            }
            return _sharePointAdminService;
        }

        public static WSTemplates.Templates GetTemplateService(string spServerUrl)
        {
            if (_templateService == null)
            {
                _templateService = new WSTemplates.Templates();
                var spServiceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikSlideGeneration2013/Templates.asmx" : "/_layouts/LormevikSlideGeneration/Templates.asmx";
                ConfigureSoapService(ref _templateService, spServerUrl, spServiceUrl);
            }
            return _templateService;
        }

        /// <summary>
        /// The authentication and Breeze services use fixed _vti_bin paths that do not depend on
        /// the stored SharePoint version.
        /// </summary>
        public static WSAuthentication.Authentication GetAuthenticationService(string spServerUrl)
        {
            if (_authenticationService == null)
            {
                _authenticationService = new WSAuthentication.Authentication();
                ConfigureSoapService(ref _authenticationService, spServerUrl, "/_vti_bin/Authentication.asmx");
            }
            return _authenticationService;
        }

        public static WSBreeze.BreezeService GetBreezeService(string spServerUrl)
        {
            if (_breezeService == null)
            {
                _breezeService = new WSBreeze.BreezeService();
                ConfigureSoapService(ref _breezeService, spServerUrl,
                                     "/_vti_bin/Lormevik.Breeze.KnowledgeSource/BreezeService.asmx");
            }
            return _breezeService;
        }

        #endregion
    }
}
