/*
 * Holds the MAC, IP, model and display name of one device as settable strings; formatting a Device
 * as text yields only its display name.
 */
using System.Collections.Concurrent;
using System.Windows.Forms;
using Vlc.DotNet.Forms;

namespace TELRAREX.RealTime
{
    public class Device
    {
        public Device(string Mac, string deviceName, string ip, string model)
        {
            // Values are stored unchanged, with no checks; a null deviceName makes ToString return
            // null.
            this.Mac = Mac;
            Ip = ip;
            Model = model;
            this.deviceName = deviceName;
        }
        public string Mac { set; get; }
        public string Ip { set; get; }
        public string Model { set; get; }
        public string deviceName { set; get; }
        public override string ToString()
        {
            return deviceName;
        }
    }

}
