using System;
using System.IO;
using Xunit;

namespace TELRAREX.Tests
{
    /// <summary>
    /// IniManager through libkernel32.so (stubs/native), each test on its own file in a temporary folder.
    /// </summary>
    public class IniManagerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ini-" + Guid.NewGuid().ToString("N"));
        private readonly string path;

        public IniManagerTests()
        {
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, "set.ini");
        }

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void A_missing_key_reads_as_the_default()
        {
            var ini = new IniManager(path);
            Assert.Equal("-1", ini.ReadIniFile("deviceListForm", "searchDeviceTime", "-1"));

            ini.WriteIniFile("deviceListForm", "rowsPerPage", 20);
            Assert.Equal("-1", ini.ReadIniFile("deviceListForm", "searchDeviceTime", "-1"));
            Assert.Equal("", ini.ReadIniFile("SMTP", "rowsPerPage", ""));
        }

        [Fact]
        public void A_written_value_reads_back_and_a_second_write_replaces_it()
        {
            var ini = new IniManager(path);
            ini.IniFile_Initial();
            ini.WriteIniFile("deviceListForm", "searchDeviceTime", 30);
            ini.WriteIniFile("deviceListForm", "searchDeviceTime", 45);

            Assert.Equal("45", new IniManager(path).ReadIniFile("deviceListForm", "searchDeviceTime", "-1"));
            Assert.Equal("By Event", ini.ReadIniFile("Warning Mail Setting", "NotificationConditions", ""));
            Assert.Single(File.ReadAllLines(path), l => l.StartsWith("searchDeviceTime"));
        }
    }
}
