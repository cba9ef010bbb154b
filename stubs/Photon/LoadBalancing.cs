// Stand-in for the Photon LoadBalancing client (namespace ExitGames.Client.Photon.LoadBalancing):
// client states, players, rooms and the client. It talks over TCP to the server at its
// MasterServerAddress ("host:port", the server program in stubs/PhotonServer), or with no address to
// the in-process server (LoadBalancingServer.Instance, shared by every client of the process).
// Answers and events are queued as they come and handed over when the client's Service() runs, as
// with Photon.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace ExitGames.Client.Photon.LoadBalancing
{
	public enum ClientState
	{
		Uninitialized,
		ConnectingToMasterserver,
		JoinedLobby,
		Joining,
		Joined,
		Leaving,
		Disconnected
	}

	/// <summary>Event codes the client itself handles. Codes below 200 are the game's own.</summary>
	public static class EventCode
	{
		public const byte GameList = 230;
		public const byte Leave = 254;
		public const byte Join = 255;
	}

	/// <summary>Operations a client sends to the server.</summary>
	public static class OperationCode
	{
		public const byte Ping = 1;
		public const byte JoinGame = 226;
		public const byte CreateGame = 227;
		public const byte JoinLobby = 229;
		public const byte RaiseEvent = 253;
		public const byte Leave = 254;
	}

	public static class ParameterCode
	{
		public const byte ClientTime = 1;
		public const byte GameList = 222;
		public const byte Code = 244;
		public const byte Data = 245;
		public const byte MaxPlayers = 246;
		public const byte PlayerProperties = 249;
		public const byte ActorList = 252;
		public const byte ActorNr = 254;
		public const byte RoomName = 255;
		/// <summary>Key of the player's name inside a PlayerProperties table.</summary>
		public const byte PlayerName = 255;
	}

	public class Player
	{
		public string Name;
		public int ID;
		public bool IsLocal;
		public Hashtable CustomProperties;
		/// <summary>The game's object of this player (a remote player's root), set by the game.</summary>
		public Transform playerTransform;
		/// <summary>The game's component that receives this player's events, set by the game.</summary>
		public MonoBehaviour playerRemote;

		public Player(string name, int id, bool isLocal, Hashtable properties)
		{
			Name = name;
			ID = id;
			IsLocal = isLocal;
			CustomProperties = properties ?? new Hashtable();
		}

		public override string ToString()
		{
			return "'" + Name + "' " + ID;
		}
	}

	/// <summary>A room as listed in the lobby.</summary>
	public class RoomInfo
	{
		public string Name;
		/// <summary>0 means no limit.</summary>
		public int MaxPlayers;
		public virtual int PlayerCount { get; internal set; }

		public override string ToString()
		{
			return Name + " " + PlayerCount + "/" + MaxPlayers;
		}
	}

	/// <summary>The room the client is in, with every player in it (the local one too).</summary>
	public class Room : RoomInfo
	{
		public Dictionary<int, Player> Players = new Dictionary<int, Player>();

		public override int PlayerCount
		{
			get { return Players.Count; }
		}

		public Player GetPlayer(int id)
		{
			Player player;
			Players.TryGetValue(id, out player);
			return player;
		}
	}

	public class LoadBalancingClient
	{
		public ClientState State { get; protected set; }
		public Player LocalPlayer = new Player(string.Empty, -1, true, null);
		public Room CurrentRoom;
		/// <summary>The master server's "host:port"; empty connects to the in-process server.</summary>
		public string MasterServerAddress = string.Empty;
		/// <summary>The lobby's room list, by room name; renewed by each GameList event.</summary>
		public Dictionary<string, RoomInfo> RoomInfoList = new Dictionary<string, RoomInfo>();
		/// <summary>Smoothed round trip of a ping answered by the server, in ms.</summary>
		public int RoundTripTime;
		public int RoundTripTimeVariance;

		private Connection connection;
		// What came in, with the connection it came by: what an ended connection sent is dropped.
		private readonly Queue<KeyValuePair<Connection, object>> incoming = new Queue<KeyValuePair<Connection, object>>();
		private readonly Stopwatch clock = Stopwatch.StartNew();
		private long nextPing;
		private double rtt;
		private double rttVariance;

		public LoadBalancingClient()
		{
			State = ClientState.Uninitialized;
		}

		/// <summary>Connects to the master server and asks for the lobby; a connection that fails ends Disconnected.</summary>
		public bool ConnectToMaster()
		{
			if (State != ClientState.Uninitialized && State != ClientState.Disconnected)
				return false;
			State = ClientState.ConnectingToMasterserver;
			nextPing = 0;
			try
			{
				if (string.IsNullOrEmpty(MasterServerAddress))
					connection = new LocalConnection(this, LoadBalancingServer.Instance);
				else
					connection = new TcpConnection(this, MasterServerAddress);
			}
			catch (SocketException)
			{
				State = ClientState.Disconnected;
				return false;
			}
			connection.Send(Request(OperationCode.JoinLobby));
			return true;
		}

		public void Disconnect()
		{
			if (connection != null)
				connection.Close();
			connection = null;
			// CurrentRoom is kept: the game clears it itself after a drop (MainManager.CheckJoinStatus).
			State = ClientState.Disconnected;
		}

		/// <summary>Creates and joins a room (from the lobby); fails back to the lobby if the name is taken.</summary>
		public bool OpCreateRoom(string roomName, int maxPlayers, Hashtable actorProperties)
		{
			if (State != ClientState.JoinedLobby)
				return false;
			State = ClientState.Joining;
			OperationRequest op = JoinRequest(OperationCode.CreateGame, roomName, actorProperties);
			op.Parameters[ParameterCode.MaxPlayers] = maxPlayers;
			connection.Send(op);
			return true;
		}

		/// <summary>Joins an existing room (from the lobby); fails back to the lobby if it is missing or full.</summary>
		public bool OpJoinRoom(string roomName, Hashtable actorProperties)
		{
			if (State != ClientState.JoinedLobby)
				return false;
			State = ClientState.Joining;
			connection.Send(JoinRequest(OperationCode.JoinGame, roomName, actorProperties));
			return true;
		}

		/// <summary>Leaves the room; back in the lobby when the server's answer is serviced.</summary>
		public bool OpLeaveRoom()
		{
			if (State != ClientState.Joined)
				return false;
			State = ClientState.Leaving;
			connection.Send(Request(OperationCode.Leave));
			return true;
		}

		/// <summary>Sends an event to the other players of the room (not back to the sender).</summary>
		public bool OpRaiseEvent(byte eventCode, object customEventContent, bool sendReliable, RaiseEventOptions raiseEventOptions)
		{
			if (State != ClientState.Joined)
				return false;
			OperationRequest op = Request(OperationCode.RaiseEvent);
			op.Parameters[ParameterCode.Code] = eventCode;
			op.Parameters[ParameterCode.Data] = customEventContent;
			connection.Send(op);
			return true;
		}

		/// <summary>Hands over what the server sent since the last call, and pings once a second.</summary>
		public void Service()
		{
			if (connection != null && clock.ElapsedMilliseconds >= nextPing)
			{
				nextPing = clock.ElapsedMilliseconds + 1000;
				OperationRequest ping = Request(OperationCode.Ping);
				ping.Parameters[ParameterCode.ClientTime] = (int)clock.ElapsedMilliseconds;
				connection.Send(ping);
			}
			KeyValuePair<Connection, object>[] received;
			lock (incoming)
			{
				received = incoming.ToArray();
				incoming.Clear();
			}
			foreach (KeyValuePair<Connection, object> message in received)
			{
				if (message.Key == connection)
					Receive(message.Value);
			}
		}

		/// <summary>Called for each event. The base keeps the room's players and the lobby's room list.</summary>
		public virtual void OnEvent(EventData photonEvent)
		{
			switch (photonEvent.Code)
			{
			case EventCode.GameList:
				RoomInfoList = new Dictionary<string, RoomInfo>();
				foreach (DictionaryEntry room in (Hashtable)photonEvent[ParameterCode.GameList])
				{
					int[] counts = (int[])room.Value;
					RoomInfo info = new RoomInfo();
					info.Name = (string)room.Key;
					info.MaxPlayers = counts[0];
					info.PlayerCount = counts[1];
					RoomInfoList.Add(info.Name, info);
				}
				break;
			case EventCode.Join:
				if (CurrentRoom != null)
				{
					Player player = MakePlayer((int)photonEvent[ParameterCode.ActorNr], (Hashtable)photonEvent[ParameterCode.PlayerProperties], false);
					CurrentRoom.Players[player.ID] = player;
				}
				break;
			case EventCode.Leave:
				if (CurrentRoom != null)
					CurrentRoom.Players.Remove((int)photonEvent[ParameterCode.ActorNr]);
				break;
			}
		}

		/// <summary>Queues what the server sent (any thread); null: the connection ended.</summary>
		private void Post(Connection from, object message)
		{
			lock (incoming)
				incoming.Enqueue(new KeyValuePair<Connection, object>(from, message));
		}

		private void Receive(object message)
		{
			if (message == null)
			{
				Disconnect();
				return;
			}
			EventData ev = message as EventData;
			if (ev != null)
			{
				OnEvent(ev);
				return;
			}
			OperationResponse response = (OperationResponse)message;
			switch (response.OperationCode)
			{
			case OperationCode.JoinLobby:
				State = ClientState.JoinedLobby;
				break;
			case OperationCode.CreateGame:
			case OperationCode.JoinGame:
				if (response.ReturnCode == 0)
					OnJoinedRoom(response);
				else
					State = ClientState.JoinedLobby;
				break;
			case OperationCode.Leave:
				CurrentRoom = null;
				State = ClientState.JoinedLobby;
				break;
			case OperationCode.Ping:
				OnPingAnswer((int)response.Parameters[ParameterCode.ClientTime]);
				break;
			}
		}

		private void OnJoinedRoom(OperationResponse joined)
		{
			Room room = new Room();
			room.Name = (string)joined.Parameters[ParameterCode.RoomName];
			room.MaxPlayers = (int)joined.Parameters[ParameterCode.MaxPlayers];
			int actorNr = (int)joined.Parameters[ParameterCode.ActorNr];
			LocalPlayer.ID = actorNr;
			foreach (DictionaryEntry actor in (Hashtable)joined.Parameters[ParameterCode.ActorList])
			{
				if ((int)actor.Key == actorNr)
				{
					LocalPlayer.CustomProperties = MakePlayer(actorNr, (Hashtable)actor.Value, true).CustomProperties;
					room.Players[actorNr] = LocalPlayer;
				}
				else
				{
					room.Players[(int)actor.Key] = MakePlayer((int)actor.Key, (Hashtable)actor.Value, false);
				}
			}
			CurrentRoom = room;
			State = ClientState.Joined;
		}

		private static OperationRequest Request(byte code)
		{
			OperationRequest op = new OperationRequest();
			op.OperationCode = code;
			return op;
		}

		// Create or join: the room's name and this player's properties, its name among them.
		private OperationRequest JoinRequest(byte code, string roomName, Hashtable actorProperties)
		{
			OperationRequest op = Request(code);
			Hashtable properties = actorProperties == null ? new Hashtable() : new Hashtable(actorProperties);
			properties[ParameterCode.PlayerName] = LocalPlayer.Name;
			op.Parameters[ParameterCode.RoomName] = roomName;
			op.Parameters[ParameterCode.PlayerProperties] = properties;
			return op;
		}

		private static Player MakePlayer(int id, Hashtable properties, bool isLocal)
		{
			string name = (string)properties[ParameterCode.PlayerName];
			properties.Remove(ParameterCode.PlayerName);
			return new Player(name, id, isLocal, properties);
		}

		private void OnPingAnswer(int sent)
		{
			double sample = clock.ElapsedMilliseconds - sent;
			rttVariance = (rttVariance * 3 + Math.Abs(sample - rtt)) / 4;
			rtt = (rtt * 7 + sample) / 8;
			RoundTripTime = (int)Math.Round(rtt);
			RoundTripTimeVariance = (int)Math.Round(rttVariance);
		}

		/// <summary>The client's side of its connection to the server.</summary>
		private abstract class Connection
		{
			public abstract void Send(OperationRequest op);
			public abstract void Close();
		}

		// In process: the server carries out each request at once; what it sends waits in the queue.
		private class LocalConnection : Connection
		{
			private readonly LoadBalancingServer server;
			private readonly Peer peer;

			private class Peer : ServerPeer
			{
				public LoadBalancingClient Client;
				public Connection Connection;

				public override void Send(object message)
				{
					Client.Post(Connection, Protocol.Copy(message));
				}
			}

			public LocalConnection(LoadBalancingClient client, LoadBalancingServer server)
			{
				this.server = server;
				peer = new Peer { Client = client, Connection = this };
			}

			public override void Send(OperationRequest op)
			{
				server.OnRequest(peer, (OperationRequest)Protocol.Copy(op));
			}

			public override void Close()
			{
				server.Disconnect(peer);
			}
		}

		// Over TCP to the server program: a thread reads what the server sends until the line ends.
		private class TcpConnection : Connection
		{
			private readonly TcpClient tcp = new TcpClient();
			private readonly NetworkStream stream;

			public TcpConnection(LoadBalancingClient client, string address)
			{
				int colon = address.LastIndexOf(':');
				tcp.Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
				stream = tcp.GetStream();
				Thread reader = new Thread(() => Read(client));
				reader.IsBackground = true;
				reader.Start();
			}

			private void Read(LoadBalancingClient client)
			{
				try
				{
					object message;
					while ((message = Protocol.Read(stream)) != null)
						client.Post(this, message);
				}
				catch (IOException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
				client.Post(this, null);
			}

			public override void Send(OperationRequest op)
			{
				// A line that broke is noticed by the reader, which ends the connection.
				try
				{
					Protocol.Write(stream, op);
				}
				catch (IOException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
			}

			public override void Close()
			{
				tcp.Close();
			}
		}
	}
}
