/*
 * Lazily builds and caches one SOAP client per web service in static fields, so every caller
 * shares the same configured instance until Clear is called. Each getter creates its client on
 * first use, picks a path under the given server URL and passes it to ConfigureSoapService, which
 * sets the URL, credentials, proxy and any cookies the current authentication type needs. The
 * stored SharePoint version decides the path for five of the services, so it must be set before
 * their first getter call. Later calls return the cached client and ignore the server URL
 * argument.
 */
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;
using Lormevik.DocGen.Office.Authentication;
using Lormevik.DocGen.Office.WSAuthentication;
using Lormevik.DocGen.Office.WSBreeze;
using Lormevik.DocGen.Office.WSDataSources;
using Lormevik.DocGen.Office.WSEngine;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.WSSharePointAdmin;
using Lormevik.DocGen.Office.WSTemplates;

namespace Lormevik.DocGen.Office
{
  public class ServiceManager
  {
    private static DataSources _dataSourcesService;
    private static Engine _engineService;
    private static SharePoint _sharePointService;
    private static SharePointAdmin _sharePointAdminService;
    private static Templates _templateService;
    private static WSAuthentication.Authentication _authenticationService;
    private static BreezeService _breezeService;

    private static string _sharePointVersion;

    /// <summary>
    /// Takes the field by reference so that a failure can reset the caller's cached field to null;
    /// the next getter call then builds a new client instead of reusing a half-configured one.
    /// </summary>
    private static void ConfigureSoapService<T>(ref T targetSoapService, string spServerUrl, string serviceUrl) 
      where T: SoapHttpClientProtocol
    {
      try
      {
        SoapHttpClientProtocol soapService = targetSoapService;
        soapService.Url = spServerUrl + serviceUrl;
        soapService.Credentials = UserSecurity.GetInstance().Credentials;
        // Url has to be assigned before this call, because the proxy is looked up for that URL.
        ProxySettings.Apply(soapService);

        // Authentication types not listed here get no cookie container and rely only on the
        // credentials set above.
        switch (UserSecurity.GetInstance().UserAuthenticationType)
        {
          case UserSecurity.AuthenticationType.Formsbased:            
            soapService.CookieContainer = new CookieContainer();
            soapService.CookieContainer.Add(FormsAuthentication.GetCookie(spServerUrl));
            break;

          case UserSecurity.AuthenticationType.Claimsbased:            
            soapService.CookieContainer = new CookieContainer();
            soapService.CookieContainer.Add(PingFederatedAuthentication.SetCookie(spServerUrl));
            break;

          case UserSecurity.AuthenticationType.Federated:            
            soapService.CookieContainer = new CookieContainer();
            soapService.CookieContainer.Add(Authentication.FederatedAuthentication.SetCookie(spServerUrl));
            break;

          // The user agent is set before authenticating, and the client then uses the shared
          // SiteMinder cookie container rather than a fresh one, so its cookies go with every
          // request.
          case UserSecurity.AuthenticationType.SiteMinder:                       
            var userAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; InfoPath.2; .NET4.0C; .NET4.0E)";
            soapService.UserAgent = userAgent;
            SiteMinderAuthentication.Authenticate(Assembly.GetCallingAssembly(), UserSecurity.GetInstance().Username, UserSecurity.GetInstance().Password, spServerUrl);
            soapService.CookieContainer = SiteMinderAuthentication.CookieContainer;
            break;
        }

        
      }
      catch
      {
        // Rethrows after the reset, so the caller still sees the original exception.
        targetSoapService = null;
        throw;
      }
    }

    /// <summary>
    /// Also forgets the SharePoint version; without setting it again, later clients get the paths
    /// used for any value other than "15".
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
    /// Only affects clients created after this call; clients already cached keep the URL they were
    /// built with.
    /// </summary>
    public static void SetSharePointVersion(string sharePointVersion)
    {
      _sharePointVersion = sharePointVersion;
    }

    public static string GetSharePointVersion()
    {
      return _sharePointVersion;
    }

    public static DataSources GetDataSourcesService(string spServerUrl)
    {
      if (_dataSourcesService == null)
      {
        _dataSourcesService = new DataSources();
        // With version "15" the URL becomes serverUrl +
        // "/_layouts/15/LormevikDocumentGeneration2013/DataSources.asmx"; a null or any other
        // version gives the "/_layouts/LormevikDocumentGeneration/" path.
        string serviceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikDocumentGeneration2013/DataSources.asmx" : "/_layouts/LormevikDocumentGeneration/DataSources.asmx";
        ConfigureSoapService(ref _dataSourcesService, spServerUrl, serviceUrl);
      }
      return _dataSourcesService;
    }

    public static Engine GetEngineService(string spServerUrl)
    {
      if (_engineService == null)
      {
        _engineService = new Engine();
        string serviceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikDocumentGeneration2013/Engine.asmx" : "/_layouts/LormevikDocumentGeneration/Engine.asmx";
        ConfigureSoapService(ref _engineService, spServerUrl, serviceUrl);
      }
      return _engineService;
    }

    public static SharePoint GetSharePointService(string spServerUrl)
    {
      if (_sharePointService == null)
      {
        _sharePointService = new SharePoint();
        string serviceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikDocumentGeneration2013/SharePoint.asmx" : "/_layouts/LormevikDocumentGeneration/SharePoint.asmx";
        ConfigureSoapService(ref _sharePointService, spServerUrl, serviceUrl);
      }
      return _sharePointService;
    }

    public static SharePointAdmin GetSharePointAdminService(string spServerUrl)
    {
      if (_sharePointAdminService == null)
      {
        _sharePointAdminService = new SharePointAdmin();
        string serviceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikDocumentGeneration2013/SharePointAdmin.asmx" : "/_layouts/LormevikDocumentGeneration/SharePointAdmin.asmx";
        ConfigureSoapService(ref _sharePointAdminService, spServerUrl, serviceUrl);
      }
      return _sharePointAdminService;
    }

    public static Templates GetTemplateService(string spServerUrl)
    {
      if (_templateService == null)
      {
        _templateService = new Templates();
        string serviceUrl = _sharePointVersion == "15" ? "/_layouts/15/LormevikDocumentGeneration2013/Templates.asmx" : "/_layouts/LormevikDocumentGeneration/Templates.asmx";
        ConfigureSoapService(ref _templateService, spServerUrl, serviceUrl);
      }
      return _templateService;
    }

    /// <summary>
    /// Uses a fixed "/_vti_bin" path, so, like the Breeze service, it does not depend on the stored
    /// SharePoint version.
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

    public static BreezeService GetBreezeService(string spServerUrl)
    {
      if (_breezeService == null)
      {
        _breezeService = new BreezeService();
        ConfigureSoapService(ref _breezeService, spServerUrl, "/_vti_bin/Lormevik.Breeze.KnowledgeSource/BreezeService.asmx");
      }
      return _breezeService;
    }
  }
}
