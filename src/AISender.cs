/*
 * Links one bot to the network and to ownership between players. Online, the client that owns the
 * bot (local_cpu) sends its name, pose, fire flag, life and mission data every 0.2 seconds through
 * SetAImsBot on the player object. Private handlers, called by SendMessage, apply remote fire,
 * damage, life and death, or pass ownership between clients. When the bot is removed, its name
 * leaves the spawner's hashGO and the parent object is destroyed. If this client owns the bot
 * online, SetDeadAi is reported first.
 */
using UnityEngine;
using System.Collections;

public class AISender : MonoBehaviour 
{
	public AIMainClass aimc;
	public Mark_FreePlace mfp;
	public Mark_AI_FreePlace maifp;
	public Soilder_OnTrigger sot;
	
	public GameObject parent;
	public GameObject player;
	
	public remote_manage_sett_am rmsa;

	public Transform soilder;
	
	/// <summary>
	/// When true, this client moves the bot (AIMainClass checks this) and sends its state.
	/// </summary>
	public bool local_cpu;
	/// <summary>
	/// Set when the parent player disappears or a local-destroy death arrives; it takes effect only
	/// while maifp.cfp.freeplace_players is true.
	/// </summary>
	public bool local_destroy;
	
	public string parent_player;
	public string cpu_player;
	
	// send ai models
	private string[] AIModelName;
	private float[] AIModelPos;
	private float[] AIModelRot;
	
	public int type_mission;
	
	public bool bool_parent_player;
	public Transform t_parent_player;
	
	public Transform t_cpu_player;
	public bool bool_check_parent_player;
	
	public bool fire_machinegun_bool;
	
	private Transform parentTransform;
	
	float timeAIcheck = 0.2f;
	
	#region photon evInfo SEND AIMS
	private Hashtable evInfo;
	#endregion
	public int ai_level_difficult;
	
	public int actor_settAircraftModel;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		
		parentTransform = parent.transform;
		
