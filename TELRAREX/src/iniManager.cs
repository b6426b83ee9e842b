/*
 * Reads and writes string values in one INI file through the kernel32 profile-string functions,
 * with the file path fixed at construction. Every read goes through one reused 512-character
 * buffer. IniFile_Initial uses the read and write methods to fill in three warning-mail settings
 * only where they are missing or empty.
 */
using System.Text;

namespace TELRAREX
{
    public class IniManager
    {
        private string filePath;
        private StringBuilder lpReturnedString;
        private int bufferSize;


        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(
           string section,
           string key,
           string lpString,
           string lpFileName);

        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string section,
            string key,
            string lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            string lpFileName);


        public IniManager(string iniPath)
        {
            filePath = iniPath;

            bufferSize = 512;
            // The buffer is sized once and shared by every read, so a stored value longer than it
            // comes back cut to fit.
            lpReturnedString = new StringBuilder(bufferSize);
        }

        public string ReadIniFile(string section, string key, string defaultValue)
        {
            // Cleared so that no text from the previous read is left in the buffer; when the key
            // is absent, defaultValue is what comes back.
            lpReturnedString.Clear();
            GetPrivateProfileString(section, key, defaultValue, lpReturnedString, bufferSize, filePath);
            return lpReturnedString.ToString();
        }


        public void WriteIniFile(string section, string key, object value)
        {
            // The value is stored as its ToString text, so a null value throws before anything is
            // written.
            WritePrivateProfileString(section, key, value.ToString(), this.filePath);
        }


        public void IniFile_Initial()
        {
            string iniValue_warning = ReadIniFile("Warning Mail Setting", "WarningMail_notify", "");
            string iniValue_conditions = ReadIniFile("Warning Mail Setting", "NotificationConditions", "");
            string iniValue_frequency = ReadIniFile("Warning Mail Setting", "NotificationFrequency", "");

            // An existing non-empty value is left as it is, so repeated calls only fill gaps and
            // never overwrite user settings.
            if ( string.IsNullOrEmpty(iniValue_warning) )
            {
                WriteIniFile("Warning Mail Setting", "WarningMail_notify", "Enable");
            }
            if (string.IsNullOrEmpty(iniValue_conditions))
            {
                WriteIniFile("Warning Mail Setting", "NotificationConditions", "By Event");
            }
            if (string.IsNullOrEmpty(iniValue_frequency))
            {
                WriteIniFile("Warning Mail Setting", "NotificationFrequency", "1st of each month");
            }
        }


    }



}
