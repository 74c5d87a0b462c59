// Stand-in for the maker's update server, which can't be had here: an HTTP server on this
// machine's loopback, on the port given to it, that serves the files of the folder given to it
// by the request's path, whatever host the request names. A client whose proxy points at it gets
// <folder>/movieconverter/win/server_version.xml for Updater's URL.
// Usage: mono UpdateServer.exe <folder> <port>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace UpdateServer
{
    class Program
    {
        static void Main(string[] args)
        {
            string folder = args[0];
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Start();
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    // "GET http://host/path HTTP/1.1" through a proxy, "GET /path HTTP/1.1" without;
                    // a client that only connects, to see whether the server is up, sends nothing.
                    string requestLine = reader.ReadLine();
                    if (requestLine == null)
                        continue;
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    string target = requestLine.Split(' ')[1];
                    string path = new Uri(new Uri("http://localhost/"), target).AbsolutePath;
                    string file = Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/'));

                    bool found = File.Exists(file);
                    string status = found ? "200 OK" : "404 Not Found";
                    byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes(status);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }
    }
}
