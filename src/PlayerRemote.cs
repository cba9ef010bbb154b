/*
 * Mirrors another player's soldier on this client. Handlers take event Hashtables and either apply
 * them to this object's components or forward them to AI objects registered in aictrl.hashGO or to
 * the local Player object. Awake caches the local player, gun, health components and AI model, and
 * SetProperties names the soldier and loads its aircraft model. SetPosition stores the reported
 * pose and health, and hides the whole object beyond 300 units from the local player by clearing
 * setShow. Many handlers act only when a name in the event equals localName, so a targeted event
 * takes effect only on the client of the addressed player.
 */
using UnityEngine;
using System.Collections;
using ExitGames.Client.Photon.LoadBalancing;

public class PlayerRemote : MonoBehaviour {
	

	public string Name = string.Empty;
	public bool PlayerIsLocal;	
	public Vector3 pos = Vector3.zero;
	public Quaternion rot = Quaternion.identity;
	public string PlayerNick = string.Empty;
	public string PlayerRating = string.Empty;
	public ExitGames.Client.Photon.LoadBalancing.Player player;
	
	/// <summary>
	/// The time of the last position update. Update and SetPosition use it to decide whether to
	/// snap or extrapolate.
	/// </summary>
	public float lastUpdateTime = -1;
	public string localName = string.Empty;

	public bool Dead;
	/// <summary>
	/// False while the actor is hidden for distance. Health, gun, AI and rocket updates are skipped
	/// until SetPosition sets it back.
	/// </summary>
	public bool setShow = true; 
	public MainManager mm;
	public float posX;
	public float posY;
	public Transform myTransform;
	
	public Transform loco;
	
	
	public Soilder_OnTrigger sot;


	public GameObject LocalPlayer;

	public MachineGun ma;

	public GunMan gm;
	
	public HealthManager hm;

	public Transform tGoName;
	public AIControlLocal aictrl;
	public Transform AISoldier;
	public float Health = 100f;


	/// <summary>
	/// The last position actually reported, while pos may be extrapolated beyond it.
	/// </summary>
	public Vector3 realPos;
	private float distanceToPlayer;
	/// <summary>
	/// Blocks a second start of the hide coroutine until the current one has finished.
	/// </summary>
	private bool boolHideACtor = true;
	public bool Fire;
	/// <summary>
	/// Launched rockets keyed by their hash name. Each entry is removed 10 s after launch.
	/// </summary>
	public Hashtable hashRocket = new Hashtable();
	private bool remote_ai_fire;
	private float remote_ai_shield;




	public int actor_settAircraftModel;
	public remote_manage_sett_am rmsa;
	/// <summary>
	/// Set once a property set containing P arrives, after which SetProperties ignores further
	/// calls.
	/// </summary>
	private bool begin;


	/// <summary>
	/// Needs an object tagged MainManager, one tagged Player carrying PlayerLocal, and one named
	/// AIControl. localName copies PlayerLocal.Name at this moment, so it holds the name only if
	/// Initialize has already run.
	/// </summary>
	void Awake () {
		myTransform = transform;
		if (mm == null) {
			mm = GameObject.FindWithTag ("MainManager").GetComponentInChildren <MainManager>();
		}
		this.LocalPlayer = GameObject.FindGameObjectWithTag ("Player");
		PlayerLocal player = (PlayerLocal)this.LocalPlayer.GetComponent("PlayerLocal");  
		localName = player.Name; 
		ma  = (MachineGun)base.gameObject.GetComponentInChildren(typeof(MachineGun));  
		gm  = (GunMan)base.gameObject.GetComponentInChildren(typeof(GunMan));
		hm  = (HealthManager)base.gameObject.GetComponentInChildren(typeof(HealthManager));
		gm.local = false;

		tGoName = (Transform)Object.Instantiate(hm.pdm.up.GameObjectEmpty, new Vector3(0f, 0f, 0f), Quaternion.identity);
		tGoName.parent=hm.pdm.Soldier.transform;
		tGoName.localPosition=new Vector3(0f,0f,0f);
		tGoName.tag="HashName";

		this.aictrl = (AIControlLocal)GameObject.Find ("AIControl").GetComponent("AIControlLocal");
		
		this.AISoldier = aictrl.tAIModel.transform;

		rmsa = (remote_manage_sett_am)gameObject.GetComponentInChildren (typeof(remote_manage_sett_am));  
	

		// Starts the staleness clock so that Update does not snap pos on the first frame.
		lastUpdateTime = Time.time;
	}
	




