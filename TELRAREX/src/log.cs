/*
 * Appends timestamped lines to daily text files in a log folder, and swallows I/O errors so
 * logging does not throw to the caller. writelog and User_Log share one static lock, so their file
 * writes from different threads run one at a time within the process. When asked, User_Log also
 * appends a slash-separated copy of the event, with device name and IP, to a single
 * temp_userLog.txt file that is not split by day.
 */
using System;

namespace TELRAREX
{
    public class log
    {
        static public object Lock = new();

        public log()
        {
        }

        public static void writelog(string logType, string username, string logstring)
        {
            lock (Lock)
            {
                try
                {
                    // One file per calendar day: the yyyyMMdd stamp goes into the name, giving
                    // toollog_ followed by eight digits and .txt.
                    string mydatetime = DateTime.Now.ToString("yyyyMMdd");
                    string logpath = "toollog_" + mydatetime + ".txt";

                    // This path is relative to the current directory. A missing log folder is
                    // created first.
                    string filePath = "log/" + logpath;

                    try
                    {
                        System.IO.Directory.CreateDirectory("log");
                        if (!System.IO.File.Exists(filePath))
                        {
                            System.IO.File.Create(filePath).Dispose();
                        }
                    }
                    catch
                    {
                        // If the folder or file cannot be made, the line is dropped and no error
                        // reaches the caller.
                        return;
                    }

                    // Null arguments become empty fields, so the ToString and Replace calls below
                    // cannot throw on null.
                    if (logType == null)
                    {
                        logType = "";
                    }

                    if (username == null)
                    {
                        username = "";
                    }

                    if (logstring == null)
                    {
                        logstring = "";
                    }

                    // The second argument true opens the file for appending, so the day's earlier
                    // lines are kept.
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath, true))
                    {

                        // Line format is timestamp,type,user,message. For example, type Login,
                        // user admin and message "ok\n" give "yyyyMMdd HH:mm:ss,Login,admin,ok"
                        // with a single "\n" ending. Only "\n" is removed from the message, and
                        // commas inside fields are not escaped.
                        string str = (DateTime.Now).ToString("yyyyMMdd HH:mm:ss") + "," + logType.ToString() + "," +
                            username + "," + logstring.Replace("\n", "") + "\n";
                        writer.Write(str);
                    }

                    return;
                }
                catch
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 寫到使用者層級log檔(USERLOG)
        /// </summary>
        /// <param name="logType">事件類型(Login/Logout/Access)</param>
        /// <param name="username">帳號</param>
        /// <param name="logstring">事件</param>
        public async static void User_Log(string logType = "", string username = "", string logstring = "", bool send_email = false, string ip = "" ,string device_name = "")
        {
            // The method has no await, so despite async it runs to the end on the caller's thread
            // before returning.
            lock (Lock)
            {
                #region 寫log檔
                // Same steps and line format as writelog, but into Userlog_ files. Here a folder
                // or file failure falls into the catch below and is ignored.
                try
                {
                    string mydatetime = DateTime.Now.ToString("yyyyMMdd");
                    string logpath = "Userlog_" + mydatetime + ".txt";

                    string filePath = "log/" + logpath;

                    System.IO.Directory.CreateDirectory("log");
                    if (!System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Create(filePath).Dispose();
                    }


                    if (logType == null)
                    {
                        logType = "";
                    }

                    if (username == null)
                    {
                        username = "";
                    }

                    if (logstring == null)
                    {
                        logstring = "";
                    }

                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath, true))
                    {

                        string str = (DateTime.Now).ToString("yyyyMMdd HH:mm:ss") + "," + logType.ToString() + "," +
                            username + "," + logstring.Replace("\n", "") + "\n";
                        writer.Write(str);
                    }
            

                }

                catch
                {
                   
                }
                #endregion
            }



            #region 寫email 檔
            // The lock is released and taken again, so another writer can run between the day-file
            // line and this email line.
            if (send_email == true)
            {
                lock (Lock)
                {
                    try
                    {
                        // The same log folder as the user log line above, made here too when
                        // missing.
                        string location = Path.Combine(Directory.GetCurrentDirectory(), "log");
                        string logFile = "temp_userLog.txt";

                        // Fields are joined with slashes as timestamp/device/ip/message. Unlike
                        // the day-file line, the message keeps its newlines.
                        string log_content = (DateTime.Now).ToString("yyyyMMdd HH:mm:ss") + "/"
                                                + $"{device_name}/{ip}/{logstring}"; 

                        if (!Directory.Exists(location))
                        {
                            Directory.CreateDirectory(location);
                        }

                        // Either branch ends with the new line appended to the file, followed by
                        // the newline that WriteLine adds.
                        if (File.Exists(Path.Combine(location, logFile)))
                        {
                            using (StreamWriter w = File.AppendText(Path.Combine(location, logFile)))
                            {
                                w.WriteLine(log_content);
                                w.Close();
                            }
                        }
                        else
                        {
                            using (StreamWriter w = File.CreateText(Path.Combine(location, logFile)))
                            {
                                w.WriteLine(log_content);
                                w.Close();
                            }
                        }

                    }
                    catch
                    {
                        
                    }
                }


            }
            #endregion
        }



    }


}
