/*
 * Controls a network camera by sending hex command strings as UDP datagrams to port 52381 on a
 * given address, and reads back a few settings by sending inquiry strings and waiting for one
 * reply. Apart from the shared UDP_Timeout, the class holds no state, and each networked call
 * opens its own UdpClient. That client sends a message built by turning hex text into bytes two
 * characters at a time. PTH and Zoom send a single move message, with PTHStop and ZoomStop as
 * separate stop calls, while Focus sends its move and then its stop back to back. Status methods
 * map one byte near the end of the reply to a word such as "Auto" or "On", returning "Error" on a
 * timeout, a socket failure or an unlisted value, and the send-only methods catch and discard
 * every exception.
 */
namespace TELRAREX.RealTime.Preview
{
    using System;
    using System.Linq;
    using System.Runtime.ConstrainedExecution;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows.Forms;

    /// <summary>
    /// Static helper class with no instances; every method takes the camera address as a string and
    /// builds its own socket, so calls from different threads share nothing but UDP_Timeout.
    /// </summary>
    internal class PTZF
    {
        /// <summary>
        /// Picks one of nine fixed messages from the command string and sends it once; an unmatched
        /// command, including null, falls through every branch and sends nothing. Only the move
        /// message is sent here, and the stop message is a separate call to PTHStop.
        /// </summary>
        public static void PTH(string ip, string command, int speed)
        {
            string Hex = "";
            int hexLength = 2;
            // "X2" pads to at least two hex digits and ToLower keeps the text in the same case as
            // the fixed parts, e.g. speed 5 gives "05" and speed 24 gives "18"; values 0 to 255
            // always yield exactly two digits, which keeps the string an even length.
            string speedHext = speed.ToString("X" + hexLength).ToLower();


            if (command == "Up") //Tilt Up
            {
                // The speed byte is appended twice, followed by a two-byte pair; the eight
                // directional branches differ only in that final pair before "ff". For example,
                // speed 24 on "Up" ends in "18180301ff".
                Hex = "010000090000000081010601" + speedHext + speedHext + "0301ff";
                // Any exception from connecting, parsing or sending is swallowed here, so a bad
                // address or an unreachable camera leaves the caller with no indication that
                // nothing was sent.
                try
                {
                    // A new client per call; Connect fixes the default destination so Send needs
                    // no endpoint, and Close releases the socket right after the single datagram.
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    // Walks the even indexes of the hex text and parses each two-character slice
                    // as base 16, e.g. "0a" becomes 10 and "ff" becomes 255. The text must have an
                    // even length, or the final Substring throws and the catch below discards the
                    // send.
                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err){ }
            }else if (command == "Down") //Tilt Down
            {
                Hex = "010000090000000081010601"+ speedHext + speedHext + "0302ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if (command == "Left") //Pan Left
            {
                Hex = "010000090000000081010601"+ speedHext + speedHext + "0103ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if(command == "Right") //Pan Right
            {
                Hex = "010000090000000081010601"+ speedHext + speedHext + "0203ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if (command == "UpLeft")
            {
                // The four diagonal commands reuse the same prefix and doubled speed, varying only
                // the trailing pair just like the straight directions.
                Hex = "010000090000000081010601"+ speedHext + speedHext + "0101ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if (command == "UpRight")
            {
                Hex = "010000090000000081010601"+ speedHext + speedHext + "0201ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if (command == "DownLeft")
            {
                Hex = "010000090000000081010601"+ speedHext + speedHext + "0102ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if (command == "DownRight")
            {
                Hex = "010000090000000081010601"+ speedHext + speedHext + "0202ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if(command == "Home") //Home
            {
                // Home ignores the speed argument and sends a shorter fixed message whose length
                // field differs from the movement messages.
                Hex = "010000050000000081010604ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }
            
        }

        /// <summary>
        /// Sends a focus move and then immediately calls FocusStop on a second socket, so each call
        /// yields a short focus step rather than continuous motion.
        /// </summary>
        public static void Focus(string ip,string Command)
        {
            string Hex = "";
            // Only "Far" and "Near" set Hex; any other value leaves it as the empty string it
            // started with.
            if (Command == "Far")
            {
                Hex = "01000006000000008101040802ff";
            }else if (Command == "Near")
            {
                Hex = "01000006000000008101040803ff";
            }
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                udp.Close();
                // FocusStop runs inside the same try, so if the first send throws, the stop
                // message is skipped as well.
                FocusStop(ip);
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Starts a zoom in the chosen direction at the given speed; nothing here stops it, and
        /// ZoomStop is the separate call that sends the stop message.
        /// </summary>
        public static void Zoom(string ip, string Command, int speed)
        {
            string Hex = "";
            // Unlike PTH, the speed is formatted with no padding, so 0 to 15 gives one hex digit
            // that becomes the low half of a byte whose high half is the preceding "2" or "3".
            string speedHext = speed.ToString("X").ToLower();
            if (Command == "Tele")
            {
                // Worked example: speed 5 with "Tele" appends "5" after "…072", giving the byte
                // 0x25 before "ff"; "Wide" with the same speed gives 0x35.
                Hex = "0100000600000000810104072"+ speedHext + "ff"; //Zoom on
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }else if (Command == "Wide")
            {
                Hex = "0100000600000000810104073"+ speedHext + "ff";
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Connect(ip, 52381);

                    byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                    udp.Send(bytes, bytes.Length);
                    udp.Close();
                }
                catch (Exception Err) { }
            }
        }

        /// <summary>
        /// Receive timeout in milliseconds applied to every status inquiry; when no reply arrives
        /// within one second, Receive throws and the method falls to its catch.
        /// </summary>
        static int UDP_Timeout = 1000;
        /// <summary>
        /// Sends the focus-mode inquiry and decodes the reply to "Auto", "Manual" or "Error". Any
        /// exception, including a receive timeout, triggers exactly one attempt through
        /// AFMFStatus_Retry.
        /// </summary>
        public static string AFMFStatus(string ip)
        {
            
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                // The connected peer is copied out so Receive has an endpoint to fill in; Receive
                // replaces it with the sender of the datagram it returns.
                IPEndPoint RemoteIpAddr = (IPEndPoint)udp.Client.RemoteEndPoint;
                udp.Client.ReceiveTimeout = UDP_Timeout;
                string Hex = "010000050800000081090438ff";

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                // BitConverter.ToString renders the reply as uppercase pairs separated by dashes,
                // e.g. "90-50-02-FF"; removing the dashes gives "905002FF".
                string Hexdata = BitConverter.ToString(udp.Receive(ref RemoteIpAddr)).Replace("-", "");
                // Takes the two characters starting four from the end, which is the next-to-last
                // byte of the reply. In "905002FF" that is "02", mapped to "Auto". A one-byte
                // reply is too short, so Substring throws and the retry path runs.
                string Value = Hexdata.Substring(Hexdata.Length - 4, 2);
                udp.Close();
                if (Value == "02")
                {
                    return "Auto";
                }
                else if(Value == "03")
                {
                    return "Manual";
                }
                else
                {
                    return "Error";
                }
            }
            catch (Exception Err)
            {
               // The retry is the whole recovery; its own failures come back as "Error" rather
               // than another retry.
               return AFMFStatus_Retry(ip);
            }

            
        }

        /// <summary>
        /// Second attempt at the focus-mode inquiry using an unconnected client that addresses each
        /// send explicitly. IPAddress.Parse accepts only a literal address, so a host name throws
        /// here and returns "Error". The reply is decoded the same way as in AFMFStatus.
        /// </summary>
        private static string AFMFStatus_Retry(string ip)
        {
            try
            {
                UdpClient udp = new UdpClient();
                IPAddress ServerAddr = IPAddress.Parse(ip);
                IPEndPoint ep = new IPEndPoint(ServerAddr, 52381);
                // This endpoint only gives Receive a variable to write into; Receive overwrites it
                // with the address and port the reply actually came from.
                IPEndPoint RemoteIpAddr = new IPEndPoint(ServerAddr, 39749);
                udp.Client.ReceiveTimeout = UDP_Timeout;
                string Hex = "010000050800000081090438ff";

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                // With no prior Connect, the destination is passed on each Send; this also lets
                // the reply be received from whatever port the camera answers from.
                udp.Send(bytes, bytes.Length, ep);
                string Hexdata = BitConverter.ToString(udp.Receive(ref RemoteIpAddr)).Replace("-", "");
                string Value = Hexdata.Substring(Hexdata.Length - 4, 2);
                udp.Close();
                if (Value == "02")
                {
                    return "Auto";
                }
                else if (Value == "03")
                {
                    return "Manual";
                }
                else
                {
                    return "Error";
                }
            }
            catch (Exception err)
            {
                // Final fallback; no further attempts follow this one.
                return "Error";
            }

        }

        /// <summary>
        /// Switches focus between auto and manual modes with one fixed message per mode. Only
        /// "Auto" and "Manual" set Hex; other values leave it empty.
        /// </summary>
        public static void AFMFSwitch(string ip, string Command)
        {
            string Hex = "";
            
            if (Command == "Auto")
            {
                Hex = "01000006000000008101043802ff"; //Command
            }else if (Command == "Manual")
            {
                Hex = "01000006000000008101043803ff"; //Command
            }
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                udp.Close();
            }
            catch (Exception Err) { }
        }
        /// <summary>
        /// Asks whether auto tracking is on and maps the next-to-last reply byte "02" to "On" and
        /// "03" to "Off". Any other value, a timeout or a socket error returns "Error".
        /// </summary>
        public static string AutoTrackSwitch_Status(string ip)
        {
            
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                IPEndPoint RemoteIpAddr = (IPEndPoint)udp.Client.RemoteEndPoint;
                udp.Client.ReceiveTimeout = UDP_Timeout;
                string Hex = "010000060000000081090b0000ff";

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                string Hexdata = BitConverter.ToString(udp.Receive(ref RemoteIpAddr)).Replace("-", "");
                // No reply length check is made here, so the byte is taken from whatever reply
                // arrives, provided it has at least two bytes.
                string Value = Hexdata.Substring(Hexdata.Length - 4, 2);
                if (Value == "02")
                {
                    return "On";
                }
                else if (Value == "03")
                {
                    return "Off";
                }
                else
                {
                    return "Error";
                }
            }
            catch (Exception Err)
            {
                return "Error";
            }

        }


        /// <summary>
        /// Sends the fixed on or off message for auto tracking; any other Command value leaves Hex
        /// empty.
        /// </summary>
        public static void AutoTrackSwitch_Change(string ip, string Command)
        {
            string Hex = "";
           
            if (Command == "On")
            {
               Hex = "010000070000000081010b000002ff"; //Command
            }
            else if (Command == "Off")
            {
                Hex = "010000070000000081010b000003ff"; //Command
            }
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Queries the tracking area mode and accepts only a reply of exactly 12 bytes. The
        /// next-to-last byte is mapped to "Everywhere" for "00", "Stage" for "01" and "Partition"
        /// for "02".
        /// </summary>
        public static string TrackingMode_Status(string ip)
        {
            
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                udp.Client.ReceiveTimeout = UDP_Timeout;
                IPEndPoint RemoteIpAddr = (IPEndPoint)udp.Client.RemoteEndPoint;
                string Hex = "010000060000000081090b0001ff";

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                string Hexdata = BitConverter.ToString(udp.Receive(ref RemoteIpAddr)).Replace("-", "");
                // Length 24 in hex text means 12 reply bytes; shorter or longer replies return
                // "Error" without reading a value.
                if (Hexdata.Length == 24)
                {
                    string Value = Hexdata.Substring(Hexdata.Length - 4, 2);
                    if (Value == "00")
                    {
                        return "Everywhere";
                    }
                    else if (Value == "01")
                    {
                        return "Stage";
                    }
                    else if (Value == "02")
                    {
                        return "Partition";
                    }
                    else
                    {
                        return "Error";
                    }
                }
                else
                {
                    return "Error";
                }
            }
            catch (Exception Err)
            {
                return "Error";
            }
        }

        /// <summary>
        /// Sends one of three fixed mode messages, whose last byte before "ff" matches the values
        /// that TrackingMode_Status decodes. An unknown mode leaves Hex empty.
        /// </summary>
        public static void TrackingMode_Change(string ip, string mode)
        {
            string Hex = "";

            if (mode == "Everywhere")
            {
                Hex = "010000070000000081010b000100ff";
            }else if (mode == "Stage")
            {
                Hex = "010000070000000081010b000101ff";
            }else if (mode == "Partition")
            {
                Hex = "010000070000000081010b000102ff";
            }
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }

        }

        /// <summary>
        /// Reads the tracking sensitivity with the same 12-byte length rule as TrackingMode_Status,
        /// mapping the next-to-last byte "00", "01" and "02" to "Low", "Middle" and "High".
        /// </summary>
        public static string TrackingSensitivity_Status(string ip)
        {

            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                IPEndPoint RemoteIpAddr = (IPEndPoint)udp.Client.RemoteEndPoint;
                udp.Client.ReceiveTimeout = UDP_Timeout;
                string Hex = "010000060000000081090b0002ff";

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                string Hexdata = BitConverter.ToString(udp.Receive(ref RemoteIpAddr)).Replace("-", "");
                if (Hexdata.Length == 24)
                {
                    string Value = Hexdata.Substring(Hexdata.Length - 4, 2);
                    if (Value == "00")
                    {
                        return "Low";
                    }
                    else if (Value == "01")
                    {
                        return "Middle";
                    }
                    else if (Value == "02")
                    {
                        return "High";
                    }
                    else
                    {
                        return "Error";
                    }
                }
                else
                {
                    return "Error";
                }
            }
            catch (Exception Err)
            {
                return "Error";
            }
        }

        /// <summary>
        /// Maps the level word to a single digit and returns without sending anything if the word
        /// is not one of the three known levels.
        /// </summary>
        public static void TrackingSensitivity_Change(string ip, string level)
        {
            string Hex = "";
            string levelFix = "";
            if (level == "Low")
            {
                levelFix = "0";
            }else if (level == "Middle")
            {
                levelFix = "1";
            }else if (level == "High")
            {
                levelFix = "2";
            }
            else
            {
                return;
            }

            // The digit follows a literal "0" to complete one byte. For example, "High" gives
            // "…b000202ff", the same byte value that TrackingSensitivity_Status reads back as
            // "High".
            Hex = "010000070000000081010b00020"+ levelFix + "ff";
            

            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }

        }

        /// <summary>
        /// Reads the auto framing on/off state: "02" gives "On" and "03" gives "Off", but only when
        /// the reply is exactly 12 bytes.
        /// </summary>
        public static string AutoFramingSwitch_Status(string ip)
        {
            
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                udp.Client.ReceiveTimeout = UDP_Timeout;
                IPEndPoint RemoteIpAddr = (IPEndPoint)udp.Client.RemoteEndPoint;
                string Hex = "010000060000000081090b0402ff";

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                string Hexdata = BitConverter.ToString(udp.Receive(ref RemoteIpAddr)).Replace("-", "");
                // Value is taken before the length check, so a reply shorter than two bytes throws
                // here and is caught as "Error". For longer replies, the length test below still
                // decides the result.
                string Value = Hexdata.Substring(Hexdata.Length - 4, 2);
                if(Hexdata.Length == 24){
                    if (Value == "02")
                    {
                        return "On";
                    }
                    else if (Value == "03")
                    {
                        return "Off";
                    }
                    else
                    {
                        return "Error";
                    }
                }
                else
                {
                    return "Error";
                }
               
            }
            catch (Exception Err)
            {
                return "Error";
            }

        }

        /// <summary>
        /// Sends the on or off message for auto framing; unlike the tracking switch, any other
        /// argument returns before a socket is opened.
        /// </summary>
        public static void AutoFramingSwitch_Change(string ip, string switchInquiry)
        {
            string Hex = "";

            if (switchInquiry == "On")
            {
                Hex = "010000070000000081010b040202ff";
            }
            else if (switchInquiry == "Off")
            {
                Hex = "010000070000000081010b040203ff";
            }
            else { return; }
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Sends one fixed framing-correction message with no arguments or reply handling.
        /// </summary>
        public static void AutoFraming_Correction(string ip)
        {
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                string Hex = "010000070000000081010b040000ff";
                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }
        }
        /// <summary>
        /// Reads auto framing sensitivity, with the same 12-byte rule and "00"/"01"/"02" to
        /// "Low"/"Middle"/"High" mapping as the tracking sensitivity query.
        /// </summary>
        public static string AutoFramingSensitivity_Status(string ip)
        {

            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                udp.Client.ReceiveTimeout = UDP_Timeout;
                IPEndPoint RemoteIpAddr = (IPEndPoint)udp.Client.RemoteEndPoint;
                string Hex = "010000060000000081090b0403ff";

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
                string Hexdata = BitConverter.ToString(udp.Receive(ref RemoteIpAddr)).Replace("-", "");
                string Value = Hexdata.Substring(Hexdata.Length - 4, 2);
                if (Hexdata.Length == 24)
                {
                    if (Value == "00")
                    {
                        return "Low";
                    }
                    else if (Value == "01")
                    {
                        return "Middle";
                    }
                    else if (Value == "02")
                    {
                        return "High";
                    }
                    else
                    {
                        return "Error";
                    }
                }
                else
                {
                    return "Error";
                }

            }
            catch (Exception Err)
            {
                return "Error";
            }

        }

