// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSTrust.RequestSecurityTokenResponse: holds the response the framework's WS-Trust channel read.
namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public class RequestSecurityTokenResponse
    {
        internal readonly System.IdentityModel.Protocols.WSTrust.RequestSecurityTokenResponse Response;

        internal RequestSecurityTokenResponse(System.IdentityModel.Protocols.WSTrust.RequestSecurityTokenResponse response)
        {
            Response = response;
        }
    }
}
