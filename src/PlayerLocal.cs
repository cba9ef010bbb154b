/*
 * Publishes the local player's state to the room through Game.OpRaiseEvent. Initialize must run
 * first: it binds the Game client, passes the actor ID and name to this soldier's damage control,
 * and caches the damage and machine-gun components. Once the client is Joined, Update sends the
 * position, rotation, gun direction, life and dead flag unreliably, at most once every 0.1
 * seconds. The other methods wrap game events in Hashtables and raise them reliably under distinct
 * event codes, using the same keys that PlayerRemote's handlers read.
 */
using UnityEngine;
using System.Collections;
using ExitGames.Client.Photon.LoadBalancing;

public class PlayerLocal : MonoBehaviour {

	private Game GameInstance;
	private Transform myTransform;
	private Transform SoilderDamage;
	public string Name = string.Empty;
	/// <summary>
	/// The earliest Time.time at which Move may send again. Initialize sets it to zero, and each
	/// MoveOp call pushes it 0.1 s ahead.
	/// </summary>
	private float nextMoveTime;
	public static bool isSendReliable;
	/// <summary>
	/// The last fire state that was sent, kept so that Fire raises an event only when the state
	/// changes.
	/// </summary>
	private bool oldFire;
	private Player_DamageControl pdm;
	public MachineGun mg;
	public Transform tGoName;
	public AIControlLocal aictrl;
	private Hashtable ht_hit;





	void Start () {
	
		myTransform = transform ;
		aictrl = (AIControlLocal)GameObject.FindGameObjectWithTag ("AIControl").GetComponent("AIControlLocal");
		// Reads pdm, so Initialize must have run before this Start.
		pdm.mm.pmc.guiTWarn.enabled = false;

	}


	public void Update () {
		if (GameInstance != null && GameInstance.State == ClientState.Joined)  {
			Move();
		}
	}


	/// <summary>
	/// Holds the actor name under N, and the stored user name, rating and aircraft model under P, R
	/// and AMX. PlayerRemote.SetProperties reads these keys back.
	/// </summary>
	internal Hashtable GetProperties() {
	
		Hashtable ht_player = new Hashtable();
		ht_player.Add("N", Name);
		ht_player.Add("P", PlayerPrefs.GetString("userName"));
		ht_player.Add("R", PlayerPrefs.GetString("userRating"));
		ht_player.Add("AMX", PlayerPrefs.GetInt("settAircraftModel"));
		return ht_player;
	
	}

	
	/// <summary>
	/// Sends only the current aircraft model setting under AMX with code 132.
	/// PlayerRemote.SetAMX_Update applies it.
	/// </summary>
	public void GetAMX_Update(bool _bool) {
	
		Hashtable ht_AMX = new Hashtable();
		ht_AMX.Add("AMX", PlayerPrefs.GetInt("settAircraftModel"));
		GameInstance.OpRaiseEvent(132, ht_AMX, true, 0);
	
	}
	




	public void Initialize(Game engine) {
		nextMoveTime = 0f;
		GameInstance = engine;
		Name =  this.GameInstance.LocalPlayer.Name;
		// The DamageControl child receives the local actor ID and name under actornr and actorname
		// through SetActorNr.
		SoilderDamage = transform.FindChild("Health/DamageControl");
		Hashtable h_dm = new Hashtable();
		h_dm.Add("actornr",this.GameInstance.LocalPlayer.ID);
		h_dm.Add("actorname",Name);
		SoilderDamage.SendMessage("SetActorNr", h_dm );
		pdm = (Player_DamageControl)base.gameObject.GetComponentInChildren(typeof(Player_DamageControl));  
		mg = (MachineGun)base.gameObject.GetComponentInChildren(typeof(MachineGun));
		// Creates an empty object at the soldier's origin, named after the player and tagged
		// HashName.
		tGoName  = (Transform)Object.Instantiate(pdm.up.GameObjectEmpty, new Vector3(0f, 0f, 0f), Quaternion.identity);
		tGoName.parent=pdm.Soldier.transform;
		tGoName.localPosition=new Vector3(0f,0f,0f);
		tGoName.name=this.Name;
		tGoName.tag="HashName";

	}
	

