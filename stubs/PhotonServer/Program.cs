// Stand-in for the Photon Cloud as its own program: it listens on a loopback "host:port" (by default
// the backend stand-in's first game server address) and serves the game's Photon clients of other
// processes with one LoadBalancingServer, a thread reading each client's operations.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;

public static class Program
{
	public static int Main(string[] args)
	{
		string address = new BackendSettings().Server1;
		if (args.Length == 2 && args[0] == "--address") address = args[1];
		else if (args.Length != 0) { Console.Error.WriteLine("usage: PhotonServer [--address HOST:PORT]"); return 2; }
		int colon = address.LastIndexOf(':');
		TcpListener listener = new TcpListener(IPAddress.Parse(address.Substring(0, colon)), int.Parse(address.Substring(colon + 1)));
		listener.Start();
		Console.WriteLine("Photon server stand-in on " + address);
		LoadBalancingServer server = new LoadBalancingServer();
		while (true) {
			TcpClient tcp = listener.AcceptTcpClient();
			Thread thread = new Thread(() => Serve(server, tcp));
			thread.IsBackground = true;
			thread.Start();
		}
	}

	// One client: its operations until its line ends, then it leaves its room or the lobby.
	static void Serve(LoadBalancingServer server, TcpClient tcp)
	{
		TcpPeer peer = new TcpPeer { Stream = tcp.GetStream() };
		string client = tcp.Client.RemoteEndPoint.ToString();
		Console.WriteLine("client " + client + " connected");
		try {
			object op;
			while ((op = Protocol.Read(peer.Stream)) != null) server.OnRequest(peer, (OperationRequest)op);
		} catch (IOException) {
		}
		server.Disconnect(peer);
		Console.WriteLine("client " + client + " gone");
		tcp.Close();
	}

	class TcpPeer : ServerPeer
	{
		public NetworkStream Stream;

		public override void Send(object message)
		{
			// Called under the server's lock only. A client that is gone is noticed by its reading thread.
			try {
				Protocol.Write(Stream, message);
			} catch (IOException) {
			}
		}
	}
}
