// Stand-in for the installer downloader "updateSoftApp" that SoftwareUpdate.Update_Now_Click starts
// with the download link as its one argument. It fetches the link into a folder (UPDATESOFTAPP_DOWNLOADS,
// else "downloads" beside this program) and appends lines naming the link and the outcome to
// updateSoftApp.log in that folder. It runs nothing it downloads.
using System;
using System.IO;
using System.Net;

static class Program
{
    static int Main(string[] args)
    {
        string folder = Environment.GetEnvironmentVariable("UPDATESOFTAPP_DOWNLOADS");
        if (string.IsNullOrEmpty(folder))
            folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "downloads");
        Directory.CreateDirectory(folder);
        string log = Path.Combine(folder, "updateSoftApp.log");

        if (args.Length != 1)
        {
            Log(log, "started with " + args.Length + " arguments, expected the download link");
            return 2;
        }
        string link = args[0];
        Log(log, "started link=" + link);
        try
        {
            var uri = new Uri(link);
            string name = Path.GetFileName(uri.LocalPath);
            string target = Path.Combine(folder, string.IsNullOrEmpty(name) ? "download" : name);
            using (var client = new WebClient { Proxy = null })
                client.DownloadFile(uri, target);
            Log(log, "saved link=" + link + " file=" + target + " bytes=" + new FileInfo(target).Length);
            return 0;
        }
        catch (Exception e)
        {
            Log(log, "failed link=" + link + " error=" + e.Message);
            return 1;
        }
    }

    static void Log(string log, string line)
    {
        line = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + " " + line;
        Console.WriteLine(line);
        File.AppendAllText(log, line + Environment.NewLine);
    }
}
