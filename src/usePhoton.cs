using UnityEngine;
using System.Collections;
using ExitGames.Client.Photon.LoadBalancing;

/// <summary>
/// Online play: owns the Photon client (GameInstance), connects when the battle is online, puts
/// PlayerLocal on the local aircraft when a room is joined and keeps one remote aircraft per other
/// player of the room.
/// </summary>
public class usePhoton : MonoBehaviour {

	public Game GameInstance;
	public MainManager mm;
	public string userHashPrivate;
	public string namePlayer;
	public GameObject Soldier;
	public Transform Player;
	public Transform AiModelForCPU;
	public Transform GameObjectEmpty;
	public Transform PlayerRemoteModel;

	private PlayerLocal playerLocal;




	void Awake () {
		if (mm == null) {
			mm = GameObject.FindWithTag ("MainManager").GetComponentInChildren <MainManager>();
		}
		userHashPrivate = PlayerPrefs.GetString ("userHashPrivate");
		namePlayer = userHashPrivate;
		GameInstance = new Game (this);
	}


	void Start () {
		if (mm.online) {
			StartGame ();
		}
	}


	void Update () {
		GameInstance.Service ();
		UpdatePositions ();
	}


	void OnDestroy () {
		GameInstance.Disconnect ();
	}


	public void StartGame () {
		GameInstance.LocalPlayer.Name = namePlayer;
		// The game server the backend handed out (StartMenu.SetServerIPFromWWW_1).
		GameInstance.MasterServerAddress = PlayerPrefs.GetString ("ipServerPort1");
		GameInstance.ConnectToMaster ();
	}


	public void ExtOnDisable () {
		RemoveRemotePlayers ();
		GameInstance.Disconnect ();
	}


	// Also called after the connection dropped (MainManager then clears CurrentRoom): the remote
	// aircraft go in any state, the room is left only while joined.
	public void ToLobby_hard () {
		RemoveRemotePlayers ();
		if (GameInstance.State == ClientState.Joined) {
			GameInstance.OpLeaveRoom ();
		}
	}


	public void JoinRoom (string room) {
		AddPlayerLocal ();
		GameInstance.OpJoinRoom (room, playerLocal.GetProperties ());
	}


	public void CreateGame (string name, int maxPlayers) {
		AddPlayerLocal ();
		GameInstance.OpCreateRoom (name, maxPlayers, playerLocal.GetProperties ());
	}


	// A hit on a remote aircraft goes to its owner, whose PlayerLocal takes it (Game.OnPlayerEvent).
	public void DownShield (int actorNr, float damage) {
		Hashtable evData = new Hashtable ();
		evData.Add ("actornr", actorNr);
		evData.Add ("hitvalue", damage);
		GameInstance.OpRaiseEvent (Game.EvHit, evData, true, 0);
	}


	// The rooms window reads the lobby list as "name;;;maxplayers;playercount" records.
	public void UpdateGameList () {
		Hashtable gameList = new Hashtable ();
		foreach (RoomInfo room in GameInstance.RoomInfoList.Values) {
			gameList.Add (room.Name, room.Name + ";;;" + room.MaxPlayers + ";" + room.PlayerCount);
		}
		mm.SetGameList (gameList);
	}


	private void AddPlayerLocal () {
		if (playerLocal == null) {
			playerLocal = Player.gameObject.AddComponent <PlayerLocal>();
			playerLocal.Initialize (GameInstance);
		}
	}


	private void UpdatePositions () {
		if (GameInstance.State != ClientState.Joined || GameInstance.CurrentRoom == null) {
			return;
		}
		foreach (ExitGames.Client.Photon.LoadBalancing.Player player in GameInstance.CurrentRoom.Players.Values) {
			if (player.IsLocal) {
				continue;
			}
			if (player.playerTransform == null) {
				AddRemotePlayer (player);
			}
			PlayerRemote remote = (PlayerRemote)player.playerRemote;
			// PlayerRemote hides itself beyond 300 m and sets setShow again once its position is near.
			if (remote.setShow && !remote.gameObject.active) {
				remote.gameObject.SetActiveRecursively (true);
			}
			if (!remote.Dead) {
				// A new remote waits at the origin for its first position and is put there at once:
				// flown in from the origin it would sweep through whatever lies on the way.
				if (player.playerTransform.position == Vector3.zero) {
					remote.pos = remote.realPos;
					player.playerTransform.position = remote.realPos;
				}
				player.playerTransform.position = Vector3.Lerp (player.playerTransform.position, remote.pos, Time.deltaTime * 5f);
				player.playerTransform.rotation = Quaternion.Slerp (player.playerTransform.rotation, remote.rot, Time.deltaTime * 5f);
			}
		}
	}


	public void AddRemotePlayer (ExitGames.Client.Photon.LoadBalancing.Player player) {
		Transform loco = (Transform)Object.Instantiate (PlayerRemoteModel, Vector3.zero, Quaternion.identity);
		PlayerRemote remote = loco.GetComponentInChildren <PlayerRemote>();
		remote.player = player;
		player.playerRemote = remote;
		player.playerTransform = loco;
		Hashtable actor = new Hashtable ();
		actor.Add ("actornr", player.ID);
		actor.Add ("actorname", player.Name);
		loco.SendMessage ("SetActorNr", actor);
		remote.SetProperties (player.CustomProperties);
	}


	public void PlayerLeft (ExitGames.Client.Photon.LoadBalancing.Player player) {
		if (player.playerRemote != null) {
			mm.Show_Info_ChangeStatusPlayer (2, ((PlayerRemote)player.playerRemote).PlayerNick);
		}
		RemoveRemotePlayer (player);
	}


	private void RemoveRemotePlayers () {
		if (GameInstance.CurrentRoom == null) {
			return;
		}
		foreach (ExitGames.Client.Photon.LoadBalancing.Player player in GameInstance.CurrentRoom.Players.Values) {
			RemoveRemotePlayer (player);
		}
	}


	private void RemoveRemotePlayer (ExitGames.Client.Photon.LoadBalancing.Player player) {
		if (player.playerTransform != null) {
			Destroy (player.playerTransform.gameObject);
		}
		player.playerTransform = null;
		player.playerRemote = null;
	}
}
