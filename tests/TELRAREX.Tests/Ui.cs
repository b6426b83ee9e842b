using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELRAREX.Tests
{
    /// <summary>
    /// Reaches the forms' private controls and handlers the way a user's clicks would.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, Any).GetValue(owner);

        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });

        public static void Click(object owner, string control) => Click(Get<Control>(owner, control));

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
        /// Runs an action that may show message boxes; each one is closed as it opens, and its text is returned.
        /// </summary>
        public static string[] Dismissing(Action action)
        {
            var texts = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    texts.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)));
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts.ToArray();
        }
    }
}
