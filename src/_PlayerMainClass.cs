/*
 * Drives the local player's vehicle in a Unity scene. Each Update it reads touches on on-screen
 * GUITexture buttons and turns them into fire, speed and menu flags. FixedUpdate applies thrust
 * and accelerometer steering, and OnGUI draws the speedometer and ammo labels. Speed changes
 * arrive through SetTimeOutAcc coroutines gated by t1, so only one step is pending at a time,
 * while the rocket reload is counted down frame by frame in SetTimeOutRocket_noca. Every
 * targetenemyDown seconds FixedUpdate re-picks the aimed enemy from tagged objects in a narrow
 * cone ahead and hands it to the MachineGun. The remaining methods answer SendMessage calls for
 * kills, bonus pickups, mission targets and duel negotiation, saving progress to PlayerPrefs and
 * refreshing MainManager through GetPrefAtt(0).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start and Update dereference mm, gp, gm, sm, dm, go_thrust, Weapons and every GUITexture field
/// without checks, so all must be assigned before Start runs; the object also needs a Rigidbody, an
/// AudioSource and a MachineGun in its children.
/// </summary>
public class _PlayerMainClass : MonoBehaviour
{

	/// <summary>
	/// Loaded from PlayerPrefs by GetGamePrefs; sent as the sender id in hit messages and compared
	/// with duel participant names.
	/// </summary>
	public string userHashPrivate;
	/// <summary>
	/// Divided by 4 once in Start, so from then on it is 60; FixedUpdate multiplies it by curSpeed
	/// and 1.25.
	/// </summary>
	private float forwardForce = 240f;
	public GUITexture guiTSpeedUp, guiTSpeedDown, guiTButtonFire, guiTSpeedElement, guiTButtonFireRocket, guiTButtonFireRocketHourglass, guiTJournal;
	/// <summary>
	/// buttonPressedFireRocketTimeout true means a rocket may be launched; it is cleared on launch
	/// and set again when the reload countdown reaches zero.
	/// </summary>
	public bool buttonPressedFireRocketTimeout = true, buttonPressedFireMG = false, buttonPressedFireRocket = false, buttonPressedUp = false, buttonPressedDown = false;
	/// <summary>
	/// Remember which touch pressed each fire button so its release is matched even if the finger
	/// slid off the button; -1 until the first press.
	/// </summary>
	private int fireFingerId = -1, fireRocketFingerId = -1;
	public bool bool_sfx = false;
	public Transform guiSpeedElement;
	public GUITexture guiTCalibr2;
	private float calibr2Width, calibr2Height;
	private Vector2 calibr2Center;
	/// <summary>
	/// Maps the gravity reading taken at calibration onto (0,0,-1); FixAcceleration applies it to
	/// every accelerometer sample.
	/// </summary>
	private Quaternion calibrationQuaternion;
	public GUITexture guiTInfo;
	private float tInfoWidth, tInfoHeight;
	private Vector2 tInfoCenter;
	public GUITexture guiTWarn;
	private float tWarnWidth, tWarnHeight;
	private Vector2 tWarnCenter;
	public GUITexture guiTSett;
	private float tSettWidth, tSettHeight;
	private Vector2 tSettCenter;
	public GUITexture guiTShop;
	private float tShopWidth, tShopHeight;
	private Vector2 tShopCenter;
	public float turnSpeed = 4f;
	public MachineGun ma;
	public AI_DamageControl ai_dc;
	public Player_DamageControl pl_dc;
	/// <summary>
	/// Degrees of roll and pitch reached at a full unit of calibrated, scaled tilt.
	/// </summary>
	private float maxTurnLean = 70f, maxTilt = 50f;
	public bool fire = false;
	/// <summary>
	/// Fraction of the gap to the target rotation closed each physics step: 0.8 closes 80 percent.
	/// </summary>
	private float sensitivity = 0.8f;
	public Transform selectedTarget;
	private bool canattack = false;
	/// <summary>
	/// Rebuilt on every sort; after SortTargetByDistance and Reverse, element 0 is the candidate
	/// most aligned with the vehicle's forward direction.
	/// </summary>
	public List<Transform> targets;
	public Vector3 euler = Vector3.zero;
	public string lastAttname;
	public MainManager mm;
	private bool horizontalOrientation = true;
	/// <summary>
	/// Seconds between target re-selections in RunTargetEnemy.
	/// </summary>
	public float targetenemyDown = 0.5f;
	/// <summary>
	/// t1 is true when no speed step is pending; the other flags are set false while their toggle
	/// coroutine waits out its delay.
	/// </summary>
	public bool t1 = true, boolMarket = true, boolJournal = true, boolInfo = true, boolSett = true;
	public bool bool_MainMenu = true;
	public bool bool_ongui = true;
	public GameObject go_thrust, Weapons;
	public GameObject[] go, goLoco, goLocoAll;
	private float distance, direction;
	private Vector3 dir;
	/// <summary>
	/// Seconds the speedometer stays visible; every held touch on a speed button resets it to 2.
	/// </summary>
	public float hideNormSpeedTimer = 2f;
	/// <summary>
	/// When set, the next Update recomputes calc_deltatimeSpeed from the frame time;
	/// RunHideNormSpeed sets it once the speedometer hides.
	/// </summary>
	private bool bool_calc_deltatimeSpeed = true;
	/// <summary>
	/// Multiplier for each speed step; it only ever grows, keeping the largest frame factor seen.
	/// </summary>
	private float calc_deltatimeSpeed = 1f;
	public GameObject target, missionTarget;
	public Transform myTransform;
	public string userHashGame, userRating;
	public int userMoney;
	public string userNick;
	public float curSpeed, curSpeedNorm;
	public Transform tRocketModel, tRocket;
	public float targetenemyTimer;
	/// <summary>
	/// Key 0 holds the sender id and key 1 the damage as a float.
	/// </summary>
	public Hashtable ht_hit;
	public Transform ActorServer;
	private bool _cameragui_move_bool = false;
	private float _value_cameragui_rt_stepmove = 0f;
	public Soilder_OnTrigger sot;
	public GUISkin hudSkin;
	public MyGuiStyle mgs;
	private GUIText prefNameText;
	/// <summary>
	/// Counts down while b_info_enabled; reset to infoTimerLeftDefault (12 after Start) when a duel
	/// request is accepted.
	/// </summary>
	public float infoTimerLeft, infoTimerLeftDefault;
	public bool b_info_enabled = false;
	public GUITexture guiTRocketbar;
	/// <summary>
	/// Full and current width in pixels of the rocket reload bar.
	/// </summary>
	private float rocketbar_width_default, rocketbar_width_current;
	public GUITexture guiTSpeedbar;
	public Player_DamageControl dm;
	public GunMan gm;
	public StartMission sm;
	public Game_Parameters gp;
	public MoveTrigger mt;
	public float audio_pitch_thrust_default;
	public RadarC rc;
	public Texture2D dialTex, needleTex;
	private Vector2 dialPos;
	/// <summary>
	/// Set in Start: topSpeed is the curSpeedNorm at which the needle reaches topSpeedAngle,
	/// stopAngle is the needle at zero.
	/// </summary>
	private float topSpeed;
	private float stopAngle;
	private float topSpeedAngle;
	private float dialTex_width, dialTex_height, needleTex_width, needleTex_height;
	private bool access_shop = false;
	/// <summary>
	/// Seconds of rocket reload still to run.
	/// </summary>
	private float timeout_rocket_current;
	private Rect rectBulletsLeft, rectInfoTimerLeft, rect_speedometer;
	private Vector2 vector2_speedometer;
	public bool targetForPlayer = false;
	/// <summary>
	/// Last bonus object spawned by Plus_MoneyScore.
	/// </summary>
	private Transform tBonus;
	
	
	// Use this for initialization
	void Awake()
	{
		// Calibrating here makes the device pose at load count as neutral until the calibration
		// button is tapped.
		CalibrateAccelerometer();
	}
	
	void Start()
	{	
		// AddAllEnemies and SelectTarget read myTransform, so targeting in FixedUpdate depends on
		// Start having run.
		myTransform = transform;
		// UpdatePlayerRating reads mm.lg, so mm must already be assigned.
		UpdatePlayerRating();
		infoTimerLeftDefault = 12f;
		infoTimerLeft = 0f;
		GetGamePrefs();
		// The gun is looked up again by DeSelectTarget and DeSelectMissionTarget before they clear
		// its target.
		ma = gameObject.GetComponentInChildren<MachineGun>();
		// Layout is computed once from the current Screen size; call ManageSize again if the
		// resolution changes.
		ManageSize();
		audio_pitch_thrust_default = gp.value_audio_sfx_thrust_pitch_default;
		guiTButtonFireRocketHourglass.enabled = false;
		guiTInfo.enabled = false;
		if (mm.online) {
			guiTWarn.enabled = true;
		} else {
			guiTWarn.enabled = false;
		}
		guiTSett.enabled = true;
		guiTRocketbar.enabled = false;
		guiTShop.enabled = false;
		// Found by object name and component type string; the label is blanked at start.
		prefNameText = (GUIText)GameObject.Find("PrefPlayerName").GetComponent("GUIText");
		prefNameText.text = string.Empty;
		go_thrust.audio.enabled = false;
		go_thrust.audio.volume = gp.value_sfx_thrust_volume;
		// topSpeed is 140 and stopAngle -202, so the needle sweeps 227 degrees from -202 to 25.
		topSpeed = 4.0f * 35.0f;
		stopAngle = -180.0f - 22.0f;
		topSpeedAngle = 25.0f;
		// Online sessions start with the menu shown on window 612 and one room; offline the menu
		// starts hidden on window 0.
		if (mm.online) {
			mm.iwin = 612;
			mm.int_rooms = 1;
			mm.show_menu = true;
		} else {
			mm.iwin = 0;
			mm.show_menu = false;
		}
		// 240 / 4 leaves forwardForce at 60.
		forwardForce = forwardForce / 4f;
	}
	
	/// <summary>
	/// Every size is a rounded fraction of Screen.height so the HUD scales with height; pixelInset
	/// measures from the bottom-left. At height 720 the margin is Round(720/24)=30 and a speed
	/// button is Round(135.85)=136 pixels square, so speed-down sits at (30,30) and speed-up one
	/// button higher at (30,166).
	/// </summary>
	public void ManageSize()
	{
		guiTSpeedUp.pixelInset = new Rect(Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/24f) + Mathf.Round(Screen.height/5.3f), Mathf.Round(Screen.height/5.3f), Mathf.Round(Screen.height/5.3f));
		guiTSpeedDown.pixelInset = new Rect(Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/5.3f), Mathf.Round(Screen.height/5.3f));
		
		// Fire button side is height/4.8 (150 at 720), placed one margin in from the right and
		// bottom edges.
		guiTButtonFire.pixelInset = new Rect(Screen.width - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/4.8f), Mathf.Round(Screen.height/4.8f));
		
		// The rocket button sits one button width plus one margin further left than the fire
		// button, at the same height.
		guiTButtonFireRocket.pixelInset = new Rect(Screen.width - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f) - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/4.8f), Mathf.Round(Screen.height/4.8f));
		guiTButtonFireRocketHourglass.pixelInset = new Rect(Screen.width - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f) - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/3.9f), Mathf.Round(Screen.height/34f), Mathf.Round(Screen.height/18f));
		
		// Journal sits to the right of the speed buttons; the shop button below sits one button
		// further right again.
		guiTJournal.pixelInset = new Rect(Mathf.Round(Screen.height/24f) + Mathf.Round(Screen.height/5.3f), Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/5.3f), Mathf.Round(Screen.height/5.3f));
		
		calibr2Width = Mathf.Round(Screen.height/8f);
		calibr2Height = Mathf.Round(Screen.height/8f);
		// Only the x of this centre is used, to put the button one margin in from the right edge.
		calibr2Center = new Vector2(Screen.width - calibr2Width/2f, Screen.height - calibr2Height/2f);
		guiTCalibr2.pixelInset = new Rect(calibr2Center.x - calibr2Width/2f - Mathf.Round(Screen.height/24f), Screen.height - Mathf.Round(Screen.height/24f) - calibr2Height - Mathf.Round(Screen.height/5.88f), calibr2Width, calibr2Height);
		
		
		tInfoWidth = Mathf.Round(Screen.height/8f);
		tInfoHeight = Mathf.Round(Screen.height/8f);
		tInfoCenter = new Vector2(Screen.width - tInfoWidth/2f, Screen.height - tInfoHeight/2f);
		// Buttons in the right column stack upward: calibration below the top settings button,
		// info one margin below calibration, and warning one margin below info, each subtracting
		// the heights above it from Screen.height.
		guiTInfo.pixelInset = new Rect(tInfoCenter.x - tInfoWidth/2f - Mathf.Round(Screen.height/24f), Screen.height - (Screen.height/5.88f) - calibr2Height - Mathf.Round(Screen.height/24f) - tInfoHeight - Mathf.Round(Screen.height/24f), tInfoWidth, tInfoHeight);
		
		tWarnWidth = Mathf.Round(Screen.height/8f);
		tWarnHeight = Mathf.Round(Screen.height/8f);
		tWarnCenter = new Vector2(Screen.width - tWarnWidth/2f, Screen.height - tWarnHeight/2f);
		guiTWarn.pixelInset = new Rect(tWarnCenter.x - tWarnWidth/2f - Mathf.Round(Screen.height/24f), Screen.height - (Screen.height/5.88f) - calibr2Height - Mathf.Round(Screen.height/24f) - tInfoHeight - Mathf.Round(Screen.height/24f) - tWarnHeight - Mathf.Round(Screen.height/24f), tWarnWidth, tWarnHeight);
		
		tSettWidth = Mathf.Round(Screen.height/8f);
		tSettHeight = Mathf.Round(Screen.height/8f);
		tSettCenter = new Vector2(Screen.width - tSettWidth/2f, Screen.height - tSettHeight/2f);
		guiTSett.pixelInset = new Rect(tSettCenter.x - tSettWidth/2f - Mathf.Round(Screen.height/24f), Screen.height - Mathf.Round(Screen.height/5.88f), tSettWidth, tSettHeight);
		
		guiTShop.pixelInset = new Rect(Mathf.Round(Screen.height/24f) + Mathf.Round(Screen.height/5.3f) + Mathf.Round(Screen.height/5.3f), Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/5.3f), Mathf.Round(Screen.height/5.3f));
		
		// Full bar width is the fire button width less height/96: at 1080, 225 - 11 = 214 pixels.
		rocketbar_width_default = Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/96f);
		rocketbar_width_current = rocketbar_width_default;
		guiTRocketbar.pixelInset = new Rect(Screen.width - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f) - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/4f), rocketbar_width_default, 1f);
		// GUI.Label rects measure y from the top of the screen, unlike pixelInset, so y is
		// Screen.height minus the offset.
		rectBulletsLeft = new Rect(Screen.width - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f) + Mathf.Round(Screen.height/100f), Screen.height - Mathf.Round(Screen.height/5.3f) - Mathf.Round(Screen.height/24f) + Mathf.Round(Screen.height/100f), 95, 20);
		rectInfoTimerLeft = new Rect(tInfoCenter.x - tInfoWidth/2f - Mathf.Round(Screen.height/24f), (Screen.height/5.88f) + Mathf.Round(Screen.height/24f) + Mathf.Round(Screen.height/100f) + calibr2Height + Mathf.Round(Screen.height/24f), tInfoWidth, tInfoHeight);
		
		// Dial is about 0.29 of the screen height tall and 1.07 times as wide; the needle is 2.5
		// times as long as it is thick.
		dialTex_height = Screen.height/3.43f;
		dialTex_width = dialTex_height*1.070f;
		needleTex_height = Screen.height/30f;
		needleTex_width = needleTex_height*2.5f;
		
		// The dial sits above the speed buttons, a quarter dial height higher again, in top-left
		// GUI coordinates.
		rect_speedometer = new Rect(dialPos.x, Screen.height/24f + Screen.height/5.3f + dialTex_height/4f, dialTex_width, dialTex_height);
		// The pivot is the centre of the dial rect, so the needle turns about the dial's middle.
		vector2_speedometer = new Vector2(dialPos.x + dialTex_width/2f, dialTex_height/2f + Screen.height/24f + Screen.height/5.3f + dialTex_height/4f);
	}
	
	/// <summary>
	/// Integer Random.Range excludes max, so results run from min to max - 1.
	/// </summary>
	public int RandomRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}
	
	/// <summary>
	/// While bool_ongui is false, touch input is ignored and every firing flag is cleared, so no
	/// gun keeps firing with the HUD hidden.
	/// </summary>
	void Update()
	{
		if (bool_ongui) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {		
					// Machine-gun presses register only while ammo remains.
					if (guiTButtonFire.HitTest(touch.position) && ma.bulletsLeft > 0) {
						buttonPressedFireMG = true;
						fireFingerId = touch.fingerId;
					}
			
					if (guiTButtonFireRocket.HitTest(touch.position)) {
						buttonPressedFireRocket = true;
						fireRocketFingerId = touch.fingerId;
					}
			
					// Menu buttons start SetTimeOut_MainMenu with a window code; bool_MainMenu
					// stays false for 0.5 s so later taps are dropped until then.
					if (guiTJournal.HitTest(touch.position) && bool_MainMenu) {
						StartCoroutine(SetTimeOut_MainMenu(0.5f, 401));
					}
			
					if (mm.online) {
						if (guiTInfo.HitTest(touch.position) && bool_MainMenu) {
							StartCoroutine(SetTimeOut_MainMenu(0.5f, 411));
						}
					}
			
					if (guiTSett.HitTest(touch.position) && bool_MainMenu) {
						StartCoroutine(SetTimeOut_MainMenu(0.5f, 500));
					}
			
					// The shop opens only while the vehicle is inside a Mark_Shop trigger.
					if (guiTShop.HitTest(touch.position) && bool_MainMenu && access_shop) {
						StartCoroutine(SetTimeOut_MainMenu(0.5f, 801));
					}

					if (mm.online) {
						if (guiTWarn.HitTest(touch.position) && bool_MainMenu) {
							StartCoroutine(SetTimeOut_MainMenu(0.5f, 612));
						}
					}

						
				} else if (touch.phase == TouchPhase.Ended) {			
					// Calibration happens on release over the button, taking the device pose at
					// that moment.
					if (guiTCalibr2.HitTest(touch.position)) {
						CalibrateAccelerometer();	
					}
								
					// Release is seen when the touch that pressed the button ends, over the button
					// or not. Ammo is saved at that moment, as it is when firing stops below.
					if (guiTButtonFire.HitTest(touch.position) || touch.fingerId == fireFingerId) {
						buttonPressedFireMG = false;
						PlayerPrefs.SetInt("eqAmmoGunnery", ma.bulletsLeft);
					}
								
					if (guiTButtonFireRocket.HitTest(touch.position) || touch.fingerId == fireRocketFingerId) {
						buttonPressedFireRocket = false;
					}
			
				} else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {
					// Held touches on the speed buttons step the speed; while a step coroutine is
					// pending t1 is false and no new one starts. Either way the speedometer timer
					// resets so the dial stays visible.
					if (guiTSpeedUp.HitTest(touch.position)) {
						if (t1 && curSpeed < mm.att_move_speed_value) {
							// Each step adds 0.01 times calc_deltatimeSpeed after the acceleration
							// delay; the speed-down step is five times larger at -0.05.
							StartCoroutine(SetTimeOutAcc(0.01f, mm.att_move_timeacceleration_value));
							t1 = false;
							hideNormSpeedTimer = 2f;
						} else {
							hideNormSpeedTimer = 2f;
						}
					}
							
					if (guiTSpeedDown.HitTest(touch.position)) {
						if (t1 && curSpeed > gp.min_move_speed_speed) {
							StartCoroutine(SetTimeOutAcc(-0.05f, mm.att_move_timeacceleration_value));
							t1 = false;
							hideNormSpeedTimer = 2f;
						} else {
							hideNormSpeedTimer = 2f;
						}
					}
				}
			}
				
					
			// Firing needs both the held button and ammo; on the frame firing stops, the remaining
			// bullets are written to PlayerPrefs.
			if (buttonPressedFireMG && ma.bulletsLeft > 0) {
				fire = true;
				ma.fire = true;
			} else {
				if (fire) {
					PlayerPrefs.SetInt("eqAmmoGunnery", ma.bulletsLeft);
				}
				fire = false;
				ma.fire = false;
			}
					
			// A launch needs the button, the ready flag and rocket ammo; it takes one rocket,
			// shows the hourglass and bar, and starts the countdown from mm.att_rocket_reload.
			if (buttonPressedFireRocket && buttonPressedFireRocketTimeout && gm.eqAmmoRocket > 0) {
				buttonPressedFireRocketTimeout = false;
				gm.RocketControlLoco.SetActiveRecursively(true);
				guiTButtonFireRocketHourglass.enabled = true;
				gm.SetEqAmmoRocket(-1);
				guiTRocketbar.enabled = true;
				timeout_rocket_current = mm.att_rocket_reload;
				// The first countdown tick runs in the launch frame; later frames tick through the
				// else branch until the flag is set again.
				SetTimeOutRocket_noca(mm.att_rocket_reload);				
			} else if (!buttonPressedFireRocketTimeout) {
				SetTimeOutRocket_noca(mm.att_rocket_reload);
			}

			// frameFactor is deltaTime / 0.002 * 0.75: at 60 fps, 0.0167 / 0.002 * 0.75 = 6.25, so
			// one up step adds about 0.0625 speed. Only a larger value replaces the stored one.
			if (bool_calc_deltatimeSpeed) {
				bool_calc_deltatimeSpeed = false;
				
				float frameFactor = Time.deltaTime * 1f / 0.0019999999f * 0.75f;
				
				if (frameFactor > calc_deltatimeSpeed) {
						calc_deltatimeSpeed = frameFactor;
				}
			}

		} else {
			fire = false;
			ma.fire = false;
			buttonPressedFireMG = false;
			buttonPressedFireRocket = false;
		}
	}

	void LateUpdate()
	{


	}

	public int GetRandomIntRoom(int maxCount)
	{
		// The int upper bound is exclusive, so this returns 1..maxCount inclusive.
		return UnityEngine.Random.Range(1, (maxCount + 1));
	}
	
	
	/// <summary>
	/// Thrust and steering run only while alive; targeting, rocket respawn and the timers run
	/// either way.
	/// </summary>
	void FixedUpdate()
	{
		if (!dm.dead) {
			// Force is along local z; a negative curSpeed pushes backward.
			rigidbody.AddRelativeForce(0, 0, curSpeed * forwardForce * 1.25f);

			Vector3 rawAcceleration;
			rawAcceleration = Input.acceleration;
			Vector3 fixedAcceleration = FixAcceleration(rawAcceleration);      
			// horizontalOrientation is private and set only at declaration, so this swap always
			// runs: device y becomes steering x, device x becomes pitch y, both scaled by 1.6.
			if (horizontalOrientation) { // device is horizontal         
				float scaledX = fixedAcceleration.x * 1.6f;
				fixedAcceleration.x = -fixedAcceleration.y * 1.6f;
				fixedAcceleration.y = scaledX;           
			}
			
			// While reversing, the steering input is mirrored, so both the lean and the yaw below
			// flip. Lean eases 20 percent per step toward ±x·70: x = 0.5 going forward aims at -35
			// degrees.
			if (curSpeed < 0) {
				fixedAcceleration.x = -fixedAcceleration.x;
				euler.z = Mathf.Lerp(euler.z, fixedAcceleration.x  * maxTurnLean, 0.2f);
			} else {
				euler.z = Mathf.Lerp(euler.z, -fixedAcceleration.x  * maxTurnLean, 0.2f);
			}
			
			// Yaw accumulates every physics step: x = 0.5 turns 2 degrees per step.
			euler.y += fixedAcceleration.x * turnSpeed;
			euler.x = Mathf.Lerp(euler.x, fixedAcceleration.y  * maxTilt, 0.2f);
			Quaternion targetRotation = Quaternion.Euler(euler);
			// The body rotation is pulled toward the combined target each step rather than set to
			// it.
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, sensitivity);
		}
		
		RunTargetEnemy();
		
		// A rocket is spawned whenever Weapons has no child by this name. Instantiate names copies
		// after tRocketModel plus "(Clone)", so the model must be named Loco_Rocket for the check
		// to find it. The new rocket is parented at local (0,-2,3) and given to gm.
		if (!(Weapons.transform.FindChild("Loco_Rocket(Clone)"))) {
			tRocket = (Transform)Instantiate(tRocketModel, new Vector3(0, 0, 0), Quaternion.identity);
			tRocket.parent = Weapons.transform;
			tRocket.localPosition = new Vector3(0f, -2f, 3f);
			gm.RocketControlLoco = tRocket.gameObject;
		}
		
		// RunHideNormSpeed is called only while the speedometer is visible.
		if (hideNormSpeedTimer > 0f) {
			RunHideNormSpeed();
		}
		
		
		// When the info countdown runs out, the pending duel request lapses: mission2_act returns
		// to 0, the duel is cleared with code 4, and the info panel is hidden.
		if (b_info_enabled) {
			if (infoTimerLeft > 0f) {
				infoTimerLeft -= Time.deltaTime;
			} else {
				infoTimerLeft = 0f;
				guiTInfo.enabled = false;
				sm.mission2_act = 0;
				sm.DeselectMissionDuelClear(4);

				mm.swtInfo = 0;
				mm.visibleInfo = false;
				b_info_enabled = false;
			}
		}
		
		// Runs the money-text slide started by Move_CameraGUI_InGame_pre until it clears the flag.
		if (_cameragui_move_bool) {
			Move_CameraGUI_InGame();
		}
	}
	
	/// <summary>
	/// Stopping resets the thrust pitch whether or not bool_sfx is set, and curSpeedNorm becomes 0.
	/// </summary>
	public void CurSpeedToZero() {
		curSpeed = 0f;
		go_thrust.audio.pitch = audio_pitch_thrust_default;
		curSpeedNorm = curSpeed * 1f * 100f;
	}
	
	/// <summary>
	/// Time-based variant of the reload: after duration seconds it marks the rocket ready and hides
	/// the hourglass, leaving the bar as it is.
	/// </summary>
	IEnumerator SetTimeOutRocket(float duration)
	{
		yield return new WaitForSeconds(duration);
		buttonPressedFireRocketTimeout = true;
		guiTButtonFireRocketHourglass.enabled = false;
	}
	
	/// <summary>
	/// Per-frame reload tick. The bar width is proportional to the time left: with a 4 s reload and
	/// a 214-pixel bar, 1 s left gives 53.5 pixels.
	/// </summary>
	public void SetTimeOutRocket_noca(float duration)
	{
		timeout_rocket_current -= Time.deltaTime;
		
		rocketbar_width_current = timeout_rocket_current * rocketbar_width_default/duration;
			
		guiTRocketbar.pixelInset = new Rect(Screen.width - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f) - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f), Mathf.Round(Screen.height/4f), rocketbar_width_current, 1f);
		
		// At or below zero the rocket is ready and the bar hidden; Update then stops calling this
		// until the next launch.
		if (timeout_rocket_current <= 0f) {
			buttonPressedFireRocketTimeout = true;
			guiTButtonFireRocketHourglass.enabled = false;
			
			rocketbar_width_current = 0f;
			guiTRocketbar.enabled = false;
		}
	}
	
	/// <summary>
	/// After delay seconds the step is applied and t1 is released, then speed is clamped to the
	/// range gp.min_move_speed_speed to mm.att_move_speed_value. The t1 check in Update keeps
	/// overlapping steps from stacking.
	/// </summary>
	IEnumerator SetTimeOutAcc(float speedStep, float delay)
	{

		yield return new WaitForSeconds(delay);
		curSpeed += speedStep * calc_deltatimeSpeed;
		t1 = true;
		
		if (curSpeed > mm.att_move_speed_value) {
			curSpeed = mm.att_move_speed_value;
		} else {
			if (curSpeed < gp.min_move_speed_speed) {
				curSpeed = gp.min_move_speed_speed;
			}
		}
		
		if (bool_sfx) {
			// Engine pitch rises with speed: curSpeed 1.35 adds 0.5 to the default pitch.
			go_thrust.audio.pitch = ((curSpeed / 2.7f) + audio_pitch_thrust_default);
		}
		
		// curSpeed 1.65 gives a norm of 100; the dial's top of 140 is reached at curSpeed 2.31.
		curSpeedNorm = curSpeed * 100f / 1.65f;
		
	}
	
	/// <summary>
	/// Toggles the market, turns the HUD off while it is open, and closes the other panels;
	/// boolMarket blocks re-entry for delay seconds.
	/// </summary>
	IEnumerator SetTimeOutMarket(float delay)
	{
		boolMarket = false;
		mm.visibleMarket = !mm.visibleMarket;
		mm.Switch_OnGUI(!mm.visibleMarket);
		mm.visibleInfo = false;
		mm.visibleJournal = false;
		mm.visibleMainConnection = false;
		yield return new WaitForSeconds(delay);
		boolMarket = true;
	}
	
	
	/// <summary>
	/// Same toggle pattern for the journal panel.
	/// </summary>
	IEnumerator SetTimeOutJournal(float delay)
	{
		boolJournal = false;
		mm.visibleJournal = !mm.visibleJournal;
		mm.Switch_OnGUI(!mm.visibleJournal);
		mm.visibleMarket = false;
		mm.visibleInfo = false;
		mm.visibleMainConnection = false;
		yield return new WaitForSeconds(delay);
		boolJournal = true;
	}
	
	/// <summary>
	/// Same toggle pattern for info; swtInfo is set to 301 only when the panel opens.
	/// </summary>
	IEnumerator SetTimeOutInfo(float delay)
	{
		boolInfo = false;
		mm.visibleInfo = !mm.visibleInfo;
		mm.Switch_OnGUI(!mm.visibleInfo);
		if (mm.visibleInfo) {
			mm.swtInfo = 301; 
		}
		mm.visibleJournal = false;
		mm.visibleMarket = false;
		mm.visibleMainConnection = false;
		yield return new WaitForSeconds(delay);
		boolInfo = true;
	}
	
	public void SetTimeOutSett_ext(float delay)
	{
	}
	
	IEnumerator SetTimeOutSett_ext_2(float delay)
	{
		yield return new WaitForSeconds(delay);
	}
	
	/// <summary>
	/// With the menu hidden, the method picks a window and hides the HUD; with it shown, it
	/// restores the HUD. Either way show_menu flips. Codes 400 to 499 are remapped by
	/// sm.typeMission: typeMission 2 turns 401 into 411.
	/// </summary>
	IEnumerator SetTimeOut_MainMenu(float delay, int newWindow)
	{
		// Taps are ignored for delay seconds so one touch cannot toggle the menu twice.
		bool_MainMenu = false;
		
		if (!mm.show_menu) {
			
			if (newWindow >= 400 && newWindow < 500) {
				if (sm.typeMission == 0) {
					// With no mission, a window already in the 400 range is kept, so the tap does
					// not replace it.
					if (mm.iwin < 400 || mm.iwin >= 500) {
						mm.iwin = newWindow;
					}
				} else if (sm.typeMission == 1) {
					mm.iwin = 410;
				} else if (sm.typeMission == 2 || sm.typeMission == 3) {
					mm.iwin = 411;
				} else if (sm.typeMission == 4) {
					mm.iwin = 412;
				} else if (sm.typeMission == 5) {
					mm.iwin = 413;
				} else if (sm.typeMission == 6) {
					mm.iwin = newWindow;
				} else if (sm.typeMission == 7) {
					mm.iwin = newWindow;
				} else if (sm.typeMission == 8) {
					mm.iwin = newWindow;
				} else if (sm.typeMission == 9) {
					mm.iwin = newWindow;
				} else if (sm.typeMission == 10) {
					mm.iwin = newWindow;
				} else if (sm.typeMission == 11) {
					mm.iwin = newWindow;
				} else {
					mm.iwin = newWindow;
				}
			} else {
				mm.iwin = newWindow;
			}
	
			mm.Switch_OnGUI(false);
			
		} else {
			
			mm.Switch_OnGUI(true);			
		}
		
		
		mm.show_menu = !mm.show_menu;
		yield return new WaitForSeconds(delay);
		bool_MainMenu = true;
	}

	/// <summary>
	/// Counts down. On the tick that takes the timer below zero it requests a frame-factor
	/// recalculation and clamps to 0; because FixedUpdate then stops calling it, this happens once
	/// per hide, and not at all if the timer lands exactly on 0.
	/// </summary>
	private void RunHideNormSpeed()
	{

		if (hideNormSpeedTimer > 0f) {
			hideNormSpeedTimer -= Time.deltaTime;
		}
		
		if (hideNormSpeedTimer <= 0f) {
			if (hideNormSpeedTimer != 0f) {
				bool_calc_deltatimeSpeed = true;
			}
			
			hideNormSpeedTimer = 0f;
		}
	}
	
	/// <summary>
	/// The needle angle is Lerp(-202, 25, curSpeedNorm / 140). Lerp clamps its factor to 0..1, so
	/// the needle rests at the ends beyond them; a norm of 70 gives -88.5 degrees.
	/// </summary>
	private void OnGUI_Speedometer()
	{
		GUI.DrawTexture(rect_speedometer, dialTex);
		
		// Store the current matrix so we can restore it later
		Vector2 pivotPoint = vector2_speedometer;
		Matrix4x4 matrix = GUI.matrix;
		// Calculating speed as a percentage of top speed
		float speedFactor = curSpeedNorm / topSpeed;
		// Basing needle angle on percentage fraction of top speed angle
		float angle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFactor);
		// Rotating Matrix for correct calculation of rotation point
		GUIUtility.RotateAroundPivot(angle, pivotPoint);
		
		// The needle rect starts at the pivot, so it turns about its left end.
		GUI.DrawTexture(new Rect(pivotPoint.x , pivotPoint.y - needleTex_height/2f , needleTex_width, needleTex_height), needleTex);
		// Restore the previosuly stored matrix
		GUI.matrix = matrix;
	}
	
	/// <summary>
	/// Nothing is drawn while dead; the dial appears only while hideNormSpeedTimer runs.
	/// </summary>
	void OnGUI()
	{
				
		if (!dm.dead) {
			
			if (hideNormSpeedTimer > 0f && bool_ongui) {
				OnGUI_Speedometer();
			}
			
			
			if (bool_ongui) {
			
				// Rocket count is drawn to the left of the bullet count, each as current /
				// maximum.
				GUI.Label( new Rect(Screen.width - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/24f) - Mathf.Round(Screen.height/4.8f) - Mathf.Round(Screen.height/100f) * 2, Screen.height - Mathf.Round(Screen.height/5.3f) - Mathf.Round(Screen.height/24f) + Mathf.Round(Screen.height/100f), 95, 20), gm.eqAmmoRocket.ToString() + " / " + mm.att_rocket_maxammo, mgs.ao_str_ingame_str_1);
				GUI.Label(rectBulletsLeft, ma.bulletsLeft.ToString() + " / " + mm.att_gunnery_maxammo, mgs.ao_str_ingame_str_1);
		
				if (b_info_enabled) {
					// Seconds left on the duel request, rounded.
					GUI.Label(rectInfoTimerLeft, Mathf.Round(infoTimerLeft).ToString(), mgs.ao_str_ingame_str_1);
				}
	
			}
		}
	}
	
	
	/// <summary>
	/// Passes collision damage straight to the player's damage component.
	/// </summary>
	void HitSoldierCollision_toDamageControl(int damage)
	{
		dm.HitSoldierCollision(damage);
	}
	
	/// <summary>
	/// Shop access follows the vehicle entering and leaving Mark_Shop triggers.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Mark_Shop") {
			access_shop = true;
			guiTShop.enabled = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Mark_Shop") {
			access_shop = false;
			guiTShop.enabled = false;
		}
	}
	
	/// <summary>
	/// While alive: Plane contacts stop the vehicle; Building and any tag not named here deal 200
	/// both to the other object through HitSoldier and to the player. Rocket, Untagged,
	/// Mark_AIPlayer and Mark_Player contacts do nothing.
	/// </summary>
	void OnCollisionEnter(Collision _collision)
	{
		if (!dm.dead) {
			if (_collision.transform.tag == "Rocket") {
				
			} else {
				if (_collision.transform.tag == "Plane") {
					CurSpeedToZero();
				} else if (_collision.transform.tag == "Untagged") {
					
				} else if (_collision.transform.tag == "Building") {
					// A fresh table per hit, so receivers do not share one instance.
					ht_hit = new Hashtable();
					ht_hit.Add(0, userHashPrivate);
					ht_hit.Add(1, 200f);
					_collision.transform.SendMessage("HitSoldier", ht_hit, SendMessageOptions.DontRequireReceiver);
					dm.HitSoldierCollision(200);
				} else if (_collision.transform.tag == "Mark_AIPlayer") {
					
				} else if (_collision.transform.tag == "Mark_Player") {
					
				} else {
					ht_hit = new Hashtable();
					ht_hit.Add(0, userHashPrivate);
					ht_hit.Add(1, 200f);
					_collision.transform.SendMessage("HitSoldier", ht_hit, SendMessageOptions.DontRequireReceiver);
					dm.HitSoldierCollision(200);
				}
			}
		}
	}
	
	/// <summary>
	/// FromToRotation turns (0,0,-1) onto the current gravity reading; its inverse maps that
	/// reading back to (0,0,-1), the reading of a face-up device, so this pose reads as level.
	/// </summary>
	private void CalibrateAccelerometer()
	{
		Vector3 acceleration = Input.acceleration;    
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0, 0, -1), acceleration);    
		calibrationQuaternion = Quaternion.Inverse(rotateQuaternion);
	}
	
	private Vector3 FixAcceleration(Vector3 acceleration)
	{
   		return calibrationQuaternion * acceleration;	
	}

	/// <summary>
	/// Re-targets on the first physics step and then once every targetenemyDown seconds.
	/// </summary>
	private void RunTargetEnemy()
	{
		if (targetenemyTimer > 0f) {
			targetenemyTimer -= Time.deltaTime;
		}
		
		if (targetenemyTimer <= 0f) {
			targetenemyTimer = 0f;
			TargetEnemy();
			targetenemyTimer = targetenemyDown;
		}
	}
	
	/// <summary>
	/// Every pass rebuilds the candidate list. With a target already chosen it is dropped first,
	/// which tells its parent false, and the best candidate, possibly the same one, is chosen
	/// again.
	/// </summary>
	void TargetEnemy()
	{
		// if we do not have a target (we need a target to be able to transition to another)
		if (selectedTarget == null) {
			SortTargetByDistance();
			if (!canattack)
				return;

			// Sort is ascending by alignment, so reversing puts the best-aligned enemy first.
			targets.Reverse();
			selectedTarget = targets[0];
			lastAttname = string.Empty;

		} else
		{
			// deselect target.
			DeSelectTarget();
			SortTargetByDistance();
			if (canattack) {
				targets.Reverse();
				selectedTarget = targets[0];
			}
		}
		
		if (canattack) {
			SelectTarget();
		}
		
	}
	
	/// <summary>
	/// Despite its name, this orders candidates by alignment with forward, not by distance. With
	/// mm.localCPU set no enemies are gathered.
	/// </summary>
	void SortTargetByDistance()
	{
		targets = new List<Transform>();
		
		if (!mm.localCPU) {
			AddAllEnemies();
		}
		
		if (!canattack)
			return;
		
		targets.Sort(delegate(Transform t1, Transform t2)
		{
			Vector3 p1 = t1.position - transform.position;
			float a1 = Vector3.Dot(p1.normalized, transform.forward);
			// Compares the dot products of each direction with forward, ascending.
			return a1.CompareTo(Vector3.Dot((t2.position - transform.position).normalized, transform.forward));
		}
		);
	}



	/// <summary>
	/// Every EnemyPlayerLoco object within 200 units gets SetActiveGo. Then EnemyPlayer objects
	/// within 100 units whose direction dot forward exceeds 0.95, about 18 degrees off the nose,
	/// become targets; canattack ends true only if at least one qualifies.
	/// </summary>
	public void AddAllEnemies()
	{	
		goLocoAll = GameObject.FindGameObjectsWithTag("EnemyPlayerLoco");
		if (goLocoAll.Length > 0) {
			float _distance;
			foreach(GameObject enemy in goLocoAll) {
				_distance = Vector3.Distance(enemy.transform.position, myTransform.position);
				
				if (_distance < 200f) {
					enemy.SendMessage("SetActiveGo");
				}
			}
		}
		
		// Lets the method skip the second tag search when no EnemyPlayer exists.
		if (GameObject.FindGameObjectWithTag("EnemyPlayer")) {
			canattack = true;
		} else {
			canattack = false;
		}
			
		
		if (!canattack)
			return;
		go = GameObject.FindGameObjectsWithTag("EnemyPlayer");
		// Reset here so canattack reflects only the enemies that pass the cone and range test.
		canattack = false;
		foreach (GameObject enemy in go) {
			distance = Vector3.Distance(enemy.transform.position, myTransform.position);
			dir = (enemy.transform.position - myTransform.position).normalized;
			direction = Vector3.Dot(dir, myTransform.forward);
			
			if (direction > 0.95f && distance < 100f) {
				canattack = true;
				AddTarget(enemy.transform);
			}
		}
	}
	
	
	public void AddTarget(Transform enemy) {
		targets.Add(enemy);
	}
	
	/// <summary>
	/// The gun gets the target's position and direction as of selection; they are refreshed only at
	/// the next re-target. The target's parent is told it is aimed at, so it must have a parent.
	/// </summary>
	void SelectTarget()
	{
		target = selectedTarget.gameObject;
		
		Vector3 dirto = selectedTarget.position - myTransform.position;
		
		ma.direction_position = selectedTarget.position;
		ma.dirto = dirto;
		
		ma.target = target;
		targetForPlayer = true;
		selectedTarget.parent.SendMessage("SetTargetFromPlayer", true, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// The old target's parent is told it is no longer aimed at before the references are cleared.
	/// </summary>
	void DeSelectTarget()
	{
		targetForPlayer = false;
		if (selectedTarget != null) {
			selectedTarget.parent.SendMessage("SetTargetFromPlayer", false, SendMessageOptions.DontRequireReceiver);
		}
		
		canattack = false;
		target = null;
		selectedTarget = null;
		ma = gameObject.GetComponentInChildren<MachineGun>();
		ma.target = null;
	}
	
	/// <summary>
	/// Spawns the mission 1 opponent at a random point inside the room bounds and gives it a name
	/// with 9 random characters appended. It is then configured by messages carrying the table,
	/// local CPU control and hiding, and mission1_act becomes 2.
	/// </summary>
	public void SetMissionTarget_online()
	{
		sm.mission1_target_transform = (Transform)Instantiate(mm.aictrl.tAIModel,
			                                               new Vector3(UnityEngine.Random.Range(mm.value_coord_room_x_min, mm.value_coord_room_x_max), UnityEngine.Random.Range(mm.value_coord_room_y_min, mm.value_coord_room_y_max), UnityEngine.Random.Range(mm.value_coord_room_z_min, mm.value_coord_room_z_max)),
			                                               Quaternion.identity);
		sm.mission1_target_transform.gameObject.active = true;
		sm.mission1_target_transform.name = "SoilderAI(Clone)__ms_" + GenerateHash(9);
		
		Hashtable ht = new Hashtable();
		ht.Add("actorName", sm.mission1_target_transform.gameObject.name.ToString());
		ht.Add("playerName", "Bot AI");
		ht.Add("bool_parentPlayer", true);
		ht.Add("t_parentPlayer", myTransform);
		ht.Add("s_parentName", userHashPrivate);
		ht.Add("needInit", true);
		ht.Add("typeMission", 1);
		ht.Add("diff", mm.ai_level_difficult);
		
		sm.mission1_target_transform.gameObject.SendMessage("SetHashAI", ht, SendMessageOptions.DontRequireReceiver);
		sm.mission1_target_transform.gameObject.SendMessage("SetLocalCPU", true, SendMessageOptions.DontRequireReceiver);
		sm.mission1_target_transform.gameObject.SendMessage("HideSoilder", true, SendMessageOptions.DontRequireReceiver);
		
		missionTarget = sm.mission1_target_transform.gameObject;

		sm.mission1_act = 2;
		
		if (missionTarget.GetComponent<Soilder_OnTrigger>()) {
			sot = missionTarget.GetComponent<Soilder_OnTrigger>();
		}
	}
	
	/// <summary>
	/// Spawns the mission 4 pickup at a random point in the room and names it uniquely;
	/// Bonus_PickUp and Miss_M4_PickUp match that name.
	/// </summary>
	public void SetMission_M4_Target()
	{
		sm.mission4_target_transform = (Transform)Instantiate(gp._t_M4_target_model,				
		                                                   new Vector3(UnityEngine.Random.Range(mm.value_coord_room_x_min, mm.value_coord_room_x_max), UnityEngine.Random.Range(mm.value_coord_room_y_min, mm.value_coord_room_y_max), UnityEngine.Random.Range(mm.value_coord_room_z_min, mm.value_coord_room_z_max)),
		                                                   Quaternion.identity);
		sm.mission4_target_transform.gameObject.active = true;
		sm.mission4_target_transform.name = "M4(Clone)__ms_" + GenerateHash(9);
		
		missionTarget = sm.mission4_target_transform.gameObject;
		sm.mission4_act = 2;
	}
	
	/// <summary>
	/// Expects keys mytransform_name, type as an int, and mytransform. A name matching the mission
	/// 4 target counts a completion first. Types 1 to 3 destroy the pickup and grant money (from
	/// amount, or the default), rockets or bullets. The sound plays for any type.
	/// </summary>
	private void Bonus_PickUp(Hashtable bonusData)
	{
		string pickupName = (string)bonusData["mytransform_name"];
		int bonusType = (int)bonusData["type"];
		Transform pickupTransform = (Transform)bonusData["mytransform"];
		
		if (sm.mission4_target_transform != null) {
			if (sm.mission4_target_transform.name == pickupName) {
				sm.mission4_completed++;
				DeSelectMissionTarget();
				sm.mission4_act = 1;
				sm.mission4_target_transform.SendMessage("FncDestroy", true, SendMessageOptions.DontRequireReceiver);
				mm.GetPrefAtt(0);
			}
		}
				
		switch (bonusType)
		{
			case 1:
				pickupTransform.SendMessage("FncDestroy", true, SendMessageOptions.DontRequireReceiver);
				int payment;
				if (bonusData.ContainsKey("amount")) {
					payment = (int)bonusData["amount"];
				} else {
					payment = mm.gp.value_money_simple_ai;
				}
				Fnc_PlusMoney(payment);
					
				mm.GetPrefAtt(0);
				break;
			case 2:
				pickupTransform.SendMessage("FncDestroy", true, SendMessageOptions.DontRequireReceiver);
				Fnc_PlusRoket();
				mm.GetPrefAtt(0);
				break;
			case 3:
				pickupTransform.SendMessage("FncDestroy", true, SendMessageOptions.DontRequireReceiver);
				Fnc_PlusBullet();
				mm.GetPrefAtt(0);
				break;
			default:
				break;
		}

		PlaySFXPickup();
		
	}

	/// <summary>
	/// Does nothing when MainManager has sound effects off.
	/// </summary>
	public void PlaySFXPickup()
	{
		if (!mm.bool_sfx) {
			return;
		}
		
		audio.volume = mm.soundvolume_pickup;
		audio.PlayOneShot(mm.sound_pickup);
	}
	
	/// <summary>
	/// Reads mission4_target_transform directly, so a mission 4 target must exist; the sound plays
	/// whether or not the name matched.
	/// </summary>
	private void Miss_M4_PickUp(string _objname)
	{
		if (sm.mission4_target_transform.name == _objname) {
				sm.mission4_completed++;
				DeSelectMissionTarget();
				sm.mission4_act = 1;
				sm.mission4_target_transform.SendMessage("FncDestroy", true, SendMessageOptions.DontRequireReceiver);
								
				int _money_plus = mm.gp.value_money_mission_M4_1;
				Fnc_PlusMoney(_money_plus);
				
				mm.GetPrefAtt(0);
			}
		PlaySFXPickup();
	}
	
	/// <summary>
	/// Picks a random EnemyPlayerLoco only when no mission target is set, and marks mission 1 as
	/// active.
	/// </summary>
	private void SetMissionTarget()
	{
		goLoco = GameObject.FindGameObjectsWithTag("EnemyPlayerLoco");
		if (missionTarget == null) {
			if (goLoco.Length > 0) {
				missionTarget = goLoco[UnityEngine.Random.Range(0, goLoco.Length)];
				
				sm.mission1_act = 2;
				
				if (missionTarget.GetComponent<Soilder_OnTrigger>()) {
					sot = missionTarget.GetComponent<Soilder_OnTrigger>();
				}
				
			}
		}
	}
	
	/// <summary>
	/// Flattens a position to x, y, z; GetPositionSphereToVector and GetPosition rebuild it from
	/// the first three entries.
	/// </summary>
	public static float[] GetPositionSphereToFloat(Vector3 position)
	{
		float[] values = new float[3];
		values[0] = position.x;
		values[1] = position.y;
		values[2] = position.z;
		
		return values;
	}
	
	public static Vector3 GetPositionSphereToVector(float[] values)
	{
		return new Vector3(values[0], values[1], values[2]);
	}
	
	/// <summary>
	/// Picks a random loco as a duel partner and sends MissionDuelCheckSet to this object's
	/// components with the local random key. If none exist, the mission switches through
	/// SetTimeOut_switch_act2_ext after 3 s with code 8.
	/// </summary>
	public void SearchMissionTargetDuel()
	{
		goLoco = GameObject.FindGameObjectsWithTag("EnemyPlayerLoco");
		if (missionTarget == null) {
			if (goLoco.Length > 0) {				
				sot = goLoco[UnityEngine.Random.Range(0, goLoco.Length)].GetComponent<Soilder_OnTrigger>();
				
				sm.mission2_target_name = sot.actorName;
				sm.mission2_target_nick = sot.playerName;
				
				Hashtable ht = new Hashtable();
				ht.Add("playerSecond", sot.actorName);
				ht.Add("playerFirstNick", userNick);
				ht.Add("randomKey", sm.mission2_randomKey);
				SendMessage("MissionDuelCheckSet", ht, SendMessageOptions.DontRequireReceiver);
				
			} else {
				sm.SetTimeOut_switch_act2_ext(3f, 8, 0, 0, true);
			}
		}
	}
	
	
	/// <summary>
	/// Waits, then sends the deselect with the given mode through sm.
	/// </summary>
	public IEnumerator MissionDuelTargetDeselect(float _timeout, string _fromPlayer, string _toPlayer, int _mode) {
		yield return new WaitForSeconds(_timeout);
		sm.MissionDuelTargetDeselect_net(_fromPlayer, _toPlayer, _mode);
	}
	
	/// <summary>
	/// Handles a duel request. During an active duel (type 2 or 3 with act 2) the sender is refused
	/// with mode 1 after 3 s. With no request held (act not 1) it is accepted: info shown,
	/// challenger stored, 12 s countdown. If a request from the same player is held in type 2, the
	/// random keys decide: a higher local key keeps its own, a lower one yields and accepts, equal
	/// keys clear both. Anything else is refused with mode 4.
	/// </summary>
	void FromRemoteMissionDuelCheckSet(Hashtable evData)
	{
		if (sm.typeMission == 2 || sm.typeMission == 3) {
			if (sm.mission2_act == 2) {
				StartCoroutine(MissionDuelTargetDeselect(3f, userHashPrivate, (string)evData["playerFirst"], 1));
				return;
			}
		}
		
		if (sm.mission2_act != 1) {
			b_info_enabled = true;
			guiTInfo.enabled = true;
		
			sm.mission2_target_name = (string)evData["playerFirst"];
			sm.mission2_target_nick = (string)evData["playerFirstNick"];
			sm.mission2_target_transform = (Transform)evData["playerFirstTransform"];
			
			if (sm.typeMission == 2 || sm.typeMission == 3) {
				sm.typeMission = 0;
			}
			sm.mission2_act = 1;
		
			infoTimerLeft = infoTimerLeftDefault;

		} else {	
			if (sm.typeMission == 2 && sm.mission2_act == 1) {	
				if (sm.mission2_target_name == (string)evData["playerFirst"]) {
					if (sm.mission2_randomKey > (int)evData["randomKey"]) {
					} else if (sm.mission2_randomKey < (int)evData["randomKey"]) {
						sm.DeselectMissionDuelClear(4);
						
						b_info_enabled = true;
						guiTInfo.enabled = true;
					
						sm.mission2_target_name = (string)evData["playerFirst"];
						sm.mission2_target_nick = (string)evData["playerFirstNick"];
						sm.mission2_target_transform = (Transform)evData["playerFirstTransform"];
						
						sm.typeMission = 0;
						
						sm.mission2_act = 1;
					
						infoTimerLeft = infoTimerLeftDefault;
					} else {
						sm.DeselectMissionDuelClear_net(userHashPrivate, sm.mission2_target_name, 3);
						sm.DeselectMissionDuelClear(4);
					}
				} else {
					StartCoroutine(MissionDuelTargetDeselect(3f, userHashPrivate, (string)evData["playerFirst"], 4));
				}
			} else {
				StartCoroutine(MissionDuelTargetDeselect(3f, userHashPrivate, (string)evData["playerFirst"], 4));
			}
		}
	}
    
	/// <summary>
	/// Confirms the accepted duel by naming the challenger as first player and hides the info
	/// panel.
	/// </summary>
	public void StartMissionTargetDuel()
	{
		Hashtable ht = new Hashtable();
		ht.Add("playerFirst", sm.mission2_target_name);
		ht.Add("playerSecondNick", userNick);
		
		SendMessage("MissionDuelStartSet", ht, SendMessageOptions.DontRequireReceiver);
		
		b_info_enabled = false;
		guiTInfo.enabled = false;
	}
	
	/// <summary>
	/// Only the player named as first, still in type 2 and not yet at act 2, starts the duel;
	/// otherwise it clears with mode 4, or mode 5 if the message was meant for someone else.
	/// </summary>
	public void FromRemoteMissionDuelStartSet(Hashtable evData)
	{
		if (userHashPrivate == ((string)evData["playerFirst"])) {
			
			if ((sm.typeMission == 2) && (sm.mission2_act != 2)) {
				sm.mission2_target_name = (string)evData["playerSecond"];
				sm.mission2_target_nick = (string)evData["playerSecondNick"];
				sm.mission2_target_transform = (Transform)evData["playerSecondTransform"];
			
				sm.StartMissionDuelFirstPlayer();
			} else {
				sm.DeselectMissionDuelClear_net(userHashPrivate, sm.mission2_target_name, 4);
			}
		} else {
			sm.DeselectMissionDuelClear_net(userHashPrivate, sm.mission2_target_name, 5);
		}
	}
	
	public void DeselectMissionDuelClear_net_start(string _fromPlayer, string _toPlayer, int _mode)
	{
		Hashtable ht = new Hashtable();
		ht.Add("fromPlayer", _fromPlayer);
		ht.Add("toPlayer", _toPlayer);
		
		ht.Add("modeDeselect", _mode);
		
		SendMessage("DeselectMissionDuelClear_net_start_local", ht, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Only a message from the current duel partner uses its mode: 1 switches at once with code 5,
	/// 2 after 5 s with code 5, 3 to 5 with code 6, 6 after 5 s with code 9 plus a mission text
	/// reset, others code 7. A message from anyone else gives code 6.
	/// </summary>
	public void DeselectMissionDuelClear_net_end(Hashtable evData)
	{
		if (sm.mission2_target_name == ((string)evData["fromPlayer"])) {
			
			if ((int)evData["modeDeselect"] == 1) {
				
				sm.SetTimeOut_switch_act2_ext(0f, 5, 0, 0, true);
				
			} else if ((int)evData["modeDeselect"] == 2) {
				
				if (sm.typeMission == 3) {
					sm.SetTimeOut_switch_act2_ext(5f, 5, 0, 0, true);
 				} else if (sm.typeMission == 2) {
					sm.SetTimeOut_switch_act2_ext(5f, 5, 0, sm.typeMission, true);
				}

			} else if ((int)evData["modeDeselect"] == 3) {
				
				sm.SetTimeOut_switch_act2_ext(0f, 6, 0, 0, true);
			
		
			} else if ((int)evData["modeDeselect"] == 4) {
			
				sm.SetTimeOut_switch_act2_ext(0f, 6, 0, 0, true);
			
			} else if ((int)evData["modeDeselect"] == 5) {
			
				sm.SetTimeOut_switch_act2_ext(0f, 6, 0, 0, true);
			
			} else if ((int)evData["modeDeselect"] == 6) {
				
				sm.SetTimeOut_switch_act2_ext(5f, 9, 0, 0, true);
				sm.Fnc_Set_MissionTextName(0);
			} else {
				sm.SetTimeOut_switch_act2_ext(0f, 7, 0, 0, true);
			}
		} else {
			sm.SetTimeOut_switch_act2_ext(0f, 6, 0, 0, true);
		}
	}
	
	public void MissionTargetDuelStartDeselect(string _fromPlayer, string _toPlayer, int _mode)
	{
		Hashtable ht = new Hashtable();
		ht.Add("fromPlayer", _fromPlayer);
		ht.Add("toPlayer", _toPlayer);
		
		ht.Add("modeDeselect", _mode);
		
		SendMessage("MissionTargetDuelStartDeselect_local", ht, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Mode 1 from the current partner retries the search in 2 s; a message from anyone else
	/// retries in 0.5 s.
	/// </summary>
	public void MissionTargetDuelEndDeselect(Hashtable evData)
	{
		if (sm.mission2_target_name == ((string)evData["fromPlayer"])) {
			
			if ((int)evData["modeDeselect"] == 1) {
				
				sm.timerSearchMission = 2f;
				
			} else {
			
			}
		} else {
			sm.timerSearchMission = 0.5f;
		}
	}
	
	/// <summary>
	/// Clears the mission target along with the aimed target, unlike DeSelectTarget, and skips
	/// notifying the target's parent.
	/// </summary>
	public void DeSelectMissionTarget()
	{
		targetForPlayer = false;
		canattack = false;
		target = null;
		missionTarget = null;
		selectedTarget = null;
		
		sot = null;
		
		ma = gameObject.GetComponentInChildren<MachineGun>();
		ma.target = null;
	}
	
	/// <summary>
	/// Typing and act are kept when sm.bool_mission_act_exception is set; the duel is cleared with
	/// the given outcome either way.
	/// </summary>
	public void FinishMissionDuel(int outcome)
	{
		sm.timerdown = 0f;
		
		if (!sm.bool_mission_act_exception) {
			sm.typeMission = 0;
			sm.mission2_act = 0;
		}
		
		sm.DeselectMissionDuelClear(outcome);
	}
	
	public void SetActorServer(Transform t)
	{
		ActorServer = t;
	}
	
	/// <summary>
	/// Score handlers call this first so userMoney starts from the stored value before anything is
	/// added.
	/// </summary>
	private void GetGamePrefs()
	{
		userHashPrivate = PlayerPrefs.GetString("userHashPrivate");
		userHashGame = PlayerPrefs.GetString("userHashGame");
		userRating = PlayerPrefs.GetString("userRating");
		userMoney = PlayerPrefs.GetInt("userMoney");
		userNick = PlayerPrefs.GetString("userName");
	}
	
	/// <summary>
	/// Byte key 78 holds names, with [1] the victim and [2] Pl or Ai; key 77 holds amounts, with
	/// [0] the money. A repeat report for the last victim is ignored. Each kill adds 1 to the
	/// rating score.
	/// </summary>
	void ScorePlus(Hashtable h)
	{
		GetGamePrefs();
		string[] names = (string[])h[(byte)78];
		if (lastAttname != names[1]) {
			
			int[] amounts = (int[])h[(byte)77];
			userMoney += amounts[0];
			PlayerPrefs.SetInt("userMoney", userMoney);
			PlayerPrefs.SetInt("userRatingScore", PlayerPrefs.GetInt("userRatingScore") + 1);
			UpdatePlayerRating();
			SendMessage("SetRating", PlayerPrefs.GetString("userRating"), SendMessageOptions.DontRequireReceiver);
			
			mm.GetPrefAtt(0);
			lastAttname = names[1];
			if (names[2] == "Pl") {
				PlayerPrefs.SetInt("userFragPl", PlayerPrefs.GetInt("userFragPl") + 1);
			} else if (names[2] == "Ai") {
				PlayerPrefs.SetInt("userFragAi", PlayerPrefs.GetInt("userFragAi") + 1);
			}

			if (missionTarget != null) {
				if (sot != null && sot.actorName == lastAttname) {
					DeSelectMissionTarget();
				} else {
					DeSelectTarget();
				}
			} else {
				DeSelectTarget();
			}
		}
	}
	
	/// <summary>
	/// Reloads prefs, then forwards the table to this object's components.
	/// </summary>
	private void SetPlus_money_score(Hashtable _ht)
	{
		GetGamePrefs();
		SendMessage("SetPlus_money_score_playerlocal", _ht, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Keys: scoreplus, modeplayer, ActorName and, for player kills, position. Score and frags are
	/// updated, then mission progress depends on typeMission: killing the mission 1 target or the
	/// duel partner completes it, any other kill just drops the aim.
	/// </summary>
	private void Plus_MoneyScore(Hashtable _ht)
	{
		GetGamePrefs();
		PlayerPrefs.SetInt("userRatingScore", PlayerPrefs.GetInt("userRatingScore") + (int)_ht["scoreplus"]);
		UpdatePlayerRating();
		SendMessage("SetRating", PlayerPrefs.GetString("userRating"), SendMessageOptions.DontRequireReceiver);
		
		if ((string)_ht["modeplayer"] == "Pl") {
			PlayerPrefs.SetInt("userFragPl", PlayerPrefs.GetInt("userFragPl") + 1);
		} else if ((string)_ht["modeplayer"] == "Ai") {
			PlayerPrefs.SetInt("userFragAi", PlayerPrefs.GetInt("userFragAi") + 1);
		}
		
		if (sm.typeMission == 0) {
			DeSelectTarget();
		} else if (sm.typeMission == 1) {
			if (sot != null && sot.actorName == (string)_ht["ActorName"]) {
				sm.mission1_completed++;
				DeSelectMissionTarget();
				sm.mission1_act = 1;
			} else {
				DeSelectTarget();
			}
		} else if (sm.typeMission == 2 || sm.typeMission == 3) {
			if (sm.mission2_act == 2) {
				if (sm.mission2_target_name == (string)_ht["ActorName"]) {
					PlayerPrefs.SetInt("userMissionCompletedDuel", PlayerPrefs.GetInt("userMissionCompletedDuel") + 1);
					sm.SetTimeOut_switch_act2_ext(5f, 7, 0, 0, true);
					FinishMissionDuel(2);
					DeSelectMissionTarget();
				} else {
					DeSelectTarget();
				}
			} else {
				DeSelectTarget();
			}
		} else {
			DeSelectTarget();
		}
		
		
		mm.GetPrefAtt(0);
		
		
		// Only player kills drop a bonus: a prefab picked by mm.SelectBonusType is spawned at the
		// victim's position.
		if ((string)_ht["modeplayer"] == "Pl") {
			int bonusType = mm.SelectBonusType();
			Vector3 bonusPosition = GetPosition((float[])_ht["position"]);
			tBonus = (Transform)Instantiate((Transform)mm.gp.prefab_bonus_model_ht[bonusType], bonusPosition, Quaternion.identity);
		}
	}
	
	public static Vector3 GetPosition(float[] values)
	{
		return new Vector3(values[0], values[1], values[2]);
	}
	
	/// <summary>
	/// Offline variant: no SetRating message, no duel handling and no bonus drop.
	/// </summary>
	private void Plus_MoneyScore_offline(Hashtable _ht)
	{
	
		GetGamePrefs();
		
		PlayerPrefs.SetInt("userRatingScore", PlayerPrefs.GetInt("userRatingScore") + (int)_ht["scoreplus"]);
		UpdatePlayerRating();
		if ((string)_ht["modeplayer"] == "Pl") {
			PlayerPrefs.SetInt("userFragPl", PlayerPrefs.GetInt("userFragPl") + 1);
		} else if ((string)_ht["modeplayer"] == "Ai") {
			PlayerPrefs.SetInt("userFragAi", PlayerPrefs.GetInt("userFragAi") + 1);
		}
		
		if (sm.typeMission == 0) {
			DeSelectTarget();
		} else if (sm.typeMission == 1) {
			if (sot != null && sot.actorName == (string)_ht["ActorName"]) {
				sm.mission1_completed++;
				DeSelectMissionTarget();
				sm.mission1_act = 1;
			} else {
				DeSelectTarget();
			}
		} else {
			DeSelectTarget();
		}
		
		mm.GetPrefAtt(0);
	}
	
	/// <summary>
	/// Converts an int-keyed report (0 money, 1 to 3 names) into the byte-keyed form ScorePlus
	/// reads and forwards it; h[0] must parse as an int.
	/// </summary>
	private void SetScorePlusPM(Hashtable h)
	{
		GetGamePrefs();
		int[] amounts = new int[1];
		amounts[0] = int.Parse(h[0].ToString());
		string[] names = new string[3];
		names[0] = h[1].ToString();
		names[1] = h[2].ToString();
		names[2] = h[3].ToString();
		Hashtable report = new Hashtable();
		report.Add((byte)77, amounts);
		report.Add((byte)78, names);
		
		SendMessage("SetScorePlusLO", report, SendMessageOptions.DontRequireReceiver);
	}
	
	
	
	/// <summary>
	/// Acts only when key 1 matches this player's id; key 0 is the money as an int, key 2 the
	/// victim and key 3 Pl or Ai.
	/// </summary>
	private void ScorePlusOFF(Hashtable h)
	{
		GetGamePrefs();
		string receiver = (string)h[1];
		if (userHashPrivate == receiver) {
			
			Debug.Log("FROM ScorePlusOFF");
			
			int money = (int)h[0];
			
			string victimName = (string)h[2];
			string victimKind = (string)h[3];
			
			userMoney += money;
			
			if (victimKind == "Ai") {
				PlayerPrefs.SetInt("userFragAi", PlayerPrefs.GetInt("userFragAi") + 1);
			} else if (victimKind == "Pl") {
				PlayerPrefs.SetInt("userFragPl", PlayerPrefs.GetInt("userFragPl") + 1);
			}
			
			PlayerPrefs.SetInt("userMoney", userMoney);
			PlayerPrefs.SetInt("userRatingScore", PlayerPrefs.GetInt("userRatingScore") + 1);
			UpdatePlayerRating();
			
			mm.GetPrefAtt(0);
					
			if (missionTarget != null) {
				if (sot != null && victimName == sot.actorName) {
					DeSelectMissionTarget();
				} else {
					DeSelectTarget();
				}
			} else {
				DeSelectTarget();
			}
		}
	}
	
    /// <summary>
    /// Maps the stored score to a rating string: 260 falls in 250 to 699 and gets _Rating_3, and
    /// negative scores get _Rating_1. Only PlayerPrefs is written; callers send SetRating
    /// themselves.
    /// </summary>
    private void UpdatePlayerRating()
	{
		int ratingScore = PlayerPrefs.GetInt("userRatingScore");
		string rating = string.Empty;
		
		if ( ratingScore >= 9999 ) {
			rating = mm.lg._Rating_8;
		} else if ( ratingScore <= 9998 && ratingScore >= 5000 ) {
			rating = mm.lg._Rating_7;
		} else if ( ratingScore <= 4999 && ratingScore >= 3000 ) {
			rating = mm.lg._Rating_6;
		 
		} else if ( ratingScore <= 2999 && ratingScore >= 1500 ) {
			rating = mm.lg._Rating_5;
		 
		} else if ( ratingScore <= 1499 && ratingScore >= 700 ) {
			rating = mm.lg._Rating_4;
		 
		} else if ( ratingScore <= 699 && ratingScore >= 250 ) {
			rating = mm.lg._Rating_3;
		 
		} else if ( ratingScore <= 249 && ratingScore >= 4 ) {
			rating = mm.lg._Rating_2;
		 
		} else if ( ratingScore <= 3 && ratingScore >= 0 ) {
			rating = mm.lg._Rating_1;
			
		} else {
			rating = mm.lg._Rating_1;
		}
		
		PlayerPrefs.SetString("userRating", rating);
	}
	
	/// <summary>
	/// Adds the bonus to both money and the separate bonus total, then starts the money text slide.
	/// </summary>
	public void PlusBonusScore(int _bonusscore)
	{
		Fnc_PlusMoney(_bonusscore);
		
		PlayerPrefs.SetInt("userBonusScore", PlayerPrefs.GetInt("userBonusScore") + _bonusscore);
		
		mm.GetPrefAtt(0);
		
		Move_CameraGUI_InGame_pre();
	}
	
	/// <summary>
	/// Adds to the stored money, not to the userMoney field, which stays as it was until
	/// GetGamePrefs reloads it.
	/// </summary>
	public void Fnc_PlusMoney(int _money)
	{				
		PlayerPrefs.SetInt("userMoney", PlayerPrefs.GetInt("userMoney") + _money);

		Move_CameraGUI_InGame_pre();
	}
	
	/// <summary>
	/// Rocket bonus amount comes from key 1 of the bonus value table and must be an int.
	/// </summary>
	public void Fnc_PlusRoket()
	{
		gm.SetEqAmmoRocket((int)gp.prefab_bonus_value_ht[1]);
	}
	
	/// <summary>
	/// Bullets are capped at the maximum: 180 plus a bonus of 50 with a maximum of 200 leaves 200.
	/// The result is saved.
	/// </summary>
	public void Fnc_PlusBullet()
	{
		if (ma.bulletsLeft + (int)gp.prefab_bonus_value_ht[2] <= mm.att_gunnery_maxammo) {
			ma.bulletsLeft = ma.bulletsLeft + (int)gp.prefab_bonus_value_ht[2];
		} else {
			ma.bulletsLeft = mm.att_gunnery_maxammo;
		}
		
		PlayerPrefs.SetInt("eqAmmoGunnery", ma.bulletsLeft);
	}
	
	/// <summary>
	/// Puts the text back at its rest position and starts it moving toward lower z.
	/// </summary>
	private void Move_CameraGUI_InGame_pre()
	{
		mm.RightText.transform.localPosition = new Vector3(gp.value_cameragui_rt_x, gp.value_cameragui_rt_y, gp.value_cameragui_rt_z);
		_cameragui_move_bool = true;
		
		_value_cameragui_rt_stepmove = gp.value_cameragui_rt_stepmove * -1;
	}
	
	/// <summary>
	/// The text moves down in z until it reaches 22 or below, then the step turns positive; once it
	/// is back above its rest z while rising, the flag clears after this last step is applied.
	/// </summary>
	private void Move_CameraGUI_InGame()
	{	
		if (mm.RightText.transform.localPosition.z > 22f) {
			if (_value_cameragui_rt_stepmove < 0) {
			} else {
				if (mm.RightText.transform.localPosition.z > gp.value_cameragui_rt_z) {
					_cameragui_move_bool = false;
				}
			}
		} else {
			if (_value_cameragui_rt_stepmove < 0) {
				_value_cameragui_rt_stepmove *= (-1);
			} else {
			}
		}
		
		mm.RightText.transform.localPosition = new Vector3(mm.RightText.transform.localPosition.x, mm.RightText.transform.localPosition.y, mm.RightText.transform.localPosition.z + _value_cameragui_rt_stepmove);
	}
	
	private string resultHash;
	/// <summary>
	/// Builds a string of hashLength characters, each drawn from the 61-entry table (Range excludes
	/// 61). At least one character is returned even when hashLength is 1 or less. The result is
	/// also kept in resultHash.
	/// </summary>
	private string GenerateHash(int hashLength)
	{			
		string[] hashChars = new string[61];
		hashChars[0] = "a";
		hashChars[1] = "b";
		hashChars[2] = "c";
		hashChars[3] = "d";
		hashChars[4] = "e";
		hashChars[5] = "f";
		hashChars[6] = "g";
		hashChars[7] = "h";
		hashChars[8] = "i";
		hashChars[9] = "j";
		hashChars[10] = "k";
		hashChars[11] = "l";
		hashChars[12] = "m";
		hashChars[13] = "n";
		hashChars[14] = "o";
		hashChars[15] = "p";
		hashChars[16] = "q";
		hashChars[17] = "r";
		hashChars[18] = "s";
		hashChars[19] = "t";
		hashChars[20] = "u";
		hashChars[21] = "v";
		hashChars[22] = "w";
		hashChars[23] = "x";
		hashChars[24] = "y";
		hashChars[25] = "z";
		hashChars[26] = "A";
		hashChars[27] = "B";
		hashChars[28] = "C";
		hashChars[29] = "D";
		hashChars[30] = "E";
		hashChars[31] = "F";
		hashChars[32] = "G";
		hashChars[33] = "H";
		hashChars[34] = "I";
		hashChars[35] = "J";
		hashChars[36] = "K";
		hashChars[37] = "L";
		hashChars[38] = "M";
		hashChars[39] = "N";
		hashChars[40] = "O";
		hashChars[41] = "P";
		hashChars[42] = "Q";
		hashChars[43] = "R";
		hashChars[44] = "S";
		hashChars[45] = "T";
		hashChars[46] = "U";
		hashChars[47] = "V";
		hashChars[48] = "W";
		hashChars[49] = "X";
		hashChars[50] = "Y";
		hashChars[51] = "Z";
		hashChars[52] = "1";
		hashChars[53] = "2";
		hashChars[54] = "3";
		hashChars[55] = "4";
		hashChars[56] = "5";
		hashChars[57] = "6";
		hashChars[58] = "7";
		hashChars[59] = "8";
		hashChars[60] = "9";
		
		resultHash = hashChars[UnityEngine.Random.Range(0, 61)];
		while (resultHash.Length < hashLength) {
			resultHash += hashChars[UnityEngine.Random.Range(0, 61)];
		}
		return resultHash;
	}
}
