// Stand-in for the Photon Cloud (master server, lobby and game servers) as one in-process server.
// Every LoadBalancingClient of the process connects to LoadBalancingServer.Instance, so a test can
// drive a second player with a plain client; a test may put a fresh server in Instance.
// Data sent is copied as Photon's serialization would, so no two clients share a table.
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ExitGames.Client.Photon.LoadBalancing
{
	public class LoadBalancingServer
	{
		public static LoadBalancingServer Instance = new LoadBalancingServer();

		private class Actor
		{
			public int ID;
			public string Name;
			public Hashtable Properties;
			public LoadBalancingClient Client;
		}

		private class GameRoom
		{
			public string Name;
			public int MaxPlayers;
			public int LastActorNr;
			public List<Actor> Actors = new List<Actor>();
		}

		private readonly Dictionary<string, GameRoom> rooms = new Dictionary<string, GameRoom>();
		private readonly List<LoadBalancingClient> lobby = new List<LoadBalancingClient>();

		internal void Connect(LoadBalancingClient client)
		{
			lobby.Add(client);
			client.Post(client.OnJoinedLobby);
			SendRoomList(client);
		}

		internal void Disconnect(LoadBalancingClient client)
		{
			lobby.Remove(client);
			RemoveActor(client);
		}

		internal void CreateRoom(LoadBalancingClient client, string name, int maxPlayers, Hashtable properties)
		{
			if (rooms.ContainsKey(name))
			{
				client.Post(client.OnJoinFailed);
				return;
			}
			GameRoom room = new GameRoom();
			room.Name = name;
			room.MaxPlayers = maxPlayers;
			rooms.Add(name, room);
			AddActor(room, client, properties);
		}

		internal void JoinRoom(LoadBalancingClient client, string name, Hashtable properties)
		{
			GameRoom room;
			if (!rooms.TryGetValue(name, out room) || (room.MaxPlayers > 0 && room.Actors.Count >= room.MaxPlayers))
			{
				client.Post(client.OnJoinFailed);
				return;
			}
			AddActor(room, client, properties);
		}

		internal void LeaveRoom(LoadBalancingClient client)
		{
			RemoveActor(client);
			lobby.Add(client);
			client.Post(client.OnLeftRoom);
			SendRoomList(client);
		}

		internal void RaiseEvent(LoadBalancingClient client, byte code, object content)
		{
			GameRoom room = RoomOf(client);
			if (room == null)
				return;
			int sender = room.Actors.Find(a => a.Client == client).ID;
			foreach (Actor actor in room.Actors)
			{
				if (actor.Client == client)
					continue;
				EventData ev = new EventData();
				ev.Code = code;
				ev.Parameters[ParameterCode.ActorNr] = sender;
				ev.Parameters[ParameterCode.Data] = Copy(content);
				Deliver(actor.Client, ev);
			}
		}

		private void AddActor(GameRoom room, LoadBalancingClient client, Hashtable properties)
		{
			lobby.Remove(client);
			Actor joining = new Actor();
			joining.ID = ++room.LastActorNr;
			joining.Client = client;
			joining.Name = client.LocalPlayer.Name;
			joining.Properties = (Hashtable)Copy(properties ?? new Hashtable());
			room.Actors.Add(joining);

			Dictionary<int, Hashtable> actors = new Dictionary<int, Hashtable>();
			foreach (Actor actor in room.Actors)
			{
				actors[actor.ID] = PropertiesOf(actor);
				if (actor != joining)
				{
					EventData ev = new EventData();
					ev.Code = EventCode.Join;
					ev.Parameters[ParameterCode.ActorNr] = joining.ID;
					ev.Parameters[ParameterCode.PlayerProperties] = PropertiesOf(joining);
					Deliver(actor.Client, ev);
				}
			}
			client.Post(() => client.OnJoinedRoom(room.Name, room.MaxPlayers, joining.ID, actors));
			SendRoomListToLobby();
		}

		private void RemoveActor(LoadBalancingClient client)
		{
			GameRoom room = RoomOf(client);
			if (room == null)
				return;
			Actor leaving = room.Actors.Find(a => a.Client == client);
			room.Actors.Remove(leaving);
			foreach (Actor actor in room.Actors)
			{
				EventData ev = new EventData();
				ev.Code = EventCode.Leave;
				ev.Parameters[ParameterCode.ActorNr] = leaving.ID;
				Deliver(actor.Client, ev);
			}
			if (room.Actors.Count == 0)
				rooms.Remove(room.Name);
			SendRoomListToLobby();
		}

		private GameRoom RoomOf(LoadBalancingClient client)
		{
			foreach (GameRoom room in rooms.Values)
			{
				if (room.Actors.Exists(a => a.Client == client))
					return room;
			}
			return null;
		}

		private static Hashtable PropertiesOf(Actor actor)
		{
			Hashtable properties = (Hashtable)Copy(actor.Properties);
			properties[ParameterCode.PlayerName] = actor.Name;
			return properties;
		}

		private void SendRoomListToLobby()
		{
			foreach (LoadBalancingClient client in lobby)
				SendRoomList(client);
		}

		private void SendRoomList(LoadBalancingClient client)
		{
			Dictionary<string, RoomInfo> list = new Dictionary<string, RoomInfo>();
			foreach (GameRoom room in rooms.Values)
			{
				RoomInfo info = new RoomInfo();
				info.Name = room.Name;
				info.MaxPlayers = room.MaxPlayers;
				info.PlayerCount = room.Actors.Count;
				list.Add(room.Name, info);
			}
			EventData ev = new EventData();
			ev.Code = EventCode.GameList;
			ev.Parameters[ParameterCode.GameList] = list;
			Deliver(client, ev);
		}

		private static void Deliver(LoadBalancingClient client, EventData ev)
		{
			client.Post(() => client.OnEvent(ev));
		}

		private static object Copy(object value)
		{
			Hashtable table = value as Hashtable;
			if (table != null)
			{
				Hashtable copy = new Hashtable();
				foreach (DictionaryEntry entry in table)
					copy[entry.Key] = Copy(entry.Value);
				return copy;
			}
			Array array = value as Array;
			if (array != null)
				return array.Clone();
			return value;
		}
	}
}
