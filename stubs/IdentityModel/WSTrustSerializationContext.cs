// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSTrust.WSTrustSerializationContext, which the serializer takes.
namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public class WSTrustSerializationContext
    {
    }
}
