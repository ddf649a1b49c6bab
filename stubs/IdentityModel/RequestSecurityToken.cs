// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSTrust.RequestSecurityToken: the framework's request, AppliesTo taken as an EndpointAddress.
using System.IdentityModel.Protocols.WSTrust;
using System.ServiceModel;

namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public class RequestSecurityToken : System.IdentityModel.Protocols.WSTrust.RequestSecurityToken
    {
        public RequestSecurityToken(string requestType) : base(requestType)
        {
        }

        public new EndpointAddress AppliesTo
        {
            set { base.AppliesTo = value == null ? null : new EndpointReference(value.Uri.AbsoluteUri); }
        }
    }
}
