using System.Net.Sockets;

// What the device list calls that other issues write. The small, obvious members have their
// behaviour; the others are placeholders that report failure, each to be replaced (and removed
// from here) by the issue named beside it.
namespace TELRAREX
{
    public partial class deviceList
    {
        #region issue 7: LC recorder controls
        /// <summary>Sends a TCP command to one device; "OK" when it acknowledges (byte 4 = 0x06).</summary>
        private Task<string> ModbusCommand(byte[] command, string deviceMAC)
        {
            string deviceIP = LC_searchList[deviceMAC][2];
            return Task.Run(() =>
            {
                lock (lock_ModbusTCP.GetOrAdd(deviceMAC, new object()))
                {
                    var (sent, reply) = commendToDevice_ModbusTCP(deviceIP, command);
                    return sent && reply.Length > 4 && reply[4] == 0x06 ? "OK" : "Error";
                }
            });
        }

        private void SendModbusCommand(byte[] command, string deviceIP, string deviceMAC)
        {
            ExecuteDataControlCommand(deviceIP, command, deviceMAC, LC_searchList.ContainsKey(deviceMAC) ? LC_searchList[deviceMAC][0] : "");
        }

        private void controls_ModbusCommand(byte[] command) => Group_Controls_Modbus_Command(command, checkList);

        /// <summary>Syncs the devices gathered in controls_List, then empties it.</summary>
        private void controls_syncTime()
        {
            Group_Controls_SyncTime(controls_List.ToList());
            controls_List.Clear();
        }

        private void controls_serviceData() => Group_Controls_ServiceData(checkList);

        private void controls_factoryReset() => Group_Controls_Factory_Reset(checkList);
        #endregion

        #region issue 15: software update (placeholder: never reports a newer version)
        private bool Check_Software_Update() => false;
        #endregion
    }

    /// <summary>Placeholder until issue 10 writes the group page.</summary>
    public partial class group : Form
    {
        public group(main form, deviceList devicelist) { }

        public void loadGroupList(string filter, bool x = true) { }

        public void GroupUpgradeStart() { }

        public void GroupUpgradeEnd() { }
    }

}
