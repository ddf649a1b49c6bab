/*
 * Builds a WCF client binding and endpoint address from a service URL string. Both public methods
 * take the host from the URL to make a DNS identity of the form "host/<name>" and choose a binding
 * by URL scheme. They then overwrite its four timeouts with one of two fixed sets and attach one
 * address header whose namespace is the URL minus its last segment. The https branch of either
 * method replaces the static ServicePointManager certificate callback, so its effect reaches
 * outside this class. The report variant has no TCP branch and gives every non-https URL a
 * WSHttpBinding.
 */
#region Using

using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

#endregion Using

namespace Lormevik.Generation.Common
{
    /// <summary>
    /// CustomHttpService
    /// 
    /// Samples can be found here:
    /// 
    /// How to: Manipulate Bindings at Runtime
    /// How to: Specify Identity at the Endpoint
    /// Streamed Request with Buffered Response
    /// How to: Send a Client Certificate from a Client
    /// </summary>
    public class CustomHTTPServiceNoIdentity
    {
        #region Public members

        /// <summary>
        /// CreateBindingAndEndPoint
        /// </summary>
        /// <param name="serviceURL">Service URL</param>
        /// <param name="binding">Binding</param>
        /// <param name="endPointAddress">Endpoint address</param>
        /// <param name="shortTimeOut">Use short timeout settings</param>
        public static void CreateBindingAndEndPoint(string serviceURL, out Binding binding, out EndpointAddress endPointAddress, bool shortTimeOut)
        {
            #region DNS identity

            string strHostPrefix = "host/";
            string[] serviceDNS  = serviceURL.Split(new char[] { '/' });
            // Splitting on ':' drops the port, so "srv01:8443" yields "srv01" at index 0; a URL
            // with no port passes through unchanged.
            string[] serviceName = serviceDNS[2].Split(new char[] { ':' });
            // With the example above this gives "host/srv01", which becomes the expected DNS
            // identity of the service.
            string strHost       = strHostPrefix + serviceName[0];

            EndpointIdentity identity = EndpointIdentity.CreateDnsIdentity(strHost);

            #endregion DNS identity

            #region Binding

            // The "https" test must come before the "http" test, because every https URL also
            // starts with "http" and would otherwise take the WSHttpBinding branch.
            if (serviceURL.ToLower().StartsWith("https"))
            {
                // This is a plain assignment to a static property, so each https call replaces any
                // callback registered elsewhere in the application domain.
                ServicePointManager.ServerCertificateValidationCallback = ServerCertificateValidationCallback;

                HttpsTransportBindingElement httpsBE = new HttpsTransportBindingElement();
                // Anonymous means the HTTP transport sends no client credentials.
                httpsBE.AuthenticationScheme         = AuthenticationSchemes.Anonymous;

                // int.MaxValue lifts the received-message size limit to the largest value the
                // property accepts, about 2 GB.
                const int MAXRECEIVEDMESSAGESIZE     = int.MaxValue;

                httpsBE.MaxReceivedMessageSize       = MAXRECEIVEDMESSAGESIZE;

                // Enable reliable sessions to make sure no message reordering happens
                ReliableSessionBindingElement rsBE = new ReliableSessionBindingElement();
                // Ordered delivery makes the reliable session hand messages to the application in
                // the order they were sent.
                rsBE.Ordered = true;

                //Custom text encoding for large messages
                TextMessageEncodingBindingElement textMessageEncoding                = new TextMessageEncodingBindingElement();
                // Each reader quota is raised to int.MaxValue so that large arrays, deep nesting
                // and long strings in the XML are not rejected on read.
                textMessageEncoding.ReaderQuotas.MaxArrayLength                      = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxDepth                            = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxStringContentLength              = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxNameTableCharCount               = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxBytesPerRead                     = int.MaxValue;

                // The element order matters: WCF requires the transport element last, with the
                // encoder above it and the reliable session on top.
                binding = new CustomBinding(rsBE, textMessageEncoding, httpsBE);
                binding.Name = "LormevikHttpsBinding";
            }
            else if (serviceURL.ToLower().StartsWith("http"))
            {
                const int MAXRECEIVEDMESSAGESIZE       = int.MaxValue;

                #region Quota !

                // A separate quota object is built and then assigned as a whole to the binding's
                // ReaderQuotas.
                XmlDictionaryReaderQuotas quota        = new XmlDictionaryReaderQuotas();
                quota.MaxArrayLength                   = int.MaxValue;
                quota.MaxDepth                         = int.MaxValue;
                quota.MaxStringContentLength           = int.MaxValue;
                quota.MaxNameTableCharCount            = int.MaxValue;
                quota.MaxBytesPerRead                  = int.MaxValue;
                
                #endregion Quota !

                WSHttpBinding wsHttpBinding            = new WSHttpBinding();
                wsHttpBinding.ReaderQuotas             = quota;
                // Unlike the https branch, the reliable session has to be switched on explicitly
                // here, because WSHttpBinding does not enable it by default.
                wsHttpBinding.ReliableSession.Enabled  = true;
                wsHttpBinding.ReliableSession.Ordered  = true;
                // TimeSpan(0, 10, 0) is 0 hours, 10 minutes, 0 seconds, so the session is dropped
                // after ten idle minutes.
                wsHttpBinding.ReliableSession.InactivityTimeout = new TimeSpan(0, 10, 0);
                wsHttpBinding.MaxReceivedMessageSize   = MAXRECEIVEDMESSAGESIZE;
                // The buffer pool limit reuses the message-size constant, so both are
                // int.MaxValue.
                wsHttpBinding.MaxBufferPoolSize        = MAXRECEIVEDMESSAGESIZE;
                binding = wsHttpBinding;
            }
            else
            {
                const int MAXRECEIVEDMESSAGESIZE       = int.MaxValue;

                #region Quota !

                XmlDictionaryReaderQuotas quota        = new XmlDictionaryReaderQuotas();
                quota.MaxArrayLength                   = int.MaxValue;
                quota.MaxDepth                         = int.MaxValue;
                quota.MaxStringContentLength           = int.MaxValue;
                quota.MaxNameTableCharCount            = int.MaxValue;
                quota.MaxBytesPerRead                  = int.MaxValue;

                #endregion Quota !

                NetTcpBinding tcpBinding               = new NetTcpBinding();
                // Port sharing lets this endpoint share a TCP port with other services on the same
                // machine.
                tcpBinding.PortSharingEnabled          = true;
                tcpBinding.ReaderQuotas                = quota;
                // In streamed mode the message body is not buffered whole, and
                // MaxReceivedMessageSize then caps the total streamed length.
                tcpBinding.TransferMode                = TransferMode.Streamed;
                tcpBinding.MaxReceivedMessageSize      = MAXRECEIVEDMESSAGESIZE;
                tcpBinding.MaxBufferPoolSize           = MAXRECEIVEDMESSAGESIZE;
                tcpBinding.Security.Mode               = System.ServiceModel.SecurityMode.Transport;
                // The client authenticates with its Windows credentials over the transport-secured
                // channel.
                tcpBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
                tcpBinding.Name                        = "LormevikTcpBinding";
                binding = tcpBinding;
            }

            // Whichever branch ran, these values overwrite all four timeouts. TimeSpan(0, 0, 0, 5)
            // is days, hours, minutes, seconds, so that is 5 seconds. TimeSpan(0, 1, 0, 0) is 1
            // hour.
            if (shortTimeOut)
            {
                binding.CloseTimeout   = new TimeSpan(0, 0, 0, 5);
                binding.OpenTimeout    = new TimeSpan(0, 0, 0, 5);
                binding.SendTimeout    = new TimeSpan(0, 0, 0, 5);
                binding.ReceiveTimeout = new TimeSpan(0, 0, 0, 5);
            }
            else
            {
                binding.CloseTimeout   = new TimeSpan(0, 1, 0, 0);
                binding.OpenTimeout    = new TimeSpan(0, 1, 0, 0);
                binding.SendTimeout    = new TimeSpan(0, 1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(0, 1, 0, 0);
            }

            #endregion Binding

            AddressHeader appInstanceIdHeader = AddressHeader.CreateAddressHeader(
                "specialservice1", 
                serviceURL.Substring(0, serviceURL.LastIndexOf("/")),    // Strip off the method
                1);

            AddressHeader[] headers           = new AddressHeader[] { appInstanceIdHeader };

            #region Endpoint address

            // new Uri throws UriFormatException for a relative or malformed URL. The DNS identity
            // built above makes the client check that the service presents a matching name.
            endPointAddress = new EndpointAddress(new Uri(serviceURL), identity, headers);

            #endregion Endpoint address
        } // CreateBindingAndEndPoint
        
        /// <summary>
        /// CreateReportBindingAndEndPoint
        /// </summary>
        /// <param name="serviceURL">Service URL</param>
        /// <param name="binding">Binding</param>
        /// <param name="endPointAddress">Endpoint address</param>
        /// <param name="shortTimeOut">Use short timeout settings</param>
        public static void CreateReportBindingAndEndPoint(string serviceURL, out Binding binding, out EndpointAddress endPointAddress, bool shortTimeOut)
        {
            #region DNS identity

            string strHostPrefix = "host/";
            
            // The host parsing works the same way as in CreateBindingAndEndPoint and has the same
            // failure when the string has fewer than two slashes.
            string[] serviceDNS  = serviceURL.Split(new char[] { '/' });
            string[] serviceName = serviceDNS[2].Split(new char[] { ':' });
            string strHost       = strHostPrefix + serviceName[0];

            EndpointIdentity identity = EndpointIdentity.CreateDnsIdentity(strHost);

            #endregion DNS identity

            #region Binding

            // Only https is tested. Every other scheme, including "net.tcp", falls through to the
            // WSHttpBinding branch.
            if (serviceURL.ToLower().StartsWith("https"))
            {
                // As in the other method, this replaces the application-wide certificate callback
                // each time an https URL is used.
                ServicePointManager.ServerCertificateValidationCallback = ServerCertificateValidationCallback;

                HttpsTransportBindingElement httpsBE = new HttpsTransportBindingElement();
                httpsBE.AuthenticationScheme         = AuthenticationSchemes.Anonymous;

                const int MAXRECEIVEDMESSAGESIZE     = int.MaxValue;
                httpsBE.MaxReceivedMessageSize       = MAXRECEIVEDMESSAGESIZE;

                // Enable reliable sessions to make sure no message reordering happens
                ReliableSessionBindingElement rsBE = new ReliableSessionBindingElement();
                rsBE.Ordered = true;

                //Custom text encoding for large messages
                TextMessageEncodingBindingElement textMessageEncoding                = new TextMessageEncodingBindingElement();
                textMessageEncoding.ReaderQuotas.MaxArrayLength                      = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxDepth                            = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxStringContentLength              = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxNameTableCharCount               = int.MaxValue;
                textMessageEncoding.ReaderQuotas.MaxBytesPerRead                     = int.MaxValue;

                // The element order is the same as in CreateBindingAndEndPoint: the reliable
                // session on top, the text encoder in the middle and the https transport last.
                binding      = new CustomBinding(rsBE, textMessageEncoding, httpsBE);
                binding.Name = "LormevikHttpsBinding";
            }
            else
            {
                const int MAXRECEIVEDMESSAGESIZE       = int.MaxValue;

                #region Quota !

                XmlDictionaryReaderQuotas quota        = new XmlDictionaryReaderQuotas();
                quota.MaxArrayLength                   = int.MaxValue;
                quota.MaxDepth                         = int.MaxValue;
                quota.MaxStringContentLength           = int.MaxValue;
                quota.MaxNameTableCharCount            = int.MaxValue;
                quota.MaxBytesPerRead                  = int.MaxValue;

                #endregion Quota !

                WSHttpBinding wsHttpBinding            = new WSHttpBinding();
                wsHttpBinding.ReaderQuotas             = quota;
                wsHttpBinding.ReliableSession.Enabled  = true;
                wsHttpBinding.ReliableSession.Ordered  = true;
                // TimeSpan(1, 0, 0) is 1 hour, 0 minutes, 0 seconds.
                wsHttpBinding.CloseTimeout             = new TimeSpan(1,0,0);
                wsHttpBinding.OpenTimeout              = new TimeSpan(1, 0, 0);
                wsHttpBinding.ReceiveTimeout           = new TimeSpan(1, 0, 0);
                wsHttpBinding.ReliableSession.InactivityTimeout = new TimeSpan(0, 10, 0);
                wsHttpBinding.MaxReceivedMessageSize   = MAXRECEIVEDMESSAGESIZE;
                wsHttpBinding.MaxBufferPoolSize        = MAXRECEIVEDMESSAGESIZE;
                binding                                = wsHttpBinding;
            }

            // These assignments run after the branch above, so they decide the final Open, Close,
            // Send and Receive timeouts for either binding.
            if (shortTimeOut)
            {
                binding.CloseTimeout   = new TimeSpan(0, 0, 0, 5);
                binding.OpenTimeout    = new TimeSpan(0, 0, 0, 5);
                binding.SendTimeout    = new TimeSpan(0, 0, 0, 5);
                binding.ReceiveTimeout = new TimeSpan(0, 0, 0, 5);
            }
            else
            {
                binding.CloseTimeout   = new TimeSpan(0, 1, 0, 0);
                binding.OpenTimeout    = new TimeSpan(0, 1, 0, 0);
                binding.SendTimeout    = new TimeSpan(0, 1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(0, 1, 0, 0);
            }

            #endregion Binding

            // The header is built exactly as in CreateBindingAndEndPoint, with the same name, the
            // same stripped-URL namespace and the value 1.
            AddressHeader appInstanceIdHeader = AddressHeader.CreateAddressHeader(
                "specialservice1", 
                serviceURL.Substring(0, serviceURL.LastIndexOf("/")),    // Strip off the method
                1);

            AddressHeader[] headers           = new AddressHeader[] { appInstanceIdHeader };

            #region Endpoint address

            endPointAddress = new EndpointAddress(new Uri(serviceURL), identity, headers);

            #endregion Endpoint address
        } // CreateReportBindingAndEndPoint

        #endregion Public members

        #region Private members

        /// <summary>
        /// ServerCertificateValidationCallback
        /// </summary>
        private static bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // The server certificate is accepted only when SSL policy reports no error. A missing
            // certificate, a name mismatch or an untrusted chain each makes this return false, and
            // the connection is then refused.
            return sslPolicyErrors == SslPolicyErrors.None;
        } // ServerCertificateValidationCallback

        #endregion Private members
    } // CustomHttpService
} // Lormevik.Generation.Common
