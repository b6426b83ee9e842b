using System.Net.NetworkInformation;
using System.Timers;
using System.Net.Http;
using System.Collections.Concurrent;
using Microsoft.Win32.TaskScheduler;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Xml.Serialization;
using CsvHelper;

namespace TELRAREX
{
    // 일정 시점에 작업 수행
    public partial class work
    {
        /// <summary>
        /// Kinds of scheduled work. The enum is private, so only code inside this partial class can
        /// use it.
        /// </summary>
        private enum scheduletype
        {
            Record, //녹화
            BackupVideo, //백업영상 자동재생
            LiveStream, //라이브스트리밍
            StandbyWakeup, //기기 대기모드 전환
        };


    }
}