		local_destroy = false;
	}
	
	void FixedUpdate()
	{
		if(aimc.mm.online)
		{
			if(local_cpu)
			{
				RunCheckBoolAISend();
			}
			else
			{
				// A client that does not own the bot and has no CPU player adopts the parent
				// player, and takes ownership if bool_parent_player is set.
				if(t_cpu_player == null)
				{
					t_cpu_player = t_parent_player;
					cpu_player = parent_player;
					
					if(bool_parent_player)
					{
						local_cpu = true;
					}
				}
			}
		}
		// The detached tDet object is shown only if the soldier model was visible. Online peers
		// get localdestroy true, so they remove the bot as well.
		if(local_destroy && maifp.cfp.freeplace_players)
		{
			if(soilder.gameObject.active)
			{
				aimc.ai_dc.tDet.parent = null;
				aimc.ai_dc.tDet.gameObject.SetActiveRecursively(true);
			}
			
			aimc.mm.aictrl.hashGO.Remove(parent.name);
			if(aimc.mm.online)
			{
				Hashtable localdeath = new Hashtable();
				localdeath.Add("ainame", parent.name);
				localdeath.Add("shlvalue", 0);
				localdeath.Add("atackername", string.Empty);
				localdeath.Add("localdestroy", true); // физическое уничтожение моделей
				player.SendMessage("SetDeadAi",localdeath, SendMessageOptions.DontRequireReceiver);
			}
			Destroy(parent);
		}
		
		if(bool_check_parent_player)
		{
			// A destroyed parent transform compares equal to null in Unity, so losing the parent
			// player schedules local destruction.
			if(t_parent_player == null)
			{
				local_destroy = true;	
			}
		}
	}
	
	
	/// <summary>
	/// Counts down by the physics step; with a 0.02 step it sends on every tenth call. The reset to
	/// exactly 0.2 drops any overshoot.
	/// </summary>
	private void RunCheckBoolAISend()
	{
		if(timeAIcheck > 0)
		{
			timeAIcheck = timeAIcheck - Time.deltaTime;
		}
		
		if(timeAIcheck <= 0)
		{
			UpdateObj(true);
			timeAIcheck = 0.2f;
		}
	}
	
	/// <summary>
	/// Takes ownership whatever the argument is.
	/// </summary>
	private void SetLocalCPU(bool _b)
	{
		local_cpu = true;
	}
	
	private void LocoAIRemote(Hashtable evData)
	{
		if(soilder.gameObject.active)
		{
			// evData must hold a bool under "fire", or the cast throws.
			bool remoteFire = (bool)evData["fire"];
			aimc.AIRemoteFireMachineGun(remoteFire);
		}
	}
	
	/// <summary>
	/// _hitvalue is added, so damage arrives negative: life 100 with -120 gives -20, and the bot
	/// dies. A non-owner applies the hit only while the model is visible and clears things locally
	/// without reporting. The owner reports SetDeadAi when online, with localdestroy false.
	/// </summary>
	private void LocoAIHitvalue(float _hitvalue)
	{
		if(!local_cpu)
		{
			if(soilder.gameObject.active)
			{
				aimc.ai_dc.life = aimc.ai_dc.life + _hitvalue;
			}
			
			if(aimc.ai_dc.life <= 0)
			{
				// If this bot is the target of mission type 1, its death sets mission1_act to 4.
				if(aimc.mm.sm.typeMission == 1 && aimc.mm.sm.mission1_target_transform.name == parent.name)
				{
					aimc.mm.sm.mission1_act = 4;
				}
				
				aimc.ai_dc.life = 0;	
				aimc.ai_dc.dead = true;
				
				aimc.target = null;
	            aimc.updateTarget = true;
				aimc.moveSpeed = 0;
				aimc.fire = false; 
				aimc.aimg.startFire(false);
				
				aimc.ai_dc.guiTHealthbarActor.gameObject.active = false;
				aimc.ai_dc.guiTtargetForPlayer.gameObject.active = false;
				aimc.ai_dc.My_gui.SetActiveRecursively(false);
				sot.Mark_Radar.SetActiveRecursively(false);
				
				aimc.ai_dc.SoldierBody.SetActiveRecursively(false);
				aimc.ai_dc.GOType.SetActiveRecursively(false);
				aimc.ai_dc.GOWeapons.SetActiveRecursively(false);
				
				if(soilder.gameObject.active)
				{
					aimc.ai_dc.tDet.parent = null;
					aimc.ai_dc.tDet.gameObject.SetActiveRecursively(true);
				}
				sot.up.mm.aictrl.hashGO.Remove(parent.name);
				Destroy(parent);	
			}
		}
		else
		{
			aimc.ai_dc.life = aimc.ai_dc.life + _hitvalue;
			
			if(aimc.ai_dc.life <= 0)
			{
				if(aimc.mm.sm.typeMission == 1 && aimc.mm.sm.mission1_target_transform.name == parent.name)
				{
					aimc.mm.sm.mission1_act = 4;
				}
				
				if(aimc.mm.online && local_cpu)
				{
					Hashtable localdeath = new Hashtable();
					localdeath.Add("ainame", parent.name);
					localdeath.Add("shlvalue", 0);
					localdeath.Add("atackername", string.Empty);
					localdeath.Add("localdestroy", false);
					player.SendMessage("SetDeadAi",localdeath, SendMessageOptions.DontRequireReceiver);
					if(soilder.gameObject.active)
					{
						aimc.ai_dc.tDet.parent = null;
						aimc.ai_dc.tDet.gameObject.SetActiveRecursively(true);
					}
				}
				
				sot.up.mm.aictrl.hashGO.Remove(parent.name);
				Destroy(parent);	
			}
		}
	}
	
	/// <summary>
	/// Overwrites life with an absolute value; a non-owner applies it only while the model is
	/// visible.
	/// </summary>
	private void LocoAIShlvalue(float _shlvalue)
	{
		if(!local_cpu)
		{
			if(soilder.gameObject.active)
			{
				aimc.ai_dc.life = _shlvalue;
			}
		}
		else
		{
			aimc.ai_dc.life = _shlvalue;
		}
	}
	
	private void LocoAIDead(Hashtable _evdata)
	{
		// A local-destroy death is put off until FixedUpdate's free-place check; other deaths
		// remove the bot at once.
		if((bool)_evdata["localdestroy"])
		{
			local_destroy = true;
		}
		else
		{
			if(aimc.mm.sm.typeMission == 1 && aimc.mm.sm.mission1_target_transform.name == parent.name)
			{
				aimc.mm.sm.mission1_act = 4;
			}
			
			if(aimc.mm.online && local_cpu)
			{
				Hashtable localdeath = new Hashtable();
				localdeath.Add("ainame", parent.name);
				localdeath.Add("shlvalue", 0);
				localdeath.Add("atackername", string.Empty);
				localdeath.Add("localdestroy", false);
				player.SendMessage("SetDeadAi",localdeath, SendMessageOptions.DontRequireReceiver);
				if(soilder.gameObject.active)
				{
					aimc.ai_dc.tDet.parent = null;
					aimc.ai_dc.tDet.gameObject.SetActiveRecursively(true);
				}
			}
			
			aimc.mm.aictrl.hashGO.Remove(parent.name);
			Destroy(parent);	
		}
	}
	
	/// <summary>
	/// Ownership handoff: the current owner records the requesting CPU player, gives up control,
	/// and answers with SendAnswerCPU, echoing the parent player and the bot name.
	/// </summary>
	private void GetRequestCPU(Hashtable _evdata)
	{
		if(local_cpu)
		{
			t_cpu_player = (Transform)_evdata["t_cpu_player"];
			cpu_player = (string)_evdata["cpuPlayer_asp"];
			local_cpu = false;
			
			Hashtable hashAns = new Hashtable();
			hashAns.Add("parentPlayer", (string)_evdata["parentPlayer"]);
			hashAns.Add("cpuPlayer_asp", cpu_player);
			hashAns.Add("ainame", (string)_evdata["ainame"]);
			
			player.SendMessage("SendAnswerCPU",hashAns, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// The requester becomes the owner, with its own player as the CPU transform.
	/// </summary>
	private void GetAnswerCPU(Hashtable _evdata)
	{
		if(!local_cpu)
		{
			t_cpu_player = player.transform;
			cpu_player = (string)_evdata["cpuPlayer_asp"];
			local_cpu = true;
		}
	}
	
	/// <summary>
	/// Gives up ownership whether or not this client held it.
	/// </summary>
	private void GetResetCPU(Hashtable _evdata)
	{
			t_cpu_player = (Transform)_evdata["t_cpu_player"];
			cpu_player = (string)_evdata["cpuPlayer_asp"];
			local_cpu = false;
	}
	
	private void ProcessingCPUFromRemote_Recovery(Hashtable _evdata)
	{
		if(!local_cpu)
		{
			t_cpu_player = player.transform;
			cpu_player = (string)_evdata["cpuPlayer_asp"];
			local_cpu = true;
		}
	}
	
	/// <summary>
	/// Receivers read the values by these byte keys: 73 is the name array, 74 and 75 the position
	/// and rotation floats, and 79 to 83 the fire flag, life, parent player, mission type and
	/// difficulty.
	/// </summary>
	public void UpdateObj(bool b)
	{
			AIModelName = GetAIName();
			AIModelPos = GetPosition(parentTransform.position);
			AIModelRot = GetRotation(parentTransform.rotation);
			
			evInfo = new Hashtable();
			evInfo.Add((byte)73, AIModelName);
			
			evInfo.Add((byte)74, AIModelPos);
			evInfo.Add((byte)75, AIModelRot);
			
			evInfo.Add((byte)79, fire_machinegun_bool);
			evInfo.Add((byte)80, aimc.ai_dc.life);
			
			evInfo.Add((byte)81, parent_player);
			evInfo.Add((byte)82, type_mission);
			evInfo.Add((byte)83, ai_level_difficult);
			player.SendMessage("SetAImsBot",evInfo, SendMessageOptions.DontRequireReceiver);

	}
 
	public string[] GetAIName()
	{
		//Fill model data in string array
		string[] AIName = new string[1];
		AIName[0] = parentTransform.name;
		return AIName;
	}
 
	/// <summary>
	/// Turns the vector into x, y, z so it can be sent as a plain float array.
	/// </summary>
	public static float[] GetPosition(Vector3 position)
	{
		//Fill Float values into an array from vector
		float[] p = new float[3];
		p[0] = position.x;
		p[1] = position.y;
		p[2] = position.z;
		return p;
	}
 
	/// <summary>
	/// Sends all four quaternion components (x, y, z, w), so the receiver can rebuild the rotation
	/// without Euler conversion.
	/// </summary>
	public static float[] GetRotation(Quaternion rotation)
	{
		//Fill Float values into an array from Quaternion
		float[] r = new float[4];
		r[0] = rotation.x;
		r[1] = rotation.y;
		r[2] = rotation.z;
		r[3] = rotation.w;
		return r;
	}
}