	void Start () {
	
	}

	/// <summary>
	/// If no update has arrived for more than a second, pos drops any extrapolation and returns to
	/// realPos. Resetting the clock limits this to once a second.
	/// </summary>
	void Update() {
		
		if (Time.time - lastUpdateTime > 1.0f) {
			pos = realPos;	
			lastUpdateTime = Time.time;	
		}
		
	}
	/// <summary>
	/// Until a set containing P has been seen, each call repeats the N block; later calls do
	/// nothing. The N block also reads R, AMX and P from the same set.
	/// </summary>
	internal void SetProperties(Hashtable properties) {
		if (!this.begin) {
			if (properties.ContainsKey ("P")) {
				this.begin = true;
			}
			loco = this.myTransform.parent;
			this.sot = loco.gameObject.GetComponent<Soilder_OnTrigger>();
			if (properties.ContainsKey("N")) {
				Name = (string)properties["N"];
				PlayerRating = (string)properties["R"];
				sot.actorName = (string)properties["N"];
				sot.playerName = "Player";
				tGoName.name = Name;
				actor_settAircraftModel = (int)properties["AMX"];
				rmsa.sett_AircraftModel = (int)properties["AMX"];
				// The aircraft model prefab is looked up by the AMX number in
				// mm.gp.prefab_am_model_ht.
				rmsa.modelx_model = (Transform) mm.gp.prefab_am_model_ht[actor_settAircraftModel];
				rmsa.Add_Actor_Am_Model();
				PlayerNick = (string)properties["P"];
				sot.playerName = (string)properties["P"];
				Hashtable hash = new Hashtable ();
				hash.Add("actorname",this.Name);
				// Passes the actor name under actorname to the parent object's SetActorName.
				loco.SendMessage ("SetActorName", hash);
				GUIText textPlayerClan = sot.Pdc.GetComponent <GUIText> ();
				textPlayerClan.text = PlayerNick;
				this.mm.Show_Info_ChangeStatusPlayer (1, PlayerNick);
			}
		}
	}




	/// <summary>
	/// Uses the same lookup as SetProperties but calls Update_Actor_Am_Model instead of
	/// Add_Actor_Am_Model. It does not check begin.
	/// </summary>
	internal void SetAMX_Update(Hashtable properties) {

		actor_settAircraftModel = (int)properties["AMX"];
		rmsa.sett_AircraftModel = (int)properties["AMX"];
		rmsa.modelx_model = (Transform) mm.gp.prefab_am_model_ht[actor_settAircraftModel];
		rmsa.Update_Actor_Am_Model();

	}




	
	
	/// <summary>
	/// Keys 43, 46, 48, 47 and 49 match PlayerLocal.MoveOp.
	/// </summary>
	internal void SetPosition(Hashtable evData) {
		Vector3 position = GetPosition((float[])evData[(byte)43]);
		Quaternion rotation = GetRotation((float[])evData[(byte)46]);
		Vector3 rotationG = GetRotationG((float[])evData[(byte)48]);
		float timePassedSinceLastUpdate = Time.time - lastUpdateTime;
		// Example: the last report came 0.1 s ago at x=10 and this one is at x=12, so pos becomes
		// 14, one interval ahead. After a gap over 0.2 s, pos is simply 12.
		if(timePassedSinceLastUpdate > 0.2f) {
			pos = position;
		}
		else {
			pos = position + (position - realPos);
		}
		rot = rotation;	
		realPos = position;
		lastUpdateTime = Time.time;
		Dead = (bool)evData[(byte)49];
		// Health and gun direction are applied only while the actor is shown. Missing components
		// are fetched again first.
		if (setShow) {
			if (this.hm == null) {
				hm  = (HealthManager)base.gameObject.GetComponentInChildren(typeof(HealthManager));
			}

			Hashtable hashHm = new Hashtable();
			Health = (float)evData[(byte)47];
			hashHm.Add("Health",Health);
			hm.HealthSimulate(hashHm);
			if (this.ma == null) {
				ma  = (MachineGun)base.gameObject.GetComponentInChildren(typeof(MachineGun));  
			}
			ma.SetRotationMachineGunActor (rotationG);
		}


		// Beyond 300 units, a shown and active actor is hidden once through the coroutine. Within
		// 300 units setShow turns back on, but the object is not reactivated here.
		distanceToPlayer  = Vector3.Distance(LocalPlayer.transform.position, myTransform.position);
		if (distanceToPlayer > 300) {
			if (this.setShow == true && this.boolHideACtor == true && this.gameObject.active==true) {
				this.boolHideACtor = false;
				StartCoroutine (TimeOutHideActorPlayer(0f));
			} 
		} else {
			setShow = true;
		}
	}



