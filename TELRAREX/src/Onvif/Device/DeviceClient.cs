using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TELRAREX.Onvif.Device
{
    /// <summary>
    /// The ONVIF device service (http://www.onvif.org/ver10/device/wsdl), only the operations the
    /// program calls; document/literal SOAP over the binding the caller gives. XmlSerializerFormat
    /// sits on each operation, where Mono looks for it.
    /// </summary>
    [ServiceContract(Namespace = "http://www.onvif.org/ver10/device/wsdl", Name = "Device")]
    public interface IDevice
    {
        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/GetDeviceInformation", ReplyAction = "*"), XmlSerializerFormat]
        [return: MessageParameter(Name = "Manufacturer")]
        string GetDeviceInformation(out string Model, out string FirmwareVersion, out string SerialNumber, out string HardwareId);

        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/SetSystemDateAndTime", ReplyAction = "*"), XmlSerializerFormat]
        void SetSystemDateAndTime(SetDateTimeType DateTimeType, bool DaylightSavings, TimeZone TimeZone, DateTime UTCDateTime);

        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/SetSystemFactoryDefault", ReplyAction = "*"), XmlSerializerFormat]
        void SetSystemFactoryDefault(FactoryDefaultType FactoryDefault);

        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/SystemReboot", ReplyAction = "*"), XmlSerializerFormat]
        [return: MessageParameter(Name = "Message")]
        string SystemReboot();
    }

    public class DeviceClient : ClientBase<IDevice>, IDevice
    {
        public DeviceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// The channel; the Digest account is also put in ClientCredentials.UserName first, where
        /// Mono's HTTP transport reads it for every scheme (.NET reads HttpDigest).
        /// </summary>
        IDevice Service
        {
            get
            {
                if (State == CommunicationState.Created && ClientCredentials.UserName.UserName == null)
                {
                    ClientCredentials.UserName.UserName = ClientCredentials.HttpDigest.ClientCredential.UserName;
                    ClientCredentials.UserName.Password = ClientCredentials.HttpDigest.ClientCredential.Password;
                }
                return Channel;
            }
        }

        public string GetDeviceInformation(out string Model, out string FirmwareVersion, out string SerialNumber, out string HardwareId) =>
            Service.GetDeviceInformation(out Model, out FirmwareVersion, out SerialNumber, out HardwareId);

        public void SetSystemDateAndTime(SetDateTimeType DateTimeType, bool DaylightSavings, TimeZone TimeZone, DateTime UTCDateTime) =>
            Service.SetSystemDateAndTime(DateTimeType, DaylightSavings, TimeZone, UTCDateTime);

        public void SetSystemFactoryDefault(FactoryDefaultType FactoryDefault) => Service.SetSystemFactoryDefault(FactoryDefault);

        public string SystemReboot() => Service.SystemReboot();
    }
}
