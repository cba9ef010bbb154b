/*
 * Keeps one soldier's shield value, death and respawn, and for a non-local instance draws an
 * overhead health bar, name and target marker. Awake resolves the shared managers by tag, and
 * Start seeds life from mm.att_shield_capacity_value and, when local, arms the spawn search.
 * FixedUpdate then starts SetNewCycle, which places the soldier on a random face of the room
 * bounds until mplfp.mark_freeplace reports a clear spot, and NewCycleLife revives it. Hits from
 * HitSoldier or HitSoldierCollision lower life through AddjustCurrentHealth; reaching zero runs
 * StartDeadME, which aborts missions, resets stored upgrades and returns to the menu. Flags such
 * as local, dead, dead_proc and enabled_search_place are shared by these coroutines and gate each
 * step.
 */
using UnityEngine;
using System.Collections;

public class Player_DamageControl : MonoBehaviour
{
    
    [HideInInspector]
    public Game_Parameters gp;

    [HideInInspector]
	public MainManager mm;
    [HideInInspector]
    public usePhoton up;

    [HideInInspector]
	public _PlayerMainClass pmc;
    public Soilder_OnTrigger sot;
    /// <summary>
    /// When true, this instance takes damage, regenerates and respawns; when false, it only
    /// maintains the overhead bar, name and target marker in Update.
    /// </summary>
    public bool local = true;
   	/// <summary>
   	/// Clamped to mm.att_shield_capacity_value at the top by AddjustCurrentHealth, but the lethal
   	/// hit can leave it below zero; non-local instances receive it through SetHealthActor.
   	/// </summary>
   	public float life;

    public GameObject Soldier_drone;
	public GameObject Soldier_drone_modelX;
	public GameObject ScreenGUI;
	public GameObject AiScreenGUI;
	public GUISkin Skin;

    public GameObject Soldier;
    public Transform Soldier_loco_move;

	public bool empty_place=true;
	public int ActorNr;
	public string ActorName;
	public bool DisplayKillYou;
	/// <summary>
	/// Name of the first lethal attacker, copied in HitSoldier and read by StartDeadME for the duel
	/// check and the kill reward; collision deaths set it empty.
	/// </summary>
	string AtackerName;
	
	public GUITexture guiTHealthbarActor;
	public GUITexture guiTtargetForPlayer;
	public GUIText guiTNameActor;
	public Transform target;

	public GUITexture guiTHealthbar2;
	float healthbar2Width;
	float healthbar2Height;
	Vector2 healthbar2Center;
	/// <summary>
	/// Bar width for 100 shield units, Screen.width/2.83, so the bar scales linearly with capacity.
	/// </summary>
	float healthbarWidthDefault;
	public GUITexture guiTHealthbar2empty;
	float healthbar2emptyWidth;
	float healthbar2emptyHeight;
	Vector2 healthbar2emptyCenter;
	/// <summary>
	/// shieldTimer counts down in EmissionShield, and shieldDown is the value it restarts from
	/// after each repair tick.
	/// </summary>
	public float shieldDown;
	public float shieldTimer;
	
	
	public bool online;

	public GameObject locoDetonator;
	
	public bool dead;
	public GameObject deadGO;

	public Transform tDetModel;
	public Transform tDet;
    public Transform tMoneyModel;
    public Transform tMoney;

	public bool enabled_search_place;
	public bool enabled_script_camera;
    /// <summary>
    /// Blocks StartDeadME while true; it is set during spawn search and cleared only when
    /// SetNewCycle succeeds.
    /// </summary>
    public bool dead_proc;
	public GameObject mark_radar;
	public GameObject Go_Mark_Pl_FreePlace;
	public Mark_Pl_FreePlace mplfp;

    /// <summary>
    /// Lets NewCycleLife treat the first online spawn differently from later ones.
    /// </summary>
    public bool firststart;
    public bool firstadjacc;

    /// <summary>
    /// Sizes of the two info images drawn in OnGUI, set in Start.
    /// </summary>
    float adj_acc_width;
    float adj_acc_height;
    float adj_mis_width;
    float adj_mis_height;

    public float timeout;
    /// <summary>
    /// While true, FixedUpdate starts another SetNewCycle attempt; SetNewCycle clears it before
    /// yielding, so one attempt runs at a time.
    /// </summary>
    public bool bool_set_spawn_pos;
    public bool bool_ingarage;
    public bool bool_ingarage_continuegame;

