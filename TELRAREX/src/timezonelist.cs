namespace TELRAREX
{
    /// <summary>
    /// One entry of APtimer's time zone list: the offset from UTC in hours and the zone's name.
    /// </summary>
    public class timezonelist
    {
        public double utc { get; set; }
        public string text { get; set; }

        public override string ToString() => text;
    }
}