        /// <summary>
        /// Same digit mapping and early return as TrackingSensitivity_Change, applied to the auto
        /// framing sensitivity message.
        /// </summary>
        public static void AutoFramingSensitivity_Change(string ip, string level)
        {
            string Hex = "";
            string levelFix = "";
            if (level == "Low")
            {
                levelFix = "0";
            }
            else if (level == "Middle")
            {
                levelFix = "1";
            }
            else if (level == "High")
            {
                levelFix = "2";
            }
            else
            {
                return;
            }
            // Example: "Middle" yields "…b040301ff", the byte that AutoFramingSensitivity_Status
            // decodes as "Middle".
            Hex = "010000070000000081010b04030" + levelFix + "ff";
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Validates a preset number for a given model string without any network traffic.
        /// Preset_Recall, Preset_Set and Preset_Reset do not call this themselves; they only apply
        /// their own 1 to 255 range.
        /// </summary>
        public static string Preset_AddressCheck(string model, int Address)
        {
            // Addresses above 255 and the two excluded values 80 and 81 are rejected for every
            // model. Zero and negative numbers pass this check and are stopped only by the preset
            // senders.
            if(Address > 255 || Address == 80 || Address == 81){
                return "invalid";
            }
            else if (model == "VC-A51P" || model == "VC-A51PN" || model == "VC-TA50" || model == "VC-A50P" || model == "VC-A50P,V01" || model == "VC-A50PN,V01" || model == "VC-A50PN") //Standard recall type
            {
                // For the listed model strings, presets are limited to 127 or below, so 128 to 255
                // are invalid there.
                if (Address > 127)
                {
                    return "invalid";
                }
                else
                {
                    return "valid";
                }
            }
            else
            {
                // Any unlisted model, including null, accepts every address up to 255 apart from
                // 80 and 81.
                return "valid";
            }
        }

        /// <summary>
        /// Recalls a stored preset. Addresses 1 to 127 and 128 to 255 are sent as two banks, each
        /// carrying a two-digit offset, and anything outside 1 to 255 sends nothing.
        /// </summary>
        public static void Preset_Recall(string ip,int address)
        {
            string Hex = "";
            int hexLength = 2;
            string addressHext = "";
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                // Low bank: the address itself becomes the offset, e.g. 10 formats as "0a" after
                // the bank byte "02".
                if (address >= 1 && address <= 127)
                {
                    addressHext = address.ToString("X" + hexLength).ToLower();
                    Hex = "01000007000000008101043f02"+addressHext+"ff";

                }
                else if (address >= 128 && address <= 255)
                {
                    // High bank: the address is shifted down by 128 so it fits the same two-digit
                    // field, e.g. 200 becomes 72, formatted as "48" after the bank byte "12".
                    address = address - 128;
                    addressHext = address.ToString("X" + hexLength).ToLower();
                    Hex = "01000007000000008101043f12" + addressHext + "ff";

                }
                else
                {
                    // Out-of-range addresses return here after the socket has already been
                    // connected, so no message is sent.
                    return;
                }

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Stores the current position into a preset, with the same banking and range rules as
        /// Preset_Recall; the bank bytes are "01" for 1 to 127 and "11" for 128 to 255.
        /// </summary>
        public static void Preset_Set(string ip, int address)
        {
            string Hex = "";
            int hexLength = 2;
            string addressHext = "";
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                if (address >= 1 && address <= 127)
                {
                    addressHext = address.ToString("X" + hexLength).ToLower();
                    Hex = "01000007000000008101043f01" + addressHext + "ff"; 
                }
                else if (address >= 128 && address <= 255)
                {
                    address = address - 128;
                    addressHext = address.ToString("X" + hexLength).ToLower();
                    Hex = "01000007000000008101043f11" + addressHext + "ff";
                }
                else
                {
                    return;
                }

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Clears a preset using the same address handling as Preset_Recall; the bank bytes are
        /// "00" for low addresses and "10" for high ones, e.g. 130 becomes offset "02" after "10".
        /// </summary>
        public static void Preset_Reset(string ip, int address)
        {
            string Hex = "";
            int hexLength = 2;
            string addressHext = "";
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                if (address >= 1 && address <= 127)
                {
                    addressHext = address.ToString("X" + hexLength).ToLower();
                    Hex = "01000007000000008101043f00" + addressHext + "ff";
                }
                else if (address >= 128 && address <= 255)
                {
                    address = address - 128;
                    addressHext = address.ToString("X" + hexLength).ToLower();
                    Hex = "01000007000000008101043f10" + addressHext + "ff";
                }
                else
                {
                    return;
                }

                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                udp.Send(bytes, bytes.Length);
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Sends the fixed zoom stop message; this is the counterpart to the move sent by Zoom,
        /// which never stops on its own.
        /// </summary>
        public static void ZoomStop(string ip)
        {
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                string Hex = "01000006000000008101040700ff"; //Zoom stop
                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                
                udp.Send(bytes, bytes.Length);
                udp.Close();
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Private stop for focus motion, called only from Focus right after its move message.
        /// </summary>
        private static void FocusStop(string ip)
        {
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                string Hex = "01000006000000008101040800ff"; //Focus stop
                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();
                
                udp.Send(bytes, bytes.Length);
                udp.Close();
            }
            catch (Exception Err) { }
        }

        /// <summary>
        /// Sends one fixed stop message for pan and tilt, ending a motion started by PTH; unlike
        /// PTH, it carries no speed or direction input.
        /// </summary>
        public static void PTHStop(string ip)
        {
            try
            {
                UdpClient udp = new UdpClient();
                udp.Connect(ip, 52381);
                string Hex = "01000009000000008101060100000303ff"; //Stop 
                byte[] bytes = Enumerable.Range(0, Hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(Hex.Substring(x, 2), 16)).ToArray();

                udp.Send(bytes, bytes.Length);
                udp.Close();
            }
            catch (Exception Err) { }
        }
    }

}
