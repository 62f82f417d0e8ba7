// Stand-in for the maker's update server: answers download.php?grupa=G&version=true with the
// text of the file G.version and download.php?grupa=G&opis=true with the file G.opis from the
// data folder it is given, and "true" where it has no such file, as FrmUpdate expects.
// Runs reach it as an HTTP proxy: http_proxy=http://127.0.0.1:PORT/
// Usage: mono UpdateServer.exe PORT DATA_FOLDER
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Update server stand-in on port " + args[0] + ", data in " + args[1]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] answer = Encoding.UTF8.GetBytes(Answer(args[1], context.Request.QueryString));
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public static string Answer(string dataFolder, System.Collections.Specialized.NameValueCollection query)
        {
            string group = Path.GetFileName(query["grupa"] ?? "");
            string kind = query["version"] == "true" ? ".version" : query["opis"] == "true" ? ".opis" : null;
            string file = Path.Combine(dataFolder, group + kind);
            if (kind == null || group.Length == 0 || !File.Exists(file))
            {
                return "true";
            }
            return File.ReadAllText(file).Trim();
        }
    }
}