    /// <summary>
    /// Visibility switches read by OnGUI and toggled only by InfoWindow_AdjAcc.
    /// </summary>
    bool bool_adj;
    bool bool_adjacc;
    bool bool_adjmis;
    
    void Awake()
    {
        dead_proc = false;
        firststart = true;
        firstadjacc = true;

        // Each lookup runs only if the field is still unassigned; FindWithTag returns null when no
        // object has the tag, and the chained call then throws.
        if (gp == null) { gp = GameObject.FindWithTag("Parameters").GetComponentInChildren<Game_Parameters>(); }
        if (mm == null) { mm = GameObject.FindWithTag("MainManager").GetComponentInChildren<MainManager>(); }
        if (up == null) { up = GameObject.FindWithTag("UsePhoton").GetComponentInChildren<usePhoton>(); }
        // pmc comes from mm, so mm must be resolved first.
        if (pmc == null) { pmc = mm.pmc; }

        if (local) { mm.Set_Blackout(false); }
    }

	void Start () 
	{
		// The regen timing is copied per instance, so each one counts down on its own.
		shieldDown=gp.shieldDown;
		shieldTimer=gp.shieldTimer;
		
		online=mm.online;
        if (Soldier == null) { Soldier = GameObject.FindGameObjectWithTag("Player"); }

        // A local soldier moves itself; a non-local one moves through its parent, which is where
        // the detonator and CharacterController are looked up.
        if (local) { Soldier_loco_move = Soldier.transform; }
        else { Soldier_loco_move = Soldier.transform.parent; }

        life = mm.att_shield_capacity_value;

        dead = false;
        deadGO.active = false;

        // The Transform-to-bool cast is false when FindChild finds nothing, so a detonator is
        // attached only if none is present; NewCycleLife and BornActor repeat this check.
        if (!(bool)Soldier_loco_move.FindChild("Loco_Detonator-Tiny 2(Clone)"))
        {
            tDet = (Transform)Instantiate(tDetModel, new Vector3(0, 0, 0), Quaternion.identity);
            tDet.parent = Soldier_loco_move;
            tDet.localPosition = new Vector3(0, 0, 0);
        }

        if (local)
        {
            // The local player begins in spawn-search mode: dead_proc blocks deaths until a spot
            // is found, and bool_set_spawn_pos lets the next FixedUpdate start searching.
            Soldier_drone.active = true;
            dead_proc = true;
            enabled_search_place = true;
            empty_place = false;
            bool_set_spawn_pos = true;
            timeout = 0.1f;
            bool_ingarage = false;
            bool_ingarage_continuegame = true;
        }
        else
        {
            guiTNameActor.enabled = true;
        }

        // Example: on a 720-pixel-high screen each image is 180 high and 810 wide.
        adj_acc_height = Screen.height / 4.0f;
        adj_acc_width = adj_acc_height * 4.5f;

        adj_mis_height = Screen.height / 4.0f;
        adj_mis_width = adj_mis_height * 4.5f;
    }

