using System.Xml.Serialization;

namespace TELRAREX.Onvif.Device
{
    // The ONVIF schema types (http://www.onvif.org/ver10/schema) that the device client sends.

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum SetDateTimeType { Manual, NTP }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum FactoryDefaultType { Hard, Soft }

    /// <summary>A POSIX TZ string, e.g. "UTC+0".</summary>
    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class TimeZone
    {
        public string TZ { get; set; }
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class DateTime
    {
        [XmlElement(Order = 0)] public Time Time { get; set; }
        [XmlElement(Order = 1)] public Date Date { get; set; }
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class Date
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class Time
    {
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }
    }
}
