/*
 * Chooses an RTSP stream URL for a device from its firmware string, host and credentials. The
 * single method strips spaces from the firmware, tests it for a series of substrings in a fixed
 * order and returns the URL of the first match. Port and path vary by match, and a few matches
 * omit the credentials.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace TELRAREX.RealTime
{
    class RealTimeData
    {
        /// <summary>
        /// Null or empty firmware skips every test and goes straight to the default URL at the end.
        /// </summary>
        public static string Real_Time_URL_Mode(string firmware = "", string ip = "", string username = "admin", string password = "9999")
        {
            if (!String.IsNullOrEmpty(firmware))
            {
               // Spaces are removed before matching, so a firmware written with a space inside a
               // tested substring still matches it.
               firmware = firmware.Replace(" ", "");
               
                // Contains is ordinal and case-sensitive, and the first test that matches wins, so
                // a string holding several tested substrings is decided by which test comes first.
                if (firmware.Contains("VCAO"))
                {    
                    // This group and the next two use port 8555 with an mjpeg path.
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8555/mjpeg";

                }

                if (firmware.Contains("VCAR"))
                {

                    return "rtsp://" + username + ":" + password + "@" + ip + ":8555/mjpeg";

                }

                if (firmware.Contains("VIL1"))
                {

                    return "rtsp://" + username + ":" + password + "@" + ip + ":8555/mjpeg";

                }

                // From here most tests give the 8557/h264 form, identical to the default, so for
                // those the match only stops later tests from being reached.
                if (firmware.Contains("VCAZ"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }
        
                if (firmware.Contains("VCAW"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VCAF"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VCAK"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }


                if (firmware.Contains("VCAX"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VCAY"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VCAM"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VIL2"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VCBK"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VCBH"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VXF"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VYO"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VYA") || firmware.Contains("VYB"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VUD"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("OIA"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("OIB"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VXY"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VRK"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VYW"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                // This is the only test yielding port 8556.
                if (firmware.Contains("VVM"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8556/h264";
                }

                // This and the next two tests return port 554 with no credentials. They use
                // lowercase v4 and v1, so firmware with uppercase V4 does not match here. Because
                // they follow the earlier tests, firmware that also contains, say, VYO gets the
                // 8557 URL instead.
                if (firmware.Contains("v4"))
                {
                    return "rtsp://" + ip + ":554/pgm";
                }
                if (firmware.Contains("v1"))
                {
                    return "rtsp://" + ip + ":554/pgm";
                }

                if (firmware.Contains("LCB"))
                {
                    return "rtsp://" + ip + ":554/pgm";
                }

                // Tests after the 554 group again return only the default form.
                if (firmware.Contains("VWW"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VKZ"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }

                if (firmware.Contains("VCBC"))
                {
                    return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";
                }
      

            }

            // This is reached for null or empty firmware and for any firmware no test matched,
            // giving the same credentialed 8557/h264 URL as most named cases.
            return "rtsp://" + username + ":" + password + "@" + ip + ":8557/h264";

        }

    }
}