	/// <summary>
	/// The empty bar overlays the right end of the full bar with a width in proportion to missing
	/// shield. Example at 1280x720, capacity 100, life 60: default width 452.3, full bar 452.3x12
	/// starting at x 413.9, empty width 180.9 starting at 413.9+452.3-180.9=685.3; both sit
	/// Screen.height/12=60 pixels above the bottom row.
	/// </summary>
	public void SetGuiHealthbarActualSize()
	{
		if(local)
		{
			healthbarWidthDefault=(Screen.width/2.83f);
			healthbar2Width = healthbarWidthDefault*mm.att_shield_capacity_value/100;
			healthbar2Height = Screen.height/60f;
			healthbar2Center = new Vector2(Screen.width/2,(Screen.height-healthbar2Height/2));
			guiTHealthbar2.pixelInset = new Rect (healthbar2Center.x-healthbar2Width/2,healthbar2Center.y-healthbar2Height/2-(Screen.height/12f),healthbar2Width,healthbar2Height);
			healthbar2emptyWidth = Screen.height/480f;
				healthbar2emptyWidth = healthbarWidthDefault*(mm.att_shield_capacity_value-life)/100;
				healthbar2emptyHeight = Screen.height/60f;
				healthbar2emptyCenter = new Vector2((guiTHealthbar2.pixelInset.x+healthbar2Width)-healthbar2emptyWidth,Screen.height-healthbar2emptyHeight/2);
				guiTHealthbar2empty.pixelInset = new Rect (healthbar2emptyCenter.x,healthbar2emptyCenter.y-healthbar2emptyHeight/2-(Screen.height/12f),healthbar2emptyWidth,healthbar2emptyHeight);
			
		}
	}
	/// <summary>
	/// A non-local instance projects its target into viewport space each frame to place its
	/// overlays; the local one drives only shield regeneration.
	/// </summary>
	void Update () 
	{
		if(!local)
		{
			if(dead)
			{
				// The active checks hide the elements once instead of setting them every frame.
				if(guiTHealthbarActor.gameObject.active)
				{
					guiTHealthbarActor.gameObject.active=false;
					guiTNameActor.enabled=false;
				}
				if(guiTtargetForPlayer.gameObject.active)
				{
					guiTtargetForPlayer.gameObject.active=false;
					guiTNameActor.enabled=false;
				}
			}
			else
			{
				// The bar is half the shield value in pixels; life 80 gives a 40-pixel bar.
				guiTHealthbarActor.pixelInset = new Rect (-22, 25, life/2.0f, 1);
				
				Vector3 posT = Camera.main.WorldToViewportPoint(target.position);
				
				guiTtargetForPlayer.pixelInset = new Rect (-28, -40, 60, 60);
				Vector3 posT2 = Camera.main.WorldToViewportPoint(target.position);
	
				// A viewport z of zero or less means the target is behind the camera, so the
				// overlays are hidden rather than drawn at a wrong screen position.
				if(posT.z>0) 
				{
                    guiTHealthbarActor.transform.position = posT;
                    guiTNameActor.transform.position = posT;
					if(!guiTHealthbarActor.gameObject.active)
					{
						guiTHealthbarActor.gameObject.active=true;
						guiTNameActor.enabled=true;
					}
					// The target marker is shown only when sot.TargetForPlayer is set as well.
					if (sot.TargetForPlayer)
					{
						
						if(posT2.z>0) 
                        { 
                            guiTtargetForPlayer.transform.position = posT2;
							if(!guiTtargetForPlayer.gameObject.active)
							{
								guiTtargetForPlayer.gameObject.active=true;
							}
                        }
						else
						{
							guiTtargetForPlayer.gameObject.active=false;
						}
					}
					else  
					{
                        if (guiTtargetForPlayer.gameObject.active)
						{
							guiTtargetForPlayer.gameObject.active=false;
						}
					}
				} 
				else 
				{
					if(guiTHealthbarActor.gameObject.active)
					{
						guiTHealthbarActor.gameObject.active=false;
						guiTNameActor.enabled=false;
					}
					if(guiTtargetForPlayer.gameObject.active)
					{
						guiTtargetForPlayer.gameObject.active=false;
					}
				}
			}
		}
		else
		{
			// Regeneration runs only below capacity, so shieldTimer stays where it stopped once
			// the shield is full.
			if(life<mm.att_shield_capacity_value)
			{
            	EmissionShield();	
			}
		}
	}

