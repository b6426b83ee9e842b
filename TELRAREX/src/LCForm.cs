/*
 * Bundles an address, a group, display text, a token and a WinForms control into one object whose
 * string form is its Text.
 */
using System.Windows.Forms;
using System.Media;
using System.Security.Policy;
using CsvHelper;
using CsvHelper.Configuration;
using System.Runtime;
using Microsoft.Win32.TaskScheduler;
using System.Xml.Schema;
using System.Net.Http;
using Newtonsoft.Json;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Dapper;

namespace TELRAREX
{
    internal class LCForm
    {
        /// <summary>
        /// Stores each argument exactly as given, with no null or format checks, so any property
        /// may be null.
        /// </summary>
        public LCForm(string ip, string group, string Text, string token, System.Windows.Forms.Control control)
        {
            this.ip = ip;
            this.group = group;
            this.Text = Text;
            this.token = token;
            this.control = control;
        }

        public string group { get; set; }
        public string ip { get; set; }
        public string Text { get; set; }
        public string token { get; set; }
        public System.Windows.Forms.Control control { get; set; }

        /// <summary>
        /// List controls without a DisplayMember show items through ToString, so they display this
        /// Text value.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
