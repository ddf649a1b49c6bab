// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSFederation.WSFederationSerializer: the token service's response as the XML that a wresult carries.
using Microsoft.IdentityModel.Protocols.WSTrust;

namespace Microsoft.IdentityModel.Protocols.WSFederation
{
    public class WSFederationSerializer
    {
        public string GetResponseAsString(RequestSecurityTokenResponse response, WSTrustSerializationContext context)
        {
            return response.Response.ToString();
        }
    }
}
