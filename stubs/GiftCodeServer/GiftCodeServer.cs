// Stand-in for the game's gift-code server (giftcodes.example): a plain program that answers
// /api/UseCode?code=... from codes.json on 127.0.0.1. It serves requests sent to it as a proxy
// (the game's HTTP_PROXY points at it) as well as plain ones.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GiftCodeServer
{
    public class GiftCodeServer : IDisposable
    {
        public const string RefusedMessage = "کد وارد شده معتبر نیست";

        readonly TcpListener listener;
        readonly JsonArray codes;
        readonly Thread thread;

        public GiftCodeServer(int port, string codesFile)
        {
            codes = (JsonArray)JsonNode.Parse(File.ReadAllText(codesFile))["codes"];
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        // {"status":1,"message":"<title>_<coins>"} for a listed code, {"status":0,"message":"..."} otherwise.
        public string Answer(string code)
        {
            JsonNode found = codes.FirstOrDefault(c => (string)c["code"] == code);
            JsonObject answer = found == null
                ? new JsonObject { ["status"] = 0, ["message"] = RefusedMessage }
                : new JsonObject { ["status"] = 1, ["message"] = (string)found["title"] + "_" + (int)found["coins"] };
            return answer.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine() ?? "";
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    string[] parts = requestLine.Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    Uri uri = new Uri(target.StartsWith("/") ? "http://localhost" + target : target);
                    string status = "200 OK";
                    string body;
                    if (uri.AbsolutePath == "/api/UseCode")
                    {
                        string code = uri.Query.TrimStart('?').Split('&').Where(p => p.StartsWith("code=")).Select(p => Uri.UnescapeDataString(p.Substring(5))).FirstOrDefault() ?? "";
                        body = Answer(code);
                    }
                    else
                    {
                        status = "404 Not Found";
                        body = "{}";
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    string head = "HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
                    stream.Write(Encoding.ASCII.GetBytes(head));
                    stream.Write(bytes);
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8087;
            string codesFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "codes.json");
            using (GiftCodeServer server = new GiftCodeServer(port, codesFile))
            {
                Console.WriteLine("gift-code server on http://127.0.0.1:" + server.Port + "/ ; run the game with HTTP_PROXY=http://127.0.0.1:" + server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