	private void Move() {
		if (Time.time > nextMoveTime) {
			MoveOp(101, false);
		}
	}
	
	/// <summary>
	/// Example: a call at Time.time 5.00 sets nextMoveTime to 5.10, so Move skips frames until the
	/// time passes 5.10.
	/// </summary>
	public void MoveOp(byte operationCode, bool reliable) {
		float[] position = GetPosition(myTransform.position);
		float[] rotation = GetRotation(myTransform.rotation);
		Hashtable hashTableMove = new Hashtable();
		hashTableMove.Add((byte)43, position);
		hashTableMove.Add((byte)46, rotation);
		// GetRotationG fills three of the four slots, and PlayerRemote reads only those three.
		hashTableMove.Add((byte)48, GetRotationG(mg.direction));
		hashTableMove.Add((byte)47, pdm.life);
		hashTableMove.Add((byte)49, pdm.dead);
		GameInstance.OpRaiseEvent(operationCode, hashTableMove, reliable, 0);
		nextMoveTime = Time.time  + 0.1f;
		
	}
	

	/// <summary>
	/// Passes the hit label and value under integer keys 0 and 1 straight to the damage control,
	/// without raising a network event.
	/// </summary>
	public void DownShieldHitSoldier(string Hit , float Hitvalue ) {
		this.ht_hit = new Hashtable ();
		this.ht_hit.Add (0 , Hit);
		this.ht_hit.Add (1, Hitvalue);
		this.pdm.HitSoldier (this.ht_hit);
	}




	public void DownLifeHitSoldier(string Hit) {

	}


	/// <summary>
	/// Reads the trigger flag from key 2. Example: the inputs true, true, false raise code 103
	/// twice, once for each change.
	/// </summary>
	public void Fire(Hashtable fireData) {
		bool bfire = false;
		Hashtable hashTableFire = new Hashtable();
		bfire = (bool)fireData [2];
		hashTableFire.Add((byte)53, bfire);
		if (bfire != oldFire) {
			this.oldFire = bfire;
			GameInstance.OpRaiseEvent(103, hashTableFire, true, 0);		
		}
	}




	/// <summary>
	/// These AI relays forward the caller's Hashtable unchanged, with codes 115, 117 and 116.
	/// </summary>
	public void AIDownShield (Hashtable _hd_ai_ds) {
		this.GameInstance.OpRaiseEvent (115,  _hd_ai_ds , true, 0);
	}


	public void SetShieldAi (Hashtable _hd_ai_ds) {
		this.GameInstance.OpRaiseEvent (117,  _hd_ai_ds , true, 0);
	}




	public void SetDeadAi(Hashtable _hd_ai_ds) {
		this.GameInstance.OpRaiseEvent (116 ,  _hd_ai_ds , true, 0);
	}

#region SYNC_CPU
	public void SendRequestCPU (Hashtable _hash) {
		this.GameInstance.OpRaiseEvent (

			128, _hash, true, 0);

	}



	public void SendAnswerCPU (Hashtable _hash) {
		this.GameInstance.OpRaiseEvent (

			129, _hash, true, 0);

	}



	public void SendResetCPU (Hashtable _hash) {
		this.GameInstance.OpRaiseEvent (

			131, _hash, true, 0);

	}



	public void SendRecoveryCPU (Hashtable _hash) {
		this.GameInstance.OpRaiseEvent(

			130, _hash, true, 0);


	}
#endregion


	public void Ai (Hashtable evData) {
	


	}


#region SYNC_AMS
	/// <summary>
	/// After relaying with code 126, the first name in key 73 is registered in aictrl.hashGO if it
	/// is new, using the scene object of that name.
	/// </summary>
	public void SetAImsBot (Hashtable evData) {
		this.GameInstance.OpRaiseEvent (126, evData, true, 0);
		string[] s_name = (string[]) evData [(byte)73] ;
		if (!this.aictrl.hashGO.ContainsKey (s_name [0])) {
			Transform temTrans;
			GameObject tempObject  = GameObject.Find (s_name [0]);
			temTrans = tempObject.transform;
			this.aictrl.hashGO.Add (s_name [0], temTrans);
			temTrans.name = s_name [0];
		}
	}

#endregion 



