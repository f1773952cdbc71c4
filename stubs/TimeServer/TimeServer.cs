// Stand-in for the web time server the game asks: an HTTP server on 127.0.0.1 that answers any
// GET, also one sent to it as a proxy, with "0=" and the machine clock's Unix time in milliseconds.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class TimeServer
{
	readonly TcpListener listener;

	public TimeServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Serve);
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public void Stop() { listener.Stop(); }

	async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); }
			catch (Exception) { return; }
			_ = Task.Run(() => Answer(client));
		}
	}

	static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			try
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string line = reader.ReadLine();
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				bool get = line != null && line.StartsWith("GET ", StringComparison.Ordinal);
				string body = get ? "0=" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : "GET only";
				string head = (get ? "HTTP/1.1 200 OK" : "HTTP/1.1 405 Method Not Allowed") + "\r\nContent-Type: text/plain\r\nContent-Length: "
					+ body.Length + "\r\nConnection: close\r\n\r\n";
				byte[] bytes = Encoding.ASCII.GetBytes(head + body);
				stream.Write(bytes, 0, bytes.Length);
			}
			catch (IOException) { }
		}
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8123;
		TimeServer server = new TimeServer(port);
		Console.WriteLine("time stand-in on 127.0.0.1:" + server.Port);
		Task.Delay(-1).Wait();
	}
}
