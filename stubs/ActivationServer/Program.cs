// Stand-in for the maker's activation server (registration/autoAct.aspx), which is a licence
// server: it refuses every registration, in the answer format that CH5.WyslijPrzezNeta reads
// ("NO;ErrorCod:<codes>;Mail:<YES|NO>"). It listens on 127.0.0.1 (port from the first argument,
// default 18182) and answers any request, direct or sent to it as an HTTP proxy (http_proxy).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 18182;
        TcpListener serwer = new TcpListener(IPAddress.Loopback, port);
        serwer.Start();
        Console.WriteLine("Activation server stand-in on 127.0.0.1:" + port + ", refusing every registration");
        while (true)
        {
            using (TcpClient klient = serwer.AcceptTcpClient())
            using (NetworkStream strumien = klient.GetStream())
            {
                StreamReader czytnik = new StreamReader(strumien, Encoding.ASCII);
                string linia = czytnik.ReadLine();
                Console.WriteLine(linia);
                while (!string.IsNullOrEmpty(linia))
                {
                    linia = czytnik.ReadLine();
                }
                byte[] odpowiedz = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nConnection: close\r\n\r\nNO;ErrorCod:1;Mail:NO");
                strumien.Write(odpowiedz, 0, odpowiedz.Length);
            }
        }
    }
}
