/*
 * Holds a key/value string pair nested in the workschedule form, whose ToString text is the Key
 * rather than the Value.
 */
using System.Data.SQLite;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;


namespace calendar
{
    public partial class workschedule : Form
    {
        public class ComboboxItem
        {
            public ComboboxItem(string Key, string Value)
            {
                this.Key = Key;
                this.Value = Value;
            }

            public string Value { get; set; }
            public string Key { get; set; }

            /// <summary>
            /// Any list that shows items through ToString displays Key, while Value stays with the
            /// item.
            /// </summary>
            public override string ToString()
            {
                return Key;
            }
        }
    }
}
