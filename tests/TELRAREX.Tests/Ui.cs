using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace TELRAREX.Tests
{
    /// <summary>
    /// Reaches the forms' private controls and handlers the way a user's clicks would.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The pages' background workers hold pool threads for as long as they live, and Mono adds pool
        /// threads slowly; every test starts with room for them.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RoomInThePool() => System.Threading.ThreadPool.SetMinThreads(64, 64);

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, Any).GetValue(owner);

        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });

        public static void Click(object owner, string control) => Click(Get<Control>(owner, control));

        /// <summary>
        /// Starts the device stand-in (stubs/DeviceStandIn, built with the tests) with the given
        /// arguments, its address first, and returns once it is ready; each line it prints goes to
        /// the handler. An address that already answers is refused: under Mono a listener that
        /// reuses its address also shares its port (SO_REUSEPORT), so a second stand-in there, such
        /// as another run's, would quietly take half of the connections.
        /// </summary>
        public static Process StandIn(string args, Action<string> line = null)
        {
            string ip = args.Split(' ')[0], dir = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
            bool taken = true;
            try { new TcpClient(ip, 80).Close(); } catch (SocketException) { taken = false; }
            Assert.False(taken, ip + ":80 already answers: another stand-in holds the address");
            while (!File.Exists(Path.Combine(dir, "TELRAREX.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            string exe = Path.Combine(dir, "stubs/DeviceStandIn/bin/Debug/net48/DeviceStandIn.exe");
            var p = new Process { StartInfo = new ProcessStartInfo("mono", $"\"{exe}\" {args}") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } };
            var ready = new System.Threading.ManualResetEventSlim();
            p.OutputDataReceived += (s, e) => { line?.Invoke(e.Data ?? ""); if (e.Data == "ready") ready.Set(); };
            p.Start();
            p.BeginOutputReadLine();
            Assert.True(ready.Wait(20000), "the stand-in on " + ip + " did not start");
            return p;
        }

        /// <summary>Stops a stand-in: it ends when its input closes.</summary>
        public static void Stop(Process p)
        {
            try { p.StandardInput.Close(); if (!p.WaitForExit(5000)) p.Kill(); } catch (Exception) { }
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext hands every Post to one control, made on the
        /// first thread that used the class, while xunit runs each test on whichever pool thread is
        /// free and a test pumps only its own thread's messages: a BackgroundWorker's progress, a
        /// decoder's frames or an await's continuation never reached a test on another thread.
        /// This makes that control on the calling test's thread.
        /// </summary>
        public static void PostsHere()
        {
            var here = new Control();
            here.CreateControl();
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", Any).SetValue(null, here);
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// Clicks the button with that text in each message box that opens during the action and returns
        /// the boxes' messages (Mono's message box draws its text, keeping it in msgbox_text).
        /// </summary>
        public static string[] Answering(string button, Action action)
        {
            var texts = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", Any).GetValue(box));
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts.ToArray();
        }
    }
}
