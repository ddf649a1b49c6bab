// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSTrust.RequestSecurityTokenResponse: the token service's answer as it came.
using System.Xml.Linq;

namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public class RequestSecurityTokenResponse
    {
        internal RequestSecurityTokenResponse(XElement response)
        {
            Response = response;
        }

        internal XElement Response { get; private set; }
    }
}
