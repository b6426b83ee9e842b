/*
 * Wraps C-style exports of a native library through P/Invoke and turns their replies into string
 * dictionaries. Each lookup method fills a marshalled struct by reference while holding the shared
 * API_Lock. It then copies every field into a fixed set of keys, using an empty string for
 * anything left null. Exceptions from the native call, such as a missing library or entry point,
 * are swallowed, so callers get a dictionary with every key present even when the call fails.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Web;

namespace TELRAREX.common
{
    class LUAWS_Api
    {
        /// <summary>
        /// These imports use the Cdecl convention and pass strings as LPStr C strings; the imports
        /// that return IntPtr give back raw native pointers.
        /// </summary>
        [DllImport("LUAWS_API_FOR_CSHARP.dll",  CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr createUUID();

        [DllImport("LUAWS_API_FOR_CSHARP.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr sendMailViaAWSSES([MarshalAs(UnmanagedType.LPStr)]string senderMailChar, [MarshalAs(UnmanagedType.LPStr)] string recipientMailChar, [MarshalAs(UnmanagedType.LPStr)]string mailSubjectChar, [MarshalAs(UnmanagedType.LPStr)]string mailContentChar);

        [DllImport("LUAWS_API_FOR_CSHARP.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void getModelFWInformationByModel ([MarshalAs(UnmanagedType.LPStr)]string model, ref FWInformation getFwInformation);

        [DllImport("LUAWS_API_FOR_CSHARP.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void getModelFWInformationByID([MarshalAs(UnmanagedType.LPStr)] string model, ref FWInformation getFwInformation);

        [DllImport("LUAWS_API_FOR_CSHARP.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void getSoftwareInformationByName([MarshalAs(UnmanagedType.LPStr)] string softwareNameChar, ref SWInformation getSwInformation);

        [DllImport(@"LUAWS_API_FOR_CSHARP.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr uploadUserExperienceToAWSS3([MarshalAs(UnmanagedType.LPStr)] string applicationNameChar,[MarshalAs(UnmanagedType.LPStr)] string uploadFileFullPathChar);

        [DllImport(@"LUAWS_API_FOR_CSHARP.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr caesar_encode([MarshalAs(UnmanagedType.LPStr)] string source_string);

        [DllImport(@"LUAWS_API_FOR_CSHARP.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr caesar_decode([MarshalAs(UnmanagedType.LPStr)] string source_string);

        static public object API_Lock = new object(); //we can not invole API at same timebecause the dll is not Mutil-Thread safe.

        /// <summary>
        /// Its layout has to match the native struct field for field, because the library fills it
        /// by reference; the fields are raw pointers that Get_Firmware_Information reads as UTF-8
        /// after the call.
        /// </summary>
        public struct FWInformation
        {
            public IntPtr Company;
            public IntPtr ID;
            public IntPtr Model;
            public IntPtr Version;
            public IntPtr DownloadLink;
            public IntPtr ReleaseNote;
        }

        /// <summary>
        /// Unlike FWInformation, the runtime marshals these fields from UTF-8 when the call
        /// returns, so they arrive as managed strings or null; the field order still has to match
        /// the native struct.
        /// </summary>
        public struct SWInformation
        {
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string Company;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string SW_Name;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string Version;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string DownloadLink;
            [MarshalAs(UnmanagedType.LPUTF8Str)] public string ReleaseNote;
        }

        public static Dictionary<string, string> Get_Firmware_Information(string model)
        {
            // A default struct holds all-zero pointers, so if the native call throws, every value
            // below becomes an empty string.
            var fw_reply = new FWInformation();
            var return_var = new Dictionary<string, string>();
            
            try
            {
                lock (API_Lock)
                {
                    getModelFWInformationByModel(model, ref fw_reply);
                }
            }
            catch (Exception)
            {

            }

            // PtrToStringUTF8 returns null for a zero pointer, and ?? turns that into an empty
            // string; the result always holds the six keys Company, ID, Model, Version,
            // DownloadLink and ReleaseNote.
            return_var.Add("Company", Marshal.PtrToStringUTF8(fw_reply.Company) ?? "");
            return_var.Add("ID", Marshal.PtrToStringUTF8(fw_reply.ID) ?? "");
            return_var.Add("Model", Marshal.PtrToStringUTF8(fw_reply.Model) ?? "");
            return_var.Add("Version", Marshal.PtrToStringUTF8(fw_reply.Version) ?? "");
            return_var.Add("DownloadLink", Marshal.PtrToStringUTF8(fw_reply.DownloadLink) ?? "");
            return_var.Add("ReleaseNote", Marshal.PtrToStringUTF8(fw_reply.ReleaseNote) ?? "");




            return return_var;
        }

        /// <summary>
        /// Looks up release data by program name, using the default in the signature when no name
        /// is given, and returns five keys; the struct field SW_Name is stored under the key Name.
        /// </summary>
        public static Dictionary<string, string> Get_Software_Information(string name = "DeploymentTools2.0")
        {
            var sw_reply = new SWInformation();
            var return_var = new Dictionary<string, string>();

            try
            {
                lock (API_Lock)
                {
                    // A failing call leaves the default struct, whose string fields are all null.
                    getSoftwareInformationByName(name, ref sw_reply);
                }
            }
            catch (Exception)
            {

            }

            // Null fields map to empty strings, so a failed lookup gives five empty values rather
            // than an exception.
            return_var.Add("Company", sw_reply.Company ?? "");
            return_var.Add("Name", sw_reply.SW_Name ?? "");
            return_var.Add("Version", sw_reply.Version ?? "");
            return_var.Add("DownloadLink", sw_reply.DownloadLink ?? "");
            return_var.Add("ReleaseNote", sw_reply.ReleaseNote ?? "");

            return return_var;
        }

       


    }
}
