using System.Diagnostics;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using TELRAREX.Onvif.Device;

namespace TELRAREX.DeviceList
{
    /// <summary>A camera's details over the ONVIF device service (GetDeviceInformation).</summary>
    class OnvifDevice
    {
        /// <summary>
        /// Asks the device service at uri, with its host replaced by ip (the address the list holds).
        /// </summary>
        /// <returns>"firmware", "model", and "authorization": base64 of account:password once the
        /// device has accepted them; all three empty when it does not answer or refuses.</returns>
        public static Dictionary<string, string> GetDeviceDetails(Uri uri, string username, string password, string ip)
        {
            var details = new Dictionary<string, string> { ["firmware"] = "", ["model"] = "", ["authorization"] = "" };
            try
            {
                var address = new EndpointAddress(string.IsNullOrEmpty(ip) ? uri : new UriBuilder(uri) { Host = ip }.Uri);
                var transport = new HttpTransportBindingElement { AuthenticationScheme = AuthenticationSchemes.Digest };
                var client = new DeviceClient(new CustomBinding(transport), address);
                client.ClientCredentials.HttpDigest.ClientCredential = new NetworkCredential(username, password);
                client.GetDeviceInformation(out string model, out string firmware, out _, out _);
                client.Close();
                details["model"] = model ?? "";
                details["firmware"] = firmware ?? "";
                details["authorization"] = Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("ONVIF GetDeviceInformation " + uri + ": " + ex.Message);
            }
            return details;
        }
    }
}