	/// <summary>
	/// Key 53 comes from PlayerLocal.Fire. The fire flag is forwarded only when
	/// player.playerTransform is set and this object is active.
	/// </summary>
	internal void SetFire(Hashtable evData) {
		Hashtable hashTableFire = new Hashtable();
		Fire = (bool)evData[(byte)53];
		hashTableFire.Add("Fire",Fire);
		if (player.playerTransform != null && this.gameObject.active==true) {
			gm.FireSimulate(hashTableFire);
		}
	}


	/// <summary>
	/// The AI is found by ainame in aictrl.hashGO, and unknown names are ignored. SetAIShlDS works
	/// the same way with shlvalue.
	/// </summary>
	internal void SetAIHitDS(Hashtable evData) {
		string s_name = (string) evData["ainame"] ;
		if (this.aictrl.hashGO.ContainsKey (s_name)) {
			Transform temTrans = (Transform)aictrl.hashGO [s_name];
			temTrans.gameObject.SendMessage ("LocoAIHitvalue", (float) evData ["hitvalue"], SendMessageOptions.DontRequireReceiver);
		}

	}


	internal void SetAIShlDS(Hashtable evData) {
		string s_name = (string) evData["ainame"] ;
		if (this.aictrl.hashGO.ContainsKey (s_name)) {
			Transform temTrans = (Transform)aictrl.hashGO [s_name];
			temTrans.gameObject.SendMessage ("LocoAIShlvalue", (float) evData ["shlvalue"], SendMessageOptions.DontRequireReceiver);
		}
	}


	public void SetDeadAi (Hashtable evData) {
		string s_name = (string) evData["ainame"] ;
		if (this.aictrl.hashGO.ContainsKey (s_name)) {
			Transform temTrans = (Transform)aictrl.hashGO [s_name];
			// Marks the data with remote true before forwarding it to the AI's LocoAIDead.
			evData.Add ("remote", true);
			temTrans.gameObject.SendMessage ("LocoAIDead", evData, SendMessageOptions.DontRequireReceiver);
		}
	}


#region SYNC_CPU
	/// <summary>
	/// Acts only when this client's player is cpuPlayer. Adds this remote player's parent transform
	/// as t_cpu_player before forwarding to the AI.
	/// </summary>
	public void SendRequestCPU_remote (Hashtable evData) {
		if (this.localName == (string) evData ["cpuPlayer"]) {
			string s_name = (string) evData ["ainame"];
			if (this.aictrl.hashGO.ContainsKey (s_name)) {
				Transform temTrans = (Transform)aictrl.hashGO [s_name];
				evData.Add ("t_cpu_player", this.loco);
				temTrans.gameObject.SendMessage ("GetRequestCPU", evData, SendMessageOptions.DontRequireReceiver);
			}
		}
	}



	/// <summary>
	/// Like the request handler, but the addressee is read from cpuPlayer_asp.
	/// </summary>
	public void SendAnswerCPU_remote (Hashtable evData) {
		if (this.localName == (string) evData ["cpuPlayer_asp"]) {
			string s_name = (string) evData ["ainame"];
			if (this.aictrl.hashGO.ContainsKey (s_name)) {
				Transform temTrans = (Transform)aictrl.hashGO [s_name];
				evData.Add ("t_cpu_player", this.loco);
				temTrans.gameObject.SendMessage ("GetAnswerCPU", evData, SendMessageOptions.DontRequireReceiver);
			}
		}



	}


