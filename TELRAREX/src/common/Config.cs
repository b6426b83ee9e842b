/*
 * Holds the executing assembly's simple name in a static string, falling back to an empty string
 * if the runtime reports no name.
 */
using System.Security;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;

namespace TELRAREX.common
{
    class Config
    {
        public static readonly string Application_Name = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name ?? "";
    }
}
