// Stand-in for WIF's Microsoft.IdentityModel.Protocols.WSTrust.WSTrustChannelFactory and its channel: Issue posts a
// WS-Trust 1.3 request with the user name token to the token service as a SOAP 1.2 message, over HTTP or HTTPS as
// the address says; the binding's message security is not applied.
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public interface IWSTrustChannelContract
    {
        void Issue(RequestSecurityToken rst, out RequestSecurityTokenResponse rstr);
    }

    public class WSTrustChannelFactory
    {
        private static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Addressing = "http://www.w3.org/2005/08/addressing";
        private static readonly XNamespace Security = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private static readonly XNamespace Trust = "http://docs.oasis-open.org/ws-sx/ws-trust/200512";
        private static readonly XNamespace Policy = "http://schemas.xmlsoap.org/ws/2004/09/policy";

        private readonly EndpointAddress _address;

        public WSTrustChannelFactory(Binding binding, EndpointAddress remoteAddress)
        {
            _address = remoteAddress;
            Credentials = new ClientCredentials();
        }

        public TrustVersion TrustVersion { get; set; }

        public ClientCredentials Credentials { get; private set; }

        public IWSTrustChannelContract CreateChannel()
        {
            return new Channel(this);
        }

        private class Channel : IWSTrustChannelContract
        {
            private readonly WSTrustChannelFactory _factory;

            public Channel(WSTrustChannelFactory factory)
            {
                _factory = factory;
            }

            public void Issue(RequestSecurityToken rst, out RequestSecurityTokenResponse rstr)
            {
                var envelope = new XElement(Soap + "Envelope",
                    new XElement(Soap + "Header",
                        new XElement(Addressing + "Action", Trust.NamespaceName + "/RST/Issue"),
                        new XElement(Addressing + "To", _factory._address.Uri.AbsoluteUri),
                        new XElement(Security + "Security",
                            new XElement(Security + "UsernameToken",
                                new XElement(Security + "Username", _factory.Credentials.UserName.UserName),
                                new XElement(Security + "Password", _factory.Credentials.UserName.Password)))),
                    new XElement(Soap + "Body",
                        new XElement(Trust + "RequestSecurityToken",
                            rst.AppliesTo == null ? null : new XElement(Policy + "AppliesTo",
                                new XElement(Addressing + "EndpointReference", new XElement(Addressing + "Address", rst.AppliesTo.Uri.AbsoluteUri))),
                            new XElement(Trust + "KeyType", Trust.NamespaceName + "/Bearer"),
                            new XElement(Trust + "RequestType", rst.RequestType))));

                var request = (HttpWebRequest)WebRequest.Create(_factory._address.Uri);
                request.Method = "POST";
                request.ContentType = "application/soap+xml; charset=utf-8";
                byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);

                XElement answer;
                try
                {
                    using (var response = request.GetResponse())
                        answer = XElement.Load(response.GetResponseStream());
                }
                catch (WebException e)
                {
                    // A SOAP fault comes with an error status; its reason is the message.
                    if (e.Response == null)
                        throw;
                    using (e.Response)
                        answer = XElement.Load(e.Response.GetResponseStream());
                }

                XElement fault = answer.Descendants(Soap + "Fault").FirstOrDefault();
                if (fault != null)
                    throw new FaultException(fault.Descendants(Soap + "Text").Select(t => t.Value).FirstOrDefault());
                rstr = new RequestSecurityTokenResponse(answer.Element(Soap + "Body").Elements().First());
            }
        }
    }
}