	/// <summary>
	/// DisplayCountDown starts on every physics step while DisplayKillYou is true; the first one to
	/// finish after 7 s clears it.
	/// </summary>
	void FixedUpdate () 
	{
		if(local)
		{
			if (DisplayKillYou)
			{
				StartCoroutine(DisplayCountDown(7));
			}
			

			if(enabled_search_place)
			{
				if (bool_set_spawn_pos)
				{
					StartCoroutine(SetNewCycle(0.6f));
				}
			}
		}
	}
    /// <summary>
    /// Places the soldier, waits, then checks mplfp.mark_freeplace; on success it revives the
    /// player, otherwise it sets bool_set_spawn_pos again so FixedUpdate tries another spot.
    /// </summary>
    IEnumerator SetNewCycle(float waittime)
    {

        bool_set_spawn_pos = false;
        // The int overload of Random.Range excludes the upper bound, so side is 0 to 4: 0 and 1
        // pin x to the min or max wall, 2 pins z to the min wall, and 3 and the default case pin z
        // to the max wall.
        int side = Random.Range(0, 5);

        Vector3 spawnPosition = new Vector3(0, 0, 0);
        switch (side)
        {

            case 0:
                spawnPosition = new Vector3(mm.value_coord_room_x_min, Random.Range(mm.value_coord_room_y_min, mm.value_coord_room_y_max), Random.Range(mm.value_coord_room_z_min, mm.value_coord_room_z_max));
                break;

            case 1:
                spawnPosition = new Vector3(mm.value_coord_room_x_max, Random.Range(mm.value_coord_room_y_min, mm.value_coord_room_y_max), Random.Range(mm.value_coord_room_z_min, mm.value_coord_room_z_max));
                break;

            case 2:
                spawnPosition = new Vector3(Random.Range(mm.value_coord_room_x_min, mm.value_coord_room_x_max), Random.Range(mm.value_coord_room_y_min, mm.value_coord_room_y_max), mm.value_coord_room_z_min);
                break;

            case 3:
                spawnPosition = new Vector3(Random.Range(mm.value_coord_room_x_min, mm.value_coord_room_x_max), Random.Range(mm.value_coord_room_y_min, mm.value_coord_room_y_max), mm.value_coord_room_z_max);
                break;

            default:
                spawnPosition = new Vector3(Random.Range(mm.value_coord_room_x_min, mm.value_coord_room_x_max), Random.Range(mm.value_coord_room_y_min, mm.value_coord_room_y_max), mm.value_coord_room_z_max);
                break;

        }

        Soldier.transform.position = spawnPosition;

        yield return new WaitForSeconds(waittime);

        // The flags are read again after the wait; success needs a local instance, a search still
        // enabled and the marker reporting the spot free.
        if (local && enabled_search_place && mplfp.mark_freeplace)
        {

            enabled_search_place = false;
            mplfp.start_init = false;
            // Clearing dead_proc here lets the next death run StartDeadME.
            dead_proc = false;
            NewCycleLife();
            enabled_script_camera = true;
            if (online)
            {
                // With DontRequireReceiver, SendMessage does nothing when no component on Soldier
                // handles SetBornMe.
                Soldier.SendMessage("SetBornMe", ActorName, SendMessageOptions.DontRequireReceiver);
            }
            Go_Mark_Pl_FreePlace.SetActiveRecursively(false);
        }
        else
        {
            bool_set_spawn_pos = true;
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so only gameLang 2 picks the _r textures and
    /// any other value picks the _e ones.
    /// </summary>
    void OnGUI()
    {
        if (bool_adj == true)
        {

            if (bool_adjacc == true)
            {
                if (PlayerPrefs.GetInt("gameLang") == 2)
                {
                    // Anchored to the right edge. Example at 1280x720: x = 1280-90-810 = 380, y =
                    // 30+90+122.4 = 242.4.
                    GUI.DrawTexture(new Rect(Screen.width - Screen.height / 8f - adj_acc_width, Screen.height / 24f + Screen.height / 8f + Screen.height / 5.88f, adj_acc_width, adj_acc_height), mm.infowindow_adj_acc_r);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width - Screen.height / 8f - adj_acc_width, Screen.height / 24f + Screen.height / 8f + Screen.height / 5.88f, adj_acc_width, adj_acc_height), mm.infowindow_adj_acc_e);
                }
            }

            if (bool_adjmis == true)
            {
                if (PlayerPrefs.GetInt("gameLang") == 2)
                {
                    // Anchored near the lower left. Example at 720 high: x = 30+135.8+67.9 =
                    // 233.7, y = 720-180-135.8 = 404.2.
                    GUI.DrawTexture(new Rect(Screen.height / 24f + Screen.height / 5.3f + Screen.height / 5.3f / 2, Screen.height - adj_mis_height - Screen.height / 5.3f, adj_mis_width, adj_mis_height), mm.infowindow_adj_mis_r);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.height / 24f + Screen.height / 5.3f + Screen.height / 5.3f / 2, Screen.height - adj_mis_height - Screen.height / 5.3f, adj_mis_width, adj_mis_height), mm.infowindow_adj_mis_e);
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
	{
		if(col.tag.ToString()=="EnemyPlayerLoco" || col.tag.ToString()=="AIEnemyPlayerLoco")
		{
			empty_place=false;
		}
	}

	/// <summary>
	/// A missing actornr key gives null, and unboxing that to int throws.
	/// </summary>
	void SetActorNr(Hashtable DataActor)
	{

		ActorNr = (int)DataActor["actornr"];
			
		ActorName = (string)DataActor["actorname"];

		
	}

	/// <summary>
	/// The attacker name sits under key 0 and the damage under key 1; the damage must be a boxed
	/// float or the cast throws.
	/// </summary>
	public void HitSoldier(Hashtable _ht_hit)
	{
        string attackerName = "";
        float hitDamage = 0;
        attackerName = (string)_ht_hit[0];
        hitDamage = (float)_ht_hit[1];

		// Online, every instance forwards the damage to up.DownShield; only the local one negates
		// it and changes life here.
		if (online)
		{
			up.DownShield(ActorNr,hitDamage);
		}

       if (local) { hitDamage *= -1; }

		if(local)
		{
			if(!dead)
			{
				AddjustCurrentHealth(hitDamage);
			}
			// Destroyed if no health left
			if (life <= 0f && !dead)
			{
				// dead is set right after, so only the first lethal hit records the attacker and
				// starts the death sequence.
				AtackerName = attackerName;
				DisplayKillYou = true;
				dead = true;
				deadGO.active=true;
				// cause 1 selects the attacker-reward branch in StartDeadME and increments
				// userDead.
				StartCoroutine(StartDeadME(4,1));
			}
		}
	}

	/// <summary>
	/// Collision damage arrives positive and is negated here; with no dead check, later collisions
	/// can start StartDeadME again, which its dead_proc check then ignores.
	/// </summary>
	public void HitSoldierCollision(int damage)
	{
		if(local)
		{

			AddjustCurrentHealth(-damage);
			
			// Destroyed if no health left
			if (life <= 0f)
			{
				// A collision death clears the attacker name, shows no kill message, and cause 2
				// counts it under userSuiDead.
				AtackerName = "";
				DisplayKillYou = false;
				dead = true;
				if(dead)
				{
					StartCoroutine(StartDeadME(4,2));
				}
			}
		}
	}

	IEnumerator DisplayCountDown(float waittime)
	{
		yield return new WaitForSeconds(waittime);
		DisplayKillYou = false;
	}

	void SetHealthActor(float health)
	{
		life = health;
	}

	IEnumerator StartDeadME(float waittime, int cause)
	{
        // dead_proc is already true during spawn search and stays true until SetNewCycle succeeds,
        // so deaths in that span run nothing.
        if (!dead_proc)
        {
            dead_proc = true;
            Quaternion randomYaw = Quaternion.identity;
            // Both arguments are ints, so the yaw is a whole number from 0 to 358 degrees.
            randomYaw.eulerAngles = new Vector3(0, Random.Range(0, 359));
            Soldier.transform.rotation = randomYaw;
            mm.iwin = 0;
            int activeMission = mm.sm.CurrentMissionActive();
            // A nonzero result means a mission is running. For mission types 2 and 3 it survives
            // only when mission2_act is 2 and the killer matches mission2_target_name; every other
            // case aborts it with code 2 and shows the aborted text.
            if (activeMission != 0)
            {
                if (pmc.sm.typeMission == 2 || pmc.sm.typeMission == 3)
                {
                    if (pmc.sm.mission2_act == 2 && AtackerName == pmc.sm.mission2_target_name)
                    {
                    }
                    else
                    {
                        mm.sm.AbortMissions(2);
                        mm.MissionTextMain_go(15, 1, mm.lg._MissionAborted, activeMission);
                    }
                }
                else
                {
                    mm.sm.AbortMissions(2);
                    mm.MissionTextMain_go(15, 1, mm.lg._MissionAborted, activeMission);
                }
            }

            // OldCycleLife fires the detonator, hides the drone and switches the main GUI off
            // before the online death notice is sent.
            OldCycleLife();
            if (online)
            {
                Soldier.SendMessage("SetDeadMe", ActorName, SendMessageOptions.DontRequireReceiver);
            }
            pmc.CurSpeedToZero();
            // Thrust sound is reset to the default pitch and muted; NewCycleLife enables it again
            // after 0.2 s.
            pmc.go_thrust.audio.pitch = gp.value_audio_sfx_thrust_pitch_default;
            pmc.go_thrust.audio.enabled = false;

            if (cause == 1)
            {
                if (pmc.sm.typeMission == 2 || pmc.sm.typeMission == 3)
                {
                    if (pmc.sm.mission2_act == 2 && AtackerName == pmc.sm.mission2_target_name)
                    {
                        pmc.FinishMissionDuel(5);
                    }
                }

                // Any attacker except the literal name Bot gets the money and score amounts from
                // gp through SetPlus_money_score.
                if (AtackerName != "Bot")
                {
                    Hashtable _ht = new Hashtable();
                    _ht.Add("AtackerName", AtackerName);
                    _ht.Add("ActorName", ActorName);
                    _ht.Add("moneyplus", gp.value_moneyplus);
                    _ht.Add("scoreplus", gp.value_scoreplus);
                    _ht.Add("modeplayer", "Pl");
                    Soldier.SendMessage("SetPlus_money_score", _ht, SendMessageOptions.DontRequireReceiver);
                }
                // A missing key reads as 0, so the first death stores 1.
                PlayerPrefs.SetInt("userDead", PlayerPrefs.GetInt("userDead") + 1);
            }
            else if (cause == 2)
            {
                PlayerPrefs.SetInt("userSuiDead", PlayerPrefs.GetInt("userSuiDead") + 1);
            }

            // Every death resets all upgrade levels and ammo in PlayerPrefs before
            // mm.GetPrefAtt(0) runs.
            ResetPlayerAttAmmo();

            mm.GetPrefAtt(0);
            mm.Fnc_InGarage_resetcraft();
            // Example: waittime 4 gives 2 s before Blackout_ext(false) and 2 s more before
            // Blackout_ext(true).
            yield return new WaitForSeconds(waittime / 2);
            mm.Blackout_ext(false);
            yield return new WaitForSeconds(waittime / 2);

            mm.Blackout_ext(true);

            pmc.CurSpeedToZero();

            enabled_script_camera = false;
            // Search is enabled again but bool_set_spawn_pos stays false, so FixedUpdate starts no
            // SetNewCycle until that flag is set to true elsewhere.
            Go_Mark_Pl_FreePlace.SetActiveRecursively(true);
            enabled_search_place = true;
            empty_place = false;
            bool_set_spawn_pos = false;

            bool_ingarage = true;
            bool_ingarage_continuegame = false;

            MoveToGarage();

            mm.iwin = 701;
            mm.show_menu = true;
            Soldier.transform.position = new Vector3(0, 12000, 0);
        }
	}

    void MoveToGarage()
    {
        mm.camera_t.position = new Vector3(642.800f, 9971.500f, -154.998f);
    }

    /// <summary>
    /// Writes level 1 for all twelve attribute keys and 500 gun and 25 rocket ammo, then copies the
    /// same ammo counts into pmc.gm.eqAmmoRocket and pmc.ma.bulletsLeft so the running state
    /// matches what is stored.
    /// </summary>
    public void ResetPlayerAttAmmo()
    {
        //att, eq
        int _eqAmmoGunnery = 500;
        int _eqAmmoRocket = 25;

        int _attGunneryAccuracy = 1;
        int _attGunneryAmmo = 1;
        int _attGunneryDamage = 1;

        int _attRocketReload = 1;
        int _attRocketAmmo = 1;
        int _attRocketDamage = 1;

        int _attShieldCapacity = 1;
        int _attShieldRepair = 1;
        int _attShieldResistance = 1;

        int _attMoveSpeed = 1;
        int _attMoveAcceleration = 1;
        int _attMoveTurbo = 1;

        PlayerPrefs.SetInt("attGunneryAccuracy", _attGunneryAccuracy);
        PlayerPrefs.SetInt("attGunneryAmmo", _attGunneryAmmo);
        PlayerPrefs.SetInt("attGunneryDamage", _attGunneryDamage);

        PlayerPrefs.SetInt("attRocketReload", _attRocketReload);
        PlayerPrefs.SetInt("attRocketAmmo", _attRocketAmmo);
        PlayerPrefs.SetInt("attRocketDamage", _attRocketDamage);

        PlayerPrefs.SetInt("attShieldCapacity", _attShieldCapacity);
        PlayerPrefs.SetInt("attShieldRepair", _attShieldRepair);
        PlayerPrefs.SetInt("attShieldResistance", _attShieldResistance);

        PlayerPrefs.SetInt("attMoveSpeed", _attMoveSpeed);
        PlayerPrefs.SetInt("attMoveAcceleration", _attMoveAcceleration);
        PlayerPrefs.SetInt("attMoveTurbo", _attMoveTurbo);

        PlayerPrefs.SetInt("eqAmmoGunnery", _eqAmmoGunnery);
        PlayerPrefs.SetInt("eqAmmoRocket", _eqAmmoRocket);

        pmc.gm.eqAmmoRocket = _eqAmmoRocket;
        pmc.ma.bulletsLeft = _eqAmmoGunnery;
    }

	/// <summary>
	/// Unparenting leaves the detonator at the death spot; tDet keeps pointing at it, and
	/// NewCycleLife then finds no child and attaches a new one.
	/// </summary>
	public void OldCycleLife()
	{
        if (tDet != null)
        {
            tDet.parent = null;
            tDet.gameObject.SetActiveRecursively(true);
            if (mm.bool_sfx)
            {
                tDet.transform.SendMessage("PlayShootSound", gp.sett_sfx_soldierexplosion_inscene_1_volume, SendMessageOptions.DontRequireReceiver);
            }
        }

        dead = true;
		deadGO.active=true;
		Soldier_drone.active=false;
        Soldier_drone_modelX.SetActiveRecursively(false);
		mm.Switch_OnGUI(false);		
	}
    
    /// <summary>
    /// Sequence: wait, show the first box for duration, wait again, show the second box for duration, then
    /// hide all.
    /// </summary>
    IEnumerator InfoWindow_AdjAcc(float pause, float duration)
    {
        yield return new WaitForSeconds(pause);
        // bool_adj stays true through both phases because OnGUI checks it before either box.
        bool_adj = true;
        bool_adjacc = true;
        yield return new WaitForSeconds(duration);
        bool_adjacc = false;
        yield return new WaitForSeconds(pause);
        bool_adjmis = true;
        yield return new WaitForSeconds(duration);
        bool_adjmis = false;
        bool_adj = false;
    }

    /// <summary>
    /// A missing nos key reads as 0: below 5 each box shows for 4 s, 5 to 8 for 2 s, and 9 or more
    /// shows nothing.
    /// </summary>
    public void InfoWindow_AdjAcc_Ext()
    {
        if (PlayerPrefs.GetInt("nos") < 5)
        {
            StartCoroutine(InfoWindow_AdjAcc(0.5f, 4f));
        }
        else if (PlayerPrefs.GetInt("nos") < 9)
        {
            StartCoroutine(InfoWindow_AdjAcc(0.5f, 2f));
        }
    }

	/// <summary>
	/// Turns the craft toward mm.center_point and stores that rotation in pmc.euler, then restores
	/// the bars, full shield, GUI and detonator and clears all fire inputs.
	/// </summary>
	public void NewCycleLife()
	{
        Soldier.transform.LookAt(mm.center_point.transform);
        pmc.euler = Soldier.transform.rotation.eulerAngles;

        mm.obj_garage.SetActiveRecursively(false);

        mm.Blackout_ext(true);
        SetGuiHealthbarActualSize();

        life = mm.att_shield_capacity_value;
        // life already equals capacity, so this adds and clamps back to capacity; its effect is to
        // redraw the empty bar at zero width with the sizes just computed.
        AddjustCurrentHealth(life);
        dead = false;
        deadGO.active=false;
        if(mm.online)
        {
            // The first online spawn turns the GUI off if the menu is showing; later online spawns
            // and every offline spawn turn it on.
            if(firststart)
            {
                if(mm.show_menu){mm.Switch_OnGUI(false);}
                firststart=false;
            }
            else
            {
                mm.Switch_OnGUI(true);
            }
        }
        else
        {
            mm.Switch_OnGUI(true);
        }

		Soldier_drone_modelX.SetActiveRecursively(true);
        Soldier_drone.active = true;

        if (!(bool)Soldier_loco_move.FindChild("Loco_Detonator-Tiny 2(Clone)"))
        {
            tDet = (Transform)Instantiate(tDetModel, new Vector3(0, 0, 0), Quaternion.identity);
            tDet.parent = Soldier_loco_move;
            tDet.localPosition = new Vector3(0, 0, 0);
        }
        pmc.fire = false;
        pmc.ma.fire = false;
        pmc.buttonPressedFireMG = false;
        pmc.buttonPressedFireRocket = false;

        StartCoroutine(StartSFXThtust(0.2f));
        timeout = 0.1f;
        mplfp.timeout = 1f;
    }

    IEnumerator StartSFXThtust(float waittime)
    {
        yield return new WaitForSeconds(waittime);
        if (pmc.bool_sfx){ pmc.go_thrust.audio.enabled = true;}
    }

	/// <summary>
	/// Mirrors OldCycleLife for a non-local actor, and also retags Soldier and its radar mark
	/// ActorDead and disables the CharacterController; BornActor undoes each of these steps.
	/// </summary>
	public void DeadActor()
	{
        if (tDet != null)
        {
            tDet.parent = null;
            tDet.gameObject.SetActiveRecursively(true);
            if (mm.bool_sfx)
            {
                tDet.transform.SendMessage("PlayShootSound", gp.sett_sfx_soldierexplosion_inscene_1_volume, SendMessageOptions.DontRequireReceiver);
            }
        }

        dead = true;
		deadGO.active=true;
		Soldier_drone.SetActiveRecursively(false);
		guiTtargetForPlayer.gameObject.active=false;
		guiTHealthbarActor.gameObject.active=false;
		Soldier.tag="ActorDead";
		mark_radar.tag="ActorDead";
		Soldier_loco_move.gameObject.GetComponent<CharacterController>().enabled=false;
	}

	public void BornActor()
	{
		dead = false;
		deadGO.active=false;
		Soldier_drone.SetActiveRecursively(true);
        if (!(bool)Soldier_loco_move.FindChild("Loco_Detonator-Tiny 2(Clone)"))
        {
            tDet = (Transform)Instantiate(tDetModel, new Vector3(0, 0, 0), Quaternion.identity);
            tDet.parent = Soldier_loco_move;
            tDet.localPosition = new Vector3(0, 0, 0);
        }
		Soldier.tag="EnemyPlayer";
		mark_radar.tag="Mark_Radar";
		Soldier_loco_move.gameObject.GetComponent<CharacterController>().enabled=true;
	}

	IEnumerator StartDeadActor(float waittime)
	{
		yield return new WaitForSeconds(waittime);
	}

	/// <summary>
	/// Only the local instance changes life. Example with capacity 100, life 30, adj -50: life
	/// becomes -20 and the empty bar is 1.2 times the default width.
	/// </summary>
	void AddjustCurrentHealth(float adj)
	{
		if(local)
		{
			if (life >0)
			{
				life += adj;
                if (life > mm.att_shield_capacity_value) { life = mm.att_shield_capacity_value; }

					healthbar2emptyWidth = healthbarWidthDefault*(mm.att_shield_capacity_value-life)/100;
					healthbar2emptyCenter = new Vector2((guiTHealthbar2.pixelInset.x+healthbar2Width)-healthbar2emptyWidth,Screen.height-healthbar2emptyHeight/2);
					guiTHealthbar2empty.pixelInset = new Rect (healthbar2emptyCenter.x,healthbar2emptyCenter.y-healthbar2emptyHeight/2-(Screen.height/12f),healthbar2emptyWidth,healthbar2emptyHeight);
				
			}
			else
			{
				// Once life is at or below zero, each call only pins it to 0, so regeneration
				// cannot raise it; NewCycleLife sets life directly first.
				life=0;		
					healthbar2emptyWidth = healthbarWidthDefault*(mm.att_shield_capacity_value-life)/100;
					healthbar2emptyCenter = new Vector2((guiTHealthbar2.pixelInset.x+healthbar2Width)-healthbar2emptyWidth,Screen.height-healthbar2emptyHeight/2);
					guiTHealthbar2empty.pixelInset = new Rect (healthbar2emptyCenter.x,healthbar2emptyCenter.y-healthbar2emptyHeight/2-(Screen.height/12f),healthbar2emptyWidth,healthbar2emptyHeight);
	        }
		}
	}

	/// <summary>
	/// shieldTimer drops by the frame time and is floored at 0; at 0 it adds
	/// mm.att_shield_repair_value and restarts from shieldDown. Example: shieldDown 1 and repair 5
	/// give about five points per second while below capacity.
	/// </summary>
	void EmissionShield()
	{
		if(shieldTimer>0){shieldTimer-=Time.deltaTime;}
		if(shieldTimer<0){shieldTimer=0;}
		if(shieldTimer==0){AddjustCurrentHealth(mm.att_shield_repair_value);shieldTimer=shieldDown;}
	}
}