	/// <summary>
	/// There is no addressee check here, so each client that holds the AI forwards the reset.
	/// </summary>
	public void SendResetCPU_remote (Hashtable evData) {
		string s_name = (string) evData ["ainame"];
		if (this.aictrl.hashGO.ContainsKey (s_name)) {
			Transform temTrans = (Transform)aictrl.hashGO [s_name];
			evData.Add ("t_cpu_player", this.loco);
			temTrans.gameObject.SendMessage ("GetResetCPU", evData, SendMessageOptions.DontRequireReceiver);
		}



	}



	/// <summary>
	/// Gated on cpuPlayer_asp like the answer handler.
	/// </summary>
	public void ProcessingCPU_Recovery (Hashtable evData) {
		
		if (this.localName == (string) evData ["cpuPlayer_asp"]) {
			string s_name = (string) evData ["ainame"];
			if (this.aictrl.hashGO.ContainsKey (s_name)) {
				Transform temTrans = (Transform)aictrl.hashGO [s_name];
				evData.Add ("t_cpu_player", this.loco);
				temTrans.gameObject.SendMessage ("ProcessingCPUFromRemote_Recovery", evData, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		
		
	}
#endregion
	

	/// <summary>
	/// The first event for an AI name registers it and sends SetHashAI with its setup. Later events
	/// move the registered AI and pass on its fire and shield state.
	/// </summary>
	internal void SetAImsActor(Hashtable evData) {
		string[] s_name = (string[]) evData [(byte)73] ;




		if (!this.aictrl.hashGO.ContainsKey (s_name [0])) {
			Transform temTrans;
			Vector3 position = GetPosition((float[])evData[(byte)74]);
			GameObject tempObject = GameObject.Find (s_name [0]) ;
			// Unity's Object bool conversion makes this true when no object of that name exists.
			// In that case a new AI is spawned at the reported position, or the event is dropped
			// if no AI model is cached.
			if (tempObject == false) {
				if (AISoldier == null)
					return;

				temTrans = (Transform)Object.Instantiate (AISoldier, position, Quaternion.identity);
			} else {
				GameObject tempName = GameObject.Find (s_name [0]) ;
				temTrans = tempName.transform;

			}
			this.aictrl.hashGO.Add (s_name [0], temTrans);
			temTrans.name = s_name [0];
			Hashtable hash = new Hashtable ();
			hash.Add ("actorName",  s_name [0]);
			hash.Add ("playerName",  "Bot AI");
			hash.Add ("needInit", false);
			hash.Add("bool_parentPlayer",false);
			// Both branches use this player's loco as the parent transform.
			if (Name == (string) evData [(byte)81]) {
				hash.Add ("t_parentPlayer",this.loco);
				hash.Add ("s_parentName",this.Name);
			} else {
				hash.Add ("t_parentPlayer",this.loco);
				hash.Add ("s_parentName", (string) evData [(byte)81]);
			}
			hash.Add ("typeMission", (int) evData [(byte)82]);
			hash.Add ("diff", (int) evData [(byte)83]);
			temTrans.gameObject.SendMessage ("SetHashAI", hash, SendMessageOptions.DontRequireReceiver);
		
		} else {
			Vector3 position = GetPosition((float[])evData[(byte)74]);
			Quaternion rotation = GetRotation((float[]) evData [(byte)75]);


			Transform temTrans = (Transform)aictrl.hashGO [s_name [0]];
			// A destroyed AI compares equal to null in Unity, so its stale entry is removed and
			// the update dropped.
			if (temTrans == null) {
				aictrl.hashGO.Remove (s_name [0]);
				return;
			}
			temTrans.position = position;
			temTrans.rotation = rotation;
			// Fire and shield state reach the AI only while this actor is shown and active.
			if (this.setShow == true && this.gameObject.active==true) {
				this.remote_ai_fire = (bool) evData [(byte)79];
				this.remote_ai_shield = (float) evData [(byte)80];
				Hashtable _hash_remote = new Hashtable ();
				_hash_remote.Add("fire",remote_ai_fire);
				_hash_remote.Add("shield",remote_ai_shield);
				temTrans.gameObject.SendMessage ("LocoAIRemote", _hash_remote, SendMessageOptions.DontRequireReceiver);
			}

		}
	}


	
	/// <summary>
	/// Acts only when this client's player is first in key 76. It sends SetTargetAI to the object
	/// named first in key 73, and SetTargetCPU does the same with SetLocalCPU.
	/// </summary>
	internal void SetTargetAI(Hashtable evData) {
		string[] s_name = (string[]) evData [(byte)73] ;
		string[] s_nameOFF = (string[]) evData [(byte)76] ;

		if (this.localName == s_nameOFF [0]) {
			GameObject tempName = GameObject.Find (s_name [0]) ;
			if (tempName != null) tempName.SendMessage ("SetTargetAI", true, SendMessageOptions.DontRequireReceiver);
		}
	}


	internal void SetTargetCPU(Hashtable evData) {
		string[] s_name = (string[]) evData [(byte)73] ;
		string[] s_nameOFF = (string[]) evData [(byte)76] ;

		if (this.localName == s_nameOFF [0]) {
			GameObject tempName = GameObject.Find (s_name [0]) ;
			if (tempName != null) tempName.SendMessage ("SetLocalCPU", true, SendMessageOptions.DontRequireReceiver);
		}
	}






	/// <summary>
	/// Acts only when this client's player is first in key 78, the killer, and passes the event to
	/// the Player object's ScorePlus.
	/// </summary>
	public void SetScorePlus (Hashtable evData) {
	
		string[] s_killerScore = (string[])evData [(byte)78];

		if (this.localName == s_killerScore [0]) {
			GameObject playerObject = GameObject.FindGameObjectWithTag ("Player");
			playerObject.SendMessage ("ScorePlus", evData, SendMessageOptions.DontRequireReceiver);
		}
	
	}



	/// <summary>
	/// Key 114 is added by PlayerLocal.SetDeadMe, and key 125 in SetBornActor by SetBornMe.
	/// </summary>
	public void SetDeadActor (Hashtable evData) {
		if (evData.Contains ((byte)114)) {
			this.hm.pdm.DeadActor ();
		}
	}



	public void SetBornActor (Hashtable evData) {
		if (evData.Contains ((byte)125)) {
			this.hm.pdm.BornActor ();
		}
	}

	
	
	
	/// <summary>
	/// Stores T as this remote copy's rating, but only on the client whose player equals
	/// playerLocal.
	/// </summary>
	internal void SetRating(Hashtable evData)
	{
		
		if (this.localName == (string) evData["playerLocal"]) {

			string s_killerRating = (string)evData["T"];
			PlayerRating = s_killerRating;
		}


		
	}



	
	
	
	
	/// <summary>
	/// Forwarded to the local player's Plus_MoneyScore only on the attacker's client.
	/// </summary>
	public void SetPlus_money_score_playerremote (Hashtable evData) {
		if (this.localName == (string) evData ["AtackerName"]) {
			this.LocalPlayer.SendMessage ("Plus_MoneyScore", evData, SendMessageOptions.DontRequireReceiver);
		}
		
		
	}
	
	






	/// <summary>
	/// On the second player's client, attaches this remote's loco as the first player's transform.
	/// SetMissionDuelStartSet mirrors this for the first player.
	/// </summary>
	public void SetMissionDuelCheckSet (Hashtable evData) {
		
		if (this.localName == (string) evData ["playerSecond"]) {
			evData.Add ("playerFirstTransform", this.loco );
			this.LocalPlayer.SendMessage ("FromRemoteMissionDuelCheckSet", evData, SendMessageOptions.DontRequireReceiver);
		}
		
		
	}
	
	
	
	public void SetMissionDuelStartSet (Hashtable evData) {
		
		if (this.localName == (string) evData ["playerFirst"]) {
			evData.Add ("playerSecondTransform", this.loco );	
			this.LocalPlayer.SendMessage ("FromRemoteMissionDuelStartSet", evData, SendMessageOptions.DontRequireReceiver);
		}
		
		
	}



	/// <summary>
	/// The end and deselect messages reach the local player only on the client named in toPlayer.
	/// </summary>
	public void SetMissionDuelEndClear (Hashtable evData) {
		if (this.localName == (string) evData ["toPlayer"]) {
			this.LocalPlayer.SendMessage ("DeselectMissionDuelClear_net_end", evData, SendMessageOptions.DontRequireReceiver);
		}
	}



	public void SetMissionTargetDuelEndDeselect (Hashtable evData) {
		if (this.localName == (string) evData ["toPlayer"]) {
			this.LocalPlayer.SendMessage ("MissionTargetDuelEndDeselect", evData, SendMessageOptions.DontRequireReceiver);
		}
	}




	/// <summary>
	/// Runs only on the copy of the player who launched, and only while it is shown. The Rocket
	/// child is renamed to the hash name so that SetRoketTarget can find it in hashRocket.
	/// </summary>
	public void SetRoket (Hashtable evData) {
		
		if (this.Name == (string) evData ["playerStart"] && this.setShow == true ) {

			string s_roket_hash_name = (string) evData ["roketHashName"];
			GameObject rocketLauncher = this.gm.RocketControlLoco;
			Transform rocketTransform = rocketLauncher.transform.FindChild ("Rocket");
			rocketTransform.name = s_roket_hash_name;
			rocketLauncher.SetActiveRecursively (true);
			// The launched rocket leaves the launcher; GunMan builds the next one.
			this.gm.RocketControlLoco = null;
			hashRocket.Add (s_roket_hash_name, rocketTransform);
			// Later target events for this rocket are accepted for 10 s.
			StartCoroutine(this.RemoveHashRocket (10f, s_roket_hash_name));
		}
		
		
	}




	public IEnumerator RemoveHashRocket(float timeout , string rocketHashName) {
		yield return new WaitForSeconds(timeout);
		this.hashRocket.Remove (rocketHashName);
	}
	
	
	

	/// <summary>
	/// Unknown or expired rocket names are ignored, and the event goes to the rocket's own
	/// SetRoketTarget.
	/// </summary>
	public void SetRoketTarget (Hashtable evData) {

		if (this.Name == (string) evData ["playerStart"] && this.setShow == true ) {

			string s_roket_hash_name = (string) evData ["roketHashName"] ;
			if (!this.hashRocket.ContainsKey (s_roket_hash_name)) {
				return ;
			}
			Transform temTrans = (Transform) this.hashRocket [s_roket_hash_name];
			temTrans.gameObject.SendMessage ("SetRoketTarget", evData, SendMessageOptions.DontRequireReceiver);


		}


	}


	
	
	/// <summary>
	/// These helpers are the inverses of PlayerLocal's. They need at least three or four entries
	/// and read no further.
	/// </summary>
	public static Vector3 GetPosition(float[] values) {
		return new Vector3(values[0], values[1], values[2]);
	}
	
	public static Quaternion GetRotation(float[] values) {
		return new Quaternion(values[0], values[1], values[2], values[3]);
	}
	public static Vector3 GetRotationG(float[] values) {
		return new Vector3(values[0], values[1], values[2]);
	}


	/// <summary>
	/// Turns off the drone, target marker, health bar and dead object, and tells the parent to
	/// clear its target flag. It then clears setShow and re-arms boolHideACtor before deactivating
	/// the whole hierarchy, so a later hide can run again.
	/// </summary>
	IEnumerator TimeOutHideActorPlayer(float waittime) {
	
		yield return new WaitForSeconds(waittime);
		hm.pdm.Soldier_drone.active = false;
		hm.pdm.guiTtargetForPlayer.gameObject.active = false;
		hm.pdm.guiTHealthbarActor.gameObject.active = false;
		myTransform.parent.SendMessage("SetTargetFromPlayer",false, SendMessageOptions.DontRequireReceiver);
		hm.pdm.dead = false;
		hm.pdm.deadGO.active = false;
		this.setShow = false;
		this.boolHideACtor = true;
		myTransform.gameObject.SetActiveRecursively(false);

	}


}
