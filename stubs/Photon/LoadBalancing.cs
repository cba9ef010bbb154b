// Stand-in for the Photon LoadBalancing client (namespace ExitGames.Client.Photon.LoadBalancing):
// client states, players, rooms and the client that talks to the in-process server
// (LoadBalancingServer.Instance, shared by every client of the process). Answers and events are
// queued by the server and handed over when the client's Service() runs, as with Photon.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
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

	public static class ParameterCode
	{
		public const byte GameList = 222;
		public const byte Data = 245;
		public const byte PlayerProperties = 249;
		public const byte ActorNr = 254;
		/// <summary>Key of the player's name inside the PlayerProperties table of a Join event.</summary>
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
		/// <summary>The lobby's room list, by room name; renewed by each GameList event.</summary>
		public Dictionary<string, RoomInfo> RoomInfoList = new Dictionary<string, RoomInfo>();
		/// <summary>Smoothed round trip of a ping answered by the server, in ms.</summary>
		public int RoundTripTime;
		public int RoundTripTimeVariance;

		private LoadBalancingServer server;
		private readonly Queue<Action> incoming = new Queue<Action>();
		private readonly Stopwatch clock = Stopwatch.StartNew();
		private long nextPing;
		private double rtt;
		private double rttVariance;

		public LoadBalancingClient()
		{
			State = ClientState.Uninitialized;
		}

		/// <summary>Connects to the in-process server; the next Service() enters the lobby.</summary>
		public bool ConnectToMaster()
		{
			if (State != ClientState.Uninitialized && State != ClientState.Disconnected)
				return false;
			server = LoadBalancingServer.Instance;
			State = ClientState.ConnectingToMasterserver;
			nextPing = 0;
			server.Connect(this);
			return true;
		}

		public void Disconnect()
		{
			if (server != null)
				server.Disconnect(this);
			server = null;
			incoming.Clear();
			// CurrentRoom is kept: the game clears it itself after a drop (MainManager.CheckJoinStatus).
			State = ClientState.Disconnected;
		}

		/// <summary>Creates and joins a room (from the lobby); fails back to the lobby if the name is taken.</summary>
		public bool OpCreateRoom(string roomName, int maxPlayers, Hashtable actorProperties)
		{
			if (State != ClientState.JoinedLobby)
				return false;
			State = ClientState.Joining;
			server.CreateRoom(this, roomName, maxPlayers, actorProperties);
			return true;
		}

		/// <summary>Joins an existing room (from the lobby); fails back to the lobby if it is missing or full.</summary>
		public bool OpJoinRoom(string roomName, Hashtable actorProperties)
		{
			if (State != ClientState.JoinedLobby)
				return false;
			State = ClientState.Joining;
			server.JoinRoom(this, roomName, actorProperties);
			return true;
		}

		/// <summary>Leaves the room; the next Service() is back in the lobby.</summary>
		public bool OpLeaveRoom()
		{
			if (State != ClientState.Joined)
				return false;
			State = ClientState.Leaving;
			server.LeaveRoom(this);
			return true;
		}

		/// <summary>Sends an event to the other players of the room (not back to the sender).</summary>
		public bool OpRaiseEvent(byte eventCode, object customEventContent, bool sendReliable, RaiseEventOptions raiseEventOptions)
		{
			if (State != ClientState.Joined)
				return false;
			server.RaiseEvent(this, eventCode, customEventContent);
			return true;
		}

		/// <summary>Hands over what the server sent since the last call, and pings once a second.</summary>
		public void Service()
		{
			if (server != null && clock.ElapsedMilliseconds >= nextPing)
			{
				long sent = clock.ElapsedMilliseconds;
				nextPing = sent + 1000;
				// The in-process server answers at once; the answer is read by the next Service().
				Post(() => OnPingAnswer(sent));
			}
			int count = incoming.Count;
			for (int i = 0; i < count && incoming.Count > 0; i++)
				incoming.Dequeue()();
		}

		/// <summary>Called for each event. The base keeps the room's players and the lobby's room list.</summary>
		public virtual void OnEvent(EventData photonEvent)
		{
			switch (photonEvent.Code)
			{
			case EventCode.GameList:
				RoomInfoList = (Dictionary<string, RoomInfo>)photonEvent[ParameterCode.GameList];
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

		internal void Post(Action action)
		{
			incoming.Enqueue(action);
		}

		internal void OnJoinedLobby()
		{
			State = ClientState.JoinedLobby;
		}

		internal void OnJoinFailed()
		{
			State = ClientState.JoinedLobby;
		}

		internal void OnJoinedRoom(string name, int maxPlayers, int actorNr, Dictionary<int, Hashtable> actors)
		{
			Room room = new Room();
			room.Name = name;
			room.MaxPlayers = maxPlayers;
			LocalPlayer.ID = actorNr;
			foreach (KeyValuePair<int, Hashtable> actor in actors)
			{
				if (actor.Key == actorNr)
				{
					LocalPlayer.CustomProperties = MakePlayer(actorNr, actor.Value, true).CustomProperties;
					room.Players[actorNr] = LocalPlayer;
				}
				else
				{
					room.Players[actor.Key] = MakePlayer(actor.Key, actor.Value, false);
				}
			}
			CurrentRoom = room;
			State = ClientState.Joined;
		}

		internal void OnLeftRoom()
		{
			CurrentRoom = null;
			State = ClientState.JoinedLobby;
		}

		private static Player MakePlayer(int id, Hashtable properties, bool isLocal)
		{
			string name = (string)properties[ParameterCode.PlayerName];
			properties.Remove(ParameterCode.PlayerName);
			return new Player(name, id, isLocal, properties);
		}

		private void OnPingAnswer(long sent)
		{
			double sample = clock.ElapsedMilliseconds - sent;
			rttVariance = (rttVariance * 3 + Math.Abs(sample - rtt)) / 4;
			rtt = (rtt * 7 + sample) / 8;
			RoundTripTime = (int)Math.Round(rtt);
			RoundTripTimeVariance = (int)Math.Round(rttVariance);
		}
	}
}
