namespace TELRAREX
{
    /// <summary>
    /// The LC controls of the Controls box: TCP commands to port 5080, and the selection-based
    /// forms of the Group_Controls_* methods (which take MAC lists).
    /// </summary>
    public partial class deviceList
    {
        /// <summary>Sends a TCP command to one device; "OK" when it acknowledges (byte 4 = 0x06), else "Error".</summary>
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

        /// <summary>The ticked devices among those the group filter shows, as controls_reboot gathers them.</summary>
        private List<string> controls_Selected() =>
            LC_searchList.Values.Where(d => (string.IsNullOrEmpty(groupFilter) || d[1] == groupFilter) && LC_selectList.TryGetValue(d[5], out bool ticked) && ticked).Select(d => d[5]).ToList();

        private void controls_ModbusCommand(byte[] command) => Group_Controls_Modbus_Command(command, controls_Selected());

        /// <summary>Syncs the devices gathered in controls_List, then empties it.</summary>
        private void controls_syncTime()
        {
            Group_Controls_SyncTime(controls_List.ToList());
            controls_List.Clear();
        }

        private void controls_serviceData() => Group_Controls_ServiceData(controls_Selected());

        private void controls_factoryReset() => Group_Controls_Factory_Reset(controls_Selected());
    }
}
