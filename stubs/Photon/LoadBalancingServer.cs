// Stand-in for the Photon Cloud (master server, lobby and game servers) as one server. In-process,
// every LoadBalancingClient of the process with no server address connects to
// LoadBalancingServer.Instance, so a test can drive a second player with a plain client; a test may
// put a fresh server in Instance. The server program (stubs/PhotonServer) serves clients of other
// processes with the same class. Each client is a ServerPeer; what reaches it is a copy.
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ExitGames.Client.Photon.LoadBalancing
{
	/// <summary>The server's side of one client's connection.</summary>
	public abstract class ServerPeer
	{
		/// <summary>Sends an OperationResponse or an EventData to the client.</summary>
		public abstract void Send(object message);
	}

	public class LoadBalancingServer
	{
		public static LoadBalancingServer Instance = new LoadBalancingServer();

		private class Actor
		{
			public int ID;
			public Hashtable Properties;
			public ServerPeer Client;
		}

		private class GameRoom
		{
			public string Name;
			public int MaxPlayers;
			public int LastActorNr;
			public List<Actor> Actors = new List<Actor>();
		}

		private readonly Dictionary<string, GameRoom> rooms = new Dictionary<string, GameRoom>();
		private readonly List<ServerPeer> lobby = new List<ServerPeer>();

		/// <summary>Carries out one operation of a client (clients may call from several threads).</summary>
		public void OnRequest(ServerPeer client, OperationRequest op)
		{
			lock (this)
			{
				switch (op.OperationCode)
				{
				case OperationCode.JoinLobby:
					lobby.Add(client);
					Answer(client, op, 0);
					SendRoomList(client);
					break;
				case OperationCode.CreateGame:
					CreateRoom(client, op);
					break;
				case OperationCode.JoinGame:
					JoinRoom(client, op);
					break;
				case OperationCode.Leave:
					LeaveRoom(client, op);
					break;
				case OperationCode.RaiseEvent:
					RaiseEvent(client, (byte)op.Parameters[ParameterCode.Code], op.Parameters[ParameterCode.Data]);
					break;
				case OperationCode.Ping:
					OperationResponse pong = Answer(op, 0);
					pong.Parameters[ParameterCode.ClientTime] = op.Parameters[ParameterCode.ClientTime];
					client.Send(pong);
					break;
				}
			}
		}

		/// <summary>The client's connection ended: it leaves the lobby or its room.</summary>
		public void Disconnect(ServerPeer client)
		{
			lock (this)
			{
				lobby.Remove(client);
				RemoveActor(client);
			}
		}

		private void CreateRoom(ServerPeer client, OperationRequest op)
		{
			string name = (string)op.Parameters[ParameterCode.RoomName];
			if (rooms.ContainsKey(name))
			{
				Answer(client, op, 1);
				return;
			}
			GameRoom room = new GameRoom();
			room.Name = name;
			room.MaxPlayers = (int)op.Parameters[ParameterCode.MaxPlayers];
			rooms.Add(name, room);
			AddActor(room, client, op);
		}

		private void JoinRoom(ServerPeer client, OperationRequest op)
		{
			GameRoom room;
			if (!rooms.TryGetValue((string)op.Parameters[ParameterCode.RoomName], out room) || (room.MaxPlayers > 0 && room.Actors.Count >= room.MaxPlayers))
			{
				Answer(client, op, 1);
				return;
			}
			AddActor(room, client, op);
		}

		private void LeaveRoom(ServerPeer client, OperationRequest op)
		{
			RemoveActor(client);
			lobby.Add(client);
			Answer(client, op, 0);
			SendRoomList(client);
		}

		private void RaiseEvent(ServerPeer client, byte code, object content)
		{
			GameRoom room = RoomOf(client);
			if (room == null)
				return;
			int sender = room.Actors.Find(a => a.Client == client).ID;
			EventData ev = new EventData();
			ev.Code = code;
			ev.Parameters[ParameterCode.ActorNr] = sender;
			ev.Parameters[ParameterCode.Data] = content;
			foreach (Actor actor in room.Actors)
			{
				if (actor.Client != client)
					actor.Client.Send(ev);
			}
		}

		private void AddActor(GameRoom room, ServerPeer client, OperationRequest op)
		{
			lobby.Remove(client);
			Actor joining = new Actor();
			joining.ID = ++room.LastActorNr;
			joining.Client = client;
			// The client puts its name in its properties (ParameterCode.PlayerName).
			joining.Properties = (Hashtable)op.Parameters[ParameterCode.PlayerProperties];
			room.Actors.Add(joining);

			Hashtable actors = new Hashtable();
			EventData ev = new EventData();
			ev.Code = EventCode.Join;
			ev.Parameters[ParameterCode.ActorNr] = joining.ID;
			ev.Parameters[ParameterCode.PlayerProperties] = joining.Properties;
			foreach (Actor actor in room.Actors)
			{
				actors[actor.ID] = actor.Properties;
				if (actor != joining)
					actor.Client.Send(ev);
			}
			OperationResponse joined = Answer(op, 0);
			joined.Parameters[ParameterCode.RoomName] = room.Name;
			joined.Parameters[ParameterCode.MaxPlayers] = room.MaxPlayers;
			joined.Parameters[ParameterCode.ActorNr] = joining.ID;
			joined.Parameters[ParameterCode.ActorList] = actors;
			client.Send(joined);
			SendRoomListToLobby();
		}

		private void RemoveActor(ServerPeer client)
		{
			GameRoom room = RoomOf(client);
			if (room == null)
				return;
			Actor leaving = room.Actors.Find(a => a.Client == client);
			room.Actors.Remove(leaving);
			EventData ev = new EventData();
			ev.Code = EventCode.Leave;
			ev.Parameters[ParameterCode.ActorNr] = leaving.ID;
			foreach (Actor actor in room.Actors)
				actor.Client.Send(ev);
			if (room.Actors.Count == 0)
				rooms.Remove(room.Name);
			SendRoomListToLobby();
		}

		private GameRoom RoomOf(ServerPeer client)
		{
			foreach (GameRoom room in rooms.Values)
			{
				if (room.Actors.Exists(a => a.Client == client))
					return room;
			}
			return null;
		}

		private void SendRoomListToLobby()
		{
			foreach (ServerPeer client in lobby)
				SendRoomList(client);
		}

		// The room list: room name to { max players, player count }.
		private void SendRoomList(ServerPeer client)
		{
			Hashtable list = new Hashtable();
			foreach (GameRoom room in rooms.Values)
				list[room.Name] = new int[] { room.MaxPlayers, room.Actors.Count };
			EventData ev = new EventData();
			ev.Code = EventCode.GameList;
			ev.Parameters[ParameterCode.GameList] = list;
			client.Send(ev);
		}

		private static OperationResponse Answer(OperationRequest op, short returnCode)
		{
			OperationResponse response = new OperationResponse();
			response.OperationCode = op.OperationCode;
			response.ReturnCode = returnCode;
			return response;
		}

		private static void Answer(ServerPeer client, OperationRequest op, short returnCode)
		{
			client.Send(Answer(op, returnCode));
		}
	}
}
