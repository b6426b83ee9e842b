using System.Net.Sockets;

// What the device list calls that other issues write. The small, obvious members have their
// behaviour; the others are placeholders that report failure, each to be replaced (and removed
// from here) by the issue named beside it.
namespace TELRAREX
{
    public partial class deviceList
    {
        #region issue 9: firmware (placeholders: no firmware catalogue, so no version is marked)
        private string Check_Firmware_Information(string version) => "";

        private bool Check_Firmware_Information_Contains(string version) => false;

        private string Get_Firmware_Update_DownloadLink(string version) => "";

        private void Check_Firmware_Update() { }

        private void ThreadUpgradeLabel(bool show) { }
        #endregion
    }
}

namespace TELRAREX.DeviceList.Controls
{
    /// <summary>Placeholder until issue 9: camera firmware update reports failure.</summary>
    class FirmwareUpdate
    {
        public Task<string> Firmware_Update_GS(string name, string ip, string path, string firmware, string account, string password, string model) => Task.FromResult("Error");

        public Task<string> Check_Update_GS(string name, string ip, string firmware, string model, string account, string password) => Task.FromResult("Error");
    }
}
