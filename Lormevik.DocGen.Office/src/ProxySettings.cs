using System;
using System.Net;
using System.Web.Services.Protocols;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office
#else
namespace Lormevik.DocGen.Office
#endif
{
  public class ProxySettings
  {
    /// <summary>
    /// Routes the client through the system proxy for its own URL, so Url must already be set; does
    /// nothing when proxy use is off.
    /// </summary>
    public static void Apply(SoapHttpClientProtocol service)
    {
      UserSecurity US = UserSecurity.GetInstance();
      if (US.UseProxySettings)
      {
        IWebProxy myProxy = WebRequest.DefaultWebProxy;
        Uri uri = new Uri(service.Url);
        Uri proxyURI = myProxy.GetProxy(uri);
        if (proxyURI == null || proxyURI == uri || myProxy.IsBypassed(uri))
          return;
        WebProxy p = new WebProxy(proxyURI.ToString(), true);
        service.Proxy = p;

        // Basic credentials are bound to the proxy URI only, not sent to other hosts.
        if (!US.UseDefaultCredentials)
        {
          CredentialCache wrCache = new CredentialCache();
          wrCache.Add(new Uri(proxyURI.ToString()), "Basic", US.ProxyCredentials);
          service.Proxy.Credentials = wrCache;
        }
        else
          service.Proxy.Credentials = CredentialCache.DefaultCredentials;
      }
    }
  }
}
