/*
 * Carries one schedule entry as text fields, start and end times and a step value, and can copy
 * itself through Clone.
 */
using System;

namespace TELRAREX
{
    public class schedulerow : ICloneable
    {
        /// <summary>
        /// Backing field for the public step property, which reads and writes it with no checks.
        /// </summary>
        private int Step;
        /* DB처리 요청된 데이터 임시 보관용 데이터셋 */
        public int id { get; set; }
        public string title { get; set; }
        public string organization { get; set; }
        public string group { get; set; }
        public string device { get; set; }
        public string department { get; set; }
        public string event_date { get; set; }
        public string session { get; set; }
        public string topic { get; set; }
        public string level { get; set; }
        public string audience { get; set; }
        public string room { get; set; }
        public string category { get; set; }
        public string presenter { get; set; }
        public string section { get; set; }
        public string description { get; set; }
        public string action { get; set; }
        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }
        public string repeat { get; set; }

        public int step { 
            get { 
                return Step; 
            } set { Step = value; } }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Its fields are strings and DateTimes, so setting a
        /// property on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();


        }
    }
}
