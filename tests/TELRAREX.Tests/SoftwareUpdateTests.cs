using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TELRAREX.SystemUI.SoftwareUpdate;
using Xunit;

namespace TELRAREX.Tests
{
    /// <summary>
    /// The daily software check and the update dialog. The vendor's service answers from
    /// a catalogue (stubs/native); the current folder, where date.txt and updateSoftApp are looked
    /// for, is a temporary one.
    /// </summary>
    public class SoftwareUpdateTests : IDisposable
    {
        private static readonly Version running = new Version(FileVersionInfo.GetVersionInfo(typeof(deviceList).Assembly.Location).FileVersion);
        private readonly PageDb db = new PageDb();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "swupdate-" + Guid.NewGuid().ToString("N"));
        private readonly string cwd = Environment.CurrentDirectory;
        private readonly string catalogue = Environment.GetEnvironmentVariable("LUAWS_CATALOGUE");
        private main window;

        public SoftwareUpdateTests()
        {
            Ui.PostsHere();
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            Environment.SetEnvironmentVariable("LUAWS_CATALOGUE", Path.Combine(dir, "catalogue.txt"));
        }

        public void Dispose()
        {
            Application.OpenForms.Cast<Form>().Where(f => f is SoftwareUpdate || f is RealeaseNote).ToList().ForEach(f => f.Close());
            window?.Close();
            Environment.SetEnvironmentVariable("LUAWS_CATALOGUE", catalogue);
            Environment.CurrentDirectory = cwd;
            db.Dispose();
            Directory.Delete(dir, true);
        }

        private const string Notes = "Fixes:\r\n- faster search";

        private static void Catalogue(string version, string link = "http://127.0.15.1/sw/setup.zip") =>
            File.WriteAllText("catalogue.txt", $"SW\tAcme\tDeploymentTools2.0\t{version}\t{link}\tFixes:\\r\\n- faster search\n");

        private static string Stored() => new SoftwareInformation().Get_Software_Information().TryGetValue("Version", out var v) ? v : null;

        private static void Tick(deviceList page) =>
            typeof(deviceList).GetMethod("CheckSoftwareUpdateTimer_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// A tick on the device list after the last check was two days ago, then, once the check has
        /// stored the catalogue's version, the tick that opens the dialog if one is due. Returns the
        /// windows opened; each is closed with its Later button.
        /// </summary>
        private List<string> DailyCheck(string version)
        {
            Catalogue(version);
            File.WriteAllText("date.txt", DateTime.Now.AddDays(-2).ToString("s"));
            var page = DeviceListTests.OpenPage(out window);
            Tick(page);
            Assert.True(DateTime.Parse(File.ReadAllText("date.txt")) > DateTime.Now.AddMinutes(-1));
            DeviceListTests.Wait(() => Stored() == version);
            var settled = DateTime.Now.AddSeconds(3);
            DeviceListTests.Wait(() => Ui.Get<bool>(page, "hasNewVersion") || DateTime.Now > settled);
            var opened = new List<string>();
            DeviceListTests.Answering(() => Tick(page), form => { opened.Add(form.Name); Ui.Click(form, "Later_Button"); });
            return opened;
        }

        [Fact]
        public void A_newer_version_in_the_catalogue_is_stored_and_opens_the_update_dialog() =>
            Assert.Equal(new[] { "SoftwareUpdate" }, DailyCheck(new Version(running.Major + 1, 0, 0).ToString()));

        [Fact]
        public void The_running_version_in_the_catalogue_opens_no_dialog() =>
            Assert.Empty(DailyCheck(running.ToString()));

        [Fact]
        public void Update_Now_starts_the_updater_with_the_stored_link_and_closes()
        {
            // The installer's host: answers one GET with the path it was asked for, on a thread of
            // its own.
            var host = new TcpListener(IPAddress.Parse("127.0.15.1"), 0);
            host.Start();
            new Thread(() =>
            {
                try
                {
                    using (var client = host.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        var request = new StreamReader(stream);
                        string body = "setup from " + request.ReadLine().Split(' ')[1];
                        while (request.ReadLine() != "") { }
                        var reply = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n{body}");
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (SocketException) { } // stopped before a request came
            }) { IsBackground = true }.Start();
            string link = $"http://127.0.15.1:{((IPEndPoint)host.LocalEndpoint).Port}/sw/setup.zip";
            Catalogue("9.1.0", link);
            new SoftwareInformation().Refresh_Software_Information();
            // A run starts in the exe's folder, where the build puts updateSoftApp.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(deviceList).Assembly.Location), "updateSoftApp"), "updateSoftApp");
            var dialog = new SoftwareUpdate();
            dialog.Show();

            Ui.Click(dialog, "Update_Now");

            Assert.True(dialog.IsDisposed);
            string log = Path.Combine(dir, "downloads", "updateSoftApp.log");
            DeviceListTests.Wait(() => File.Exists(log) && File.ReadAllText(log).Split('\n').Length > 2);
            host.Stop();
            Assert.Contains("saved link=" + link + " file=", File.ReadAllText(log));
            Assert.Equal("setup from /sw/setup.zip", File.ReadAllText(Path.Combine(dir, "downloads", "setup.zip")));
        }

        [Fact]
        public void Release_Notes_shows_the_stored_version_and_notes_once()
        {
            Catalogue("9.1.0");
            new SoftwareInformation().Refresh_Software_Information();
            var dialog = new SoftwareUpdate();
            dialog.Show();

            Ui.Click(dialog, "Release_Notes_Button");
            Ui.Click(dialog, "Release_Notes_Button");

            var notes = Application.OpenForms.OfType<RealeaseNote>().Single();
            Assert.Equal("Version : 9.1.0", Ui.Get<Label>(notes, "Version_Label").Text);
            Assert.Equal(Notes, Ui.Get<TextBox>(notes, "Description_Textbox").Text);
        }
    }
}
