// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSTrust.RequestSecurityToken: the request type and the realm the token is asked for.
using System.ServiceModel;

namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public class RequestSecurityToken
    {
        public RequestSecurityToken(string requestType)
        {
            RequestType = requestType;
        }

        public string RequestType { get; private set; }

        public EndpointAddress AppliesTo { get; set; }
    }
}
