// Stand-in for the product's server: the administration web service (SharePointAdmin.asmx): reachability, the licence and the configured services.
using System;
using System.Linq;
using System.Web.Services;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
namespace Lormevik.Server.SlideGen
#else
using Lormevik.DocGen.Contracts;
namespace Lormevik.Server.DocGen
#endif
{
    [WebService(Namespace = Product.Namespace)]
    public class SharePointAdmin : WebService
    {
        [WebMethod]
        public bool Ping()
        {
            return true;
        }

        /// <summary>No licence is installed on this server: an empty licence, neither loaded nor valid.</summary>
        [WebMethod]
        public byte[] GetCurrentLicense(int lcid)
        {
            return Fault.Run(() => Serialiser.SerializeToByteArray(new License()));
        }

        [WebMethod]
        public bool IsMergeServerSet(int lcid)
        {
            return Fault.Run(() => SampleSite.Attr(SampleSite.Farm, "MergeServer") != string.Empty);
        }

#if !SLIDEGEN
        [WebMethod]
        public string GetWASStatus(Guid siteId, int lcid)
        {
            return Fault.Run(() =>
            {
                SampleSite.SiteById(siteId);
                return SampleSite.Attr(SampleSite.Farm, "WASStatus");
            });
        }
#endif

        /// <summary>The farm's catalogue of on-completion web services.</summary>
        [WebMethod]
        public byte[] GetOnCompletionWebServices()
        {
            return Fault.Run(() => Serialiser.SerializeToByteArray(SampleSite.Farm.Elements("OnCompletion").Select(s => new OnCompletionCatalogue
            {
                ServiceID = SampleSite.Attr(s, "ServiceID"),
                Url = SampleSite.ServerUrl + SampleSite.Attr(s, "Url"),
                TargetNamespace = SampleSite.Attr(s, "TargetNamespace"),
                Description = SampleSite.Attr(s, "Description"),
                ConfigData = SampleSite.Attr(s, "ConfigData"),
            }).ToList()));
        }
    }
}
