namespace TELRAREX
{
    /// <summary>
    /// 녹화 메타데이터 객체
    /// </summary>
    public class recordmetadata
    {
        /// <summary>
        /// Each entry pairs a metadata name with its value under an id.
        /// </summary>
        public int id { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }
}
