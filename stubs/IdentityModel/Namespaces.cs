// Stand-in for the WIF namespaces that the Word add-in's CredentialsDialog.cs imports and uses nothing from: each holds one internal marker so that it exists.
namespace Microsoft.IdentityModel.SecurityTokenService
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.IdentityModel.Protocols.WSTrust.Bindings
{
    internal static class NamespaceMarker
    {
    }
}