	public void Target (Hashtable evData) {
		this.GameInstance.OpRaiseEvent (111, evData, true, 0);
	}



	public void TargetCPU (Hashtable evData) {
		this.GameInstance.OpRaiseEvent (112, evData, true, 0);
	}


	public void SetScorePlusLO (Hashtable evData) {
		this.GameInstance.OpRaiseEvent (113, evData, true,0);
	}


	/// <summary>
	/// The key equals the event code, and PlayerRemote.SetDeadActor checks for that key. SetBornMe
	/// does the same with 125.
	/// </summary>
	public void SetDeadMe(string actorName) {
		Hashtable _evData = new Hashtable ();
		_evData.Add ( (byte)114, actorName);
		this.GameInstance.OpRaiseEvent (114, _evData, true,0);
	}

	public void SetBornMe(string actorName) {
		Hashtable _evData = new Hashtable ();
		_evData.Add ( (byte)125, actorName);
		this.GameInstance.OpRaiseEvent (125, _evData, true,0);
	}

	/// <summary>
	/// PlayerRemote.SetRating applies T only on the client whose local name equals playerLocal.
	/// </summary>
	private void SetRating(string rating)
	{
		Hashtable _evData = new Hashtable();
		_evData.Add("T", rating);
		_evData.Add("playerLocal", this.Name);
		this.GameInstance.OpRaiseEvent(118, _evData, true, 0);
	}



	public void SetPlus_money_score_playerlocal (Hashtable evData) {
		float[] position = GetPosition(this.myTransform.position);
		evData.Add ("position", position );
		this.GameInstance.OpRaiseEvent (124, evData, true, 0);
	}



	
	
	
	/// <summary>
	/// These duel methods tag the event with this player's name as first or second player. The
	/// receiving side forwards it only on the client of the other participant.
	/// </summary>
	private void MissionDuelCheckSet (Hashtable evData) {
	
		evData.Add ("playerFirst", this.Name);
		this.GameInstance.OpRaiseEvent (119, evData, true, 0);
	}


	
	
	private void MissionDuelStartSet (Hashtable evData) {
		
		evData.Add ("playerSecond", this.Name);
		this.GameInstance.OpRaiseEvent (120, evData, true, 0);
	}
	
	


	private void DeselectMissionDuelClear_net_start_local (Hashtable evData) {
		this.GameInstance.OpRaiseEvent (121, evData, true, 0);
	}


	private void MissionTargetDuelStartDeselect_local (Hashtable evData) {
		this.GameInstance.OpRaiseEvent (127, evData, true, 0);
	}
	
	

	
	/// <summary>
	/// The remote copy whose Name equals playerStart launches and tracks the rocket.
	/// </summary>
	private void SetRoket (Hashtable evData) {
	
		evData.Add ("playerStart", this.Name);
		this.GameInstance.OpRaiseEvent (122, evData, true, 0);
	}
	

	
	
	private void SetRoketTarget (Hashtable evData) {
		
		evData.Add ("playerStart", this.Name);
		this.GameInstance.OpRaiseEvent (123, evData, true, 0);
	}
	

	/// <summary>
	/// These helpers flatten Unity structs into float arrays for the event payload. PlayerRemote
	/// has the matching inverse helpers.
	/// </summary>
	public static float[] GetPosition(Vector3 position) {
		float[] result = new float[3];
		result[0] = position.x;
		result[1] = position.y;
		result[2] = position.z;
		return result;
	}
	
	public static float[] GetRotation(Quaternion rotation) {
		float[] result = new float[4];
		result[0] = rotation.x;
		result[1] = rotation.y;
		result[2] = rotation.z;
		result[3] = rotation.w;
		return result;
	}
	public static float[] GetRotationG(Vector3 rotation) {
		float[] result = new float[4];
		result[0] = rotation.x;
		result[1] = rotation.y;
		result[2] = rotation.z;
		return result;
	}
}
