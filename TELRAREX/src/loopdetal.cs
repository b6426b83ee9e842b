/*
 * Plain data holder with four nullable text properties and an integer looptime that starts at
 * zero.
 */
namespace TELRAREX
{
    public class loopdetal
    {
        public string? id { get; set; }
        public string? rule { get; set; }
        public string? unstop { get; set; }
        public string? mode { get; set; }
        public int looptime = 0;
    }
}
