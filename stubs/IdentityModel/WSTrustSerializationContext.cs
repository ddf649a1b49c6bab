// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSTrust.WSTrustSerializationContext: the framework's context with its default token handlers.
namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public class WSTrustSerializationContext : System.IdentityModel.Protocols.WSTrust.WSTrustSerializationContext
    {
    }
}
