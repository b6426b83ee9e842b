using TELRAREX.DeviceList.Controls;

namespace TELRAREX.DeviceList
{
    /// <summary>Whether a device that is not an LC recorder takes the account.</summary>
    class DeviceListStatus
    {
        /// <summary>
        /// Models that the controls reach over ONVIF are asked GetDeviceInformation on the port
        /// the controls use; the others their web inquiry page.
        /// </summary>
        public async Task<bool> Device_Status(string ip, string deviceName, string username, string password)
        {
            if (new ControlsData().Get_Reboot_Mode(deviceName, "") != "Onvif")
                return await NDI.About(ip, username, password) != null;
            string port = deviceName == "VC-TR60" || deviceName == "VC-TR61" ? "2000" : "8080";
            return await Task.Run(() => OnvifDevice.GetDeviceDetails(new Uri("http://" + ip + ":" + port + "/onvif/device_service"), username, password, ip)["authorization"] != "");
        }
    }
}
