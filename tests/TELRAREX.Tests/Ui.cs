using System;
using System.Linq;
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
