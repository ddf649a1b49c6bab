// Stand-in for WIF's WSTrustChannel.Issue(RequestSecurityToken, out RequestSecurityTokenResponse): sends the request through the framework's WS-Trust channel.
using System.IdentityModel.Tokens;
using System.ServiceModel.Security;

namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public static class WSTrustChannelExtensions
    {
        public static SecurityToken Issue(this IWSTrustChannelContract channel, RequestSecurityToken rst, out RequestSecurityTokenResponse rstr)
        {
            System.IdentityModel.Protocols.WSTrust.RequestSecurityTokenResponse response;
            SecurityToken token = channel.Issue(rst, out response);
            rstr = new RequestSecurityTokenResponse(response);
            return token;
        }
    }
}
