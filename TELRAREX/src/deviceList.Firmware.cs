using System.Data.SQLite;
using Dapper;
using TELRAREX.common;

namespace TELRAREX
{
    /// <summary>
    /// The firmware catalogue of the device list: the nightly check keeps the newest firmware of each
    /// listed model in FirmwareInformation, and a version is matched to it through the model of the
    /// listed devices running that version.
    /// </summary>
    public partial class deviceList
    {
        /// <summary>
        /// The ID of the FirmwareInformation row that is newer than this version (a trailing "*"
        /// mark is ignored) for the model of a listed device running it; "" when there is none.
        /// </summary>
        private string Check_Firmware_Information(string version)
        {
            version = (version ?? "").TrimEnd('*').Trim();
            if (version == "")
                return "";
            List<string> models;
            lock (LC_searchList_Lock)
                models = LC_searchList.Values.Where(d => (d[WidgetEnmu.FIRMWARE_COLUMN_INDEX] ?? "").Trim() == version).Select(d => d[WidgetEnmu.MODEL_COLUMN_INDEX]).ToList();
            try
            {
                return SQLLite.Get_Firmware_Information().Values.FirstOrDefault(fw => models.Contains(fw["Model"]) && Is_Newer_Version(fw["Version"] ?? "", version))?["ID"] ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        private bool Check_Firmware_Information_Contains(string version) => Check_Firmware_Information(version) != "";

        /// <summary>The download link of the newer firmware for this version, or "".</summary>
        private string Get_Firmware_Update_DownloadLink(string version)
        {
            string id = Check_Firmware_Information(version);
            return id == "" ? "" : SQLLite.Get_Firmware_Information()[id]["DownloadLink"] ?? "";
        }

        /// <summary>Dotted numbers compare by number ("1.10" is newer than "1.9"), other versions by their text.</summary>
        private static bool Is_Newer_Version(string latest, string current) =>
            Version.TryParse(latest, out var a) && Version.TryParse(current, out var b) ? a > b : string.CompareOrdinal(latest, current) > 0;

        /// <summary>
        /// Asks the vendor's service for the newest firmware of each model in the list and keeps
        /// each answer in FirmwareInformation (one row per firmware ID), then marks the grid again.
        /// </summary>
        private void Check_Firmware_Update()
        {
            List<string> models;
            lock (LC_searchList_Lock)
                models = LC_searchList.Values.Select(d => d[WidgetEnmu.MODEL_COLUMN_INDEX]).Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
            AWS_Request_Lock.Wait();
            try
            {
                foreach (string model in models)
                {
                    var fw = LUAWS_Api.Get_Firmware_Information(model);
                    // No answer for the model leaves every field empty.
                    if (fw["Model"] != model || fw["ID"] == "")
                        continue;
                    using (var cnn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                        cnn.Execute("REPLACE INTO FirmwareInformation(ID,Company,Model,Version,DownloadLink,ReleaseNote) VALUES(@ID,@Company,@Model,@Version,@DownloadLink,@ReleaseNote)",
                            new { ID = fw["ID"], Company = fw["Company"], Model = fw["Model"], Version = fw["Version"], DownloadLink = fw["DownloadLink"], ReleaseNote = fw["ReleaseNote"] });
                }
            }
            catch (Exception ex)
            {
                log.writelog("Firmware", "", "Check firmware update failed: " + ex.Message);
            }
            finally
            {
                AWS_Request_Lock.Release();
            }
            try
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new Action(dataGridView_Change_Firmware_Color));
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>Tells the group page, from any thread, that a firmware upgrade started here (true) or that none runs any more (false).</summary>
        private void ThreadUpgradeLabel(bool show)
        {
            var groups = form?.groupform;
            if (groups == null || groups.IsDisposed)
                return;
            Action tell = show ? groups.GroupUpgradeStart : groups.GroupUpgradeEnd;
            if (groups.IsHandleCreated)
                groups.BeginInvoke(tell);
            else
                tell();
        }
    }
}
