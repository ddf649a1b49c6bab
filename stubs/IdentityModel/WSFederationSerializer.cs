// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSFederation.WSFederationSerializer: writes the token response as the WS-Trust 1.3 XML that a wresult carries.
using System.IdentityModel.Protocols.WSTrust;

namespace Microsoft.IdentityModel.Protocols.WSFederation
{
    public class WSFederationSerializer
    {
        private readonly System.IdentityModel.Services.WSFederationSerializer _serializer =
            new System.IdentityModel.Services.WSFederationSerializer(new WSTrust13RequestSerializer(), new WSTrust13ResponseSerializer());

        public string GetResponseAsString(WSTrust.RequestSecurityTokenResponse response, WSTrust.WSTrustSerializationContext context)
        {
            return _serializer.GetResponseAsString(response.Response, context);
        }
    }
}
