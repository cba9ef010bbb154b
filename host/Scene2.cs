// Scene 2, the battle: the managers, the player's aircraft with its weapons, damage control and
// free-place marker, the HUD, the cameras and 3D texts, the garage, the usePhoton and AIControl
// objects, and (Prefabs.cs) the maps, rockets, detonator, bonuses, M4 target, bot and remote player.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Objects are created section by section and cross-wired only once they all exist. Because of
	/// this, the managers made first are filled in at the end.
	/// </summary>
	public static void BuildBattle()
	{
		// ---- managers ----
		Game_Parameters gp = Parameters();
		Lang_game lg = Language();
		GameObject mmGo = Obj("MainManager", null, 0, 0, 0, "MainManager");
		MainManager mm = mmGo.AddComponent<MainManager>();
		// The UsePhoton tag is how Program.Look finds this object through FindWithTag.
		GameObject upGo = Obj("usePhoton", null, 0, 0, 0, "UsePhoton");
		usePhoton up = upGo.AddComponent<usePhoton>();
		GameObject aiGo = Obj("AIControl", null, 0, 0, 0, "AIControl");
		AIControlLocal aictrl = aiGo.AddComponent<AIControlLocal>();
		StartMission sm = Obj("StartMission").AddComponent<StartMission>();

		// ---- cameras, 3D texts, blackout plane ----
		GameObject cam = Camera("Main Camera", null, 0, 12000, -10);
		// The camera's follow target and damage control are set later, once the player exists.
		WowCameraMyC wcm = cam.AddComponent<WowCameraMyC>();
		// An opaque black plane 0.5 in front of the main camera; it is handed to MainManager as
		// blackplane.
		GameObject black = Obj("blackplane", cam, 0, 0, 0.5f);
		MeshRenderer blackRenderer = black.AddComponent<MeshRenderer>();
		blackRenderer.material = Mat("blackplane");
		blackRenderer.material.SetColor("_Color", new Color(0, 0, 0, 1));

		// Both GUI cameras are untagged, so only the main camera carries MainCamera. They sit at y
		// −5000 and −6000, apart from the world at 12000 and the garage near 9971.
		GameObject guiInGame = Camera("GUICamera_InGame", null, 0, -5000, 0, "Untagged");
		TextMesh rightText = Text3D("RightText", guiInGame, 13.5f, 11f, 24f);
		TextMesh missionText = Text3D("MissionTextMain", guiInGame, -4f, 8f, 27f);
		TextMesh bonusScore = Text3D("BonusScore", guiInGame, 0f, 4f, 27f);
		GameObject guiGarage = Camera("GUICamera_Garage", null, 0, -6000, 0, "Untagged");
		TextMesh cost = Text3D("cost", guiGarage, -4f, -3f, 12f);
		TextMesh usermoney = Text3D("usermoney", guiGarage, 4f, 4f, 12f);
		TextMesh usernick = Text3D("usernick", guiGarage, -4f, 4f, 12f);
		// Order matters: Style takes indices 0–2 as cost, money and nick, and 3–4 as the right
		// text and mission text.
		MyGuiStyle mgs = Style(Obj("MyGuiStyle"), new[] { cost, usermoney, usernick, rightText, missionText });
		GameObject garage = Garage();

		// ---- HUD ----
		GameObject screenGUI = Obj("ScreenGUI");
		GameObject missionGUI = Obj("MissionGUI");
		GuiText("PrefPlayerName", missionGUI, string.Empty);
		GuiText("mission_Distance", missionGUI, string.Empty);
		// The mission header's GameObject is handed to hideHeaderMission.
		GameObject headerGo = GuiText("mission_Text", missionGUI, string.Empty).gameObject;
		Obj("hideHeaderMission", missionGUI).AddComponent<hideHeaderMission>().mission_Text = headerGo;

		// ---- prefabs ----
		Transform rocketModel = LocoRocket();
		// This single detonator prefab is shared by the player, the bot and the remote player.
		Transform detonator = Detonator();
		// An empty prefab, passed later to usePhoton as GameObjectEmpty.
		Transform emptyModel = Engine.MakePrefab(Obj("GameObjectEmpty")).transform;
		// Arguments are centre x, ground top, centre z, size x and size z; map3 is 1000×700 with
		// its ground at 1200.
		gp.prefab_map3 = Map("map3", 525.5f, 1200f, 1066f, 1000f, 700f);
		gp.prefab_map4 = Map("map4", -28f, 750f, 434.5f, 1100f, 1000f);
		gp.prefab_bonus_model_1 = Bonus<bonus_pickup_money>("bonus_money");
		gp.prefab_bonus_model_2 = Bonus<bonus_pickup_missile>("bonus_missile");
		gp.prefab_bonus_model_3 = Bonus<bonus_pickup_bullet>("bonus_bullet");
		gp._t_M4_target_model = Bonus<Miss_M4>("M4");

		// ---- the player's aircraft ----
		GameObject pl = Obj("Soldier", null, 0, 12000, 0, "Player");
		Rigidbody rb = pl.AddComponent<Rigidbody>();
		rb.useGravity = false;
		// Drag 3 slows the gravity-free body whenever no force pushes it.
		rb.drag = 3f;
		Box(pl, 3f, 1.5f, 4f, true);                      // the "Player" collider pickups, M4 and the shop see
		pl.AddComponent<AudioSource>();
		_PlayerMainClass pmc = pl.AddComponent<_PlayerMainClass>();
		RadarC rc = pl.AddComponent<RadarC>();
		GameObject drone = Obj("drone", pl, 0, 0, 0, "drone");   // the hull: buildings, rays and shots
		Box(drone, 2.5f, 1f, 3.5f, false);
		GetDamagePlayer hull = drone.AddComponent<GetDamagePlayer>();
		GameObject dronemodel = Obj("dronemodel", drone);
		GameObject dead = Obj("Dead", pl);
		GameObject health = Obj("Health", pl);
		// DamageControl is nested under Health, not directly under the player.
		Player_DamageControl pdm = Obj("DamageControl", health).AddComponent<Player_DamageControl>();
		GameObject mgHolder = Obj("MachineGun", pl, 0, 0, 0, "MachineGun");
		GameObject gunManGo = Obj("GunMan", mgHolder);
		GunMan gm = gunManGo.AddComponent<GunMan>();
		GameObject gun = Obj("Gun", gunManGo, 0, 0, 2.5f);
		gun.AddComponent<AudioSource>();
		MachineGun ma = gun.AddComponent<MachineGun>();
		GameObject weapons = Obj("Weapons", pl);
		// The thrust sound source sits 2 behind the player.
		GameObject thrust = Obj("thrust", pl, 0, 0, -2f);
		thrust.AddComponent<AudioSource>();
		GameObject moveGo = Obj("MoveTrigger", pl);
		// A 16-cube trigger, much larger than the player's 3×1.5×4 pickup box.
		Box(moveGo, 16f, 16f, 16f, true);
		MoveTrigger mt = moveGo.AddComponent<MoveTrigger>();
		Box(Obj("Mark_Player", pl, 0, 0, 0, "Mark_Player"), 4f, 4f, 4f, true);
		// The view-distance box (MainManager sizes it) only served scene-streaming scripts this scene
		// does not hold; without layers it would open the shop from afar, so it stays switched off.
		BoxCollider mbb2 = Box(Obj("MarkBorderBody_2", pl), 1f, 1f, 1f, true);
		mbb2.enabled = false;

		GameObject fpGo = Obj("Go_Mark_Pl_FreePlace", pl);
		Mark_Pl_FreePlace mplfp = fpGo.AddComponent<Mark_Pl_FreePlace>();
		GameObject fpB = Obj("FreePlaceBuildings", fpGo);
		// Three 30-cube triggers check for buildings, players and AI players at the spawn point;
		// each checker gets a reference back to mplfp.
		Box(fpB, 30f, 30f, 30f, true);
		Check_Pl_FreePlace_Buildings cplfb = fpB.AddComponent<Check_Pl_FreePlace_Buildings>();
		GameObject fpP = Obj("FreePlacePlayers", fpGo);
		Box(fpP, 30f, 30f, 30f, true);
		Check_Pl_FreePlace_Players cplfp = fpP.AddComponent<Check_Pl_FreePlace_Players>();
		GameObject fpA = Obj("FreePlaceAIPlayers", fpGo);
		Box(fpA, 30f, 30f, 30f, true);
		Check_Pl_FreePlace_AIPlayers cplfaip = fpA.AddComponent<Check_Pl_FreePlace_AIPlayers>();
		mplfp.mm = mm;
		mplfp.cplfb = cplfb;
		mplfp.cplfp = cplfp;
		mplfp.cplfaip = cplfaip;
		mplfp.SoldierLoco = pl;
		mplfp.FreePlaceBuildings = fpB;
		mplfp.FreePlacePlayers = fpP;
		cplfb.mplfp = mplfp;
		cplfp.mplfp = mplfp;
		cplfaip.mplfp = mplfp;

		// ---- HUD elements, named as _PlayerMainClass reads them ----
		pmc.guiTSpeedUp = GuiTex("guiTSpeedUp", screenGUI);
		pmc.guiTSpeedDown = GuiTex("guiTSpeedDown", screenGUI);
		pmc.guiTButtonFire = GuiTex("guiTButtonFire", screenGUI);
		pmc.guiTButtonFireRocket = GuiTex("guiTButtonFireRocket", screenGUI);
		pmc.guiTButtonFireRocketHourglass = GuiTex("guiTButtonFireRocketHourglass", screenGUI);
		pmc.guiTJournal = GuiTex("guiTJournal", screenGUI);
		pmc.guiTCalibr2 = GuiTex("guiTCalibr2", screenGUI);
		pmc.guiTInfo = GuiTex("guiTInfo", screenGUI);
		pmc.guiTWarn = GuiTex("guiTWarn", screenGUI);
		pmc.guiTSett = GuiTex("guiTSett", screenGUI);
		pmc.guiTShop = GuiTex("guiTShop", screenGUI);
		pmc.guiTRocketbar = GuiTex("guiTRocketbar", screenGUI);
		// The health bars belong to the damage control, not to _PlayerMainClass, and both sit on
		// ScreenGUI.
		pdm.guiTHealthbar2 = GuiTex("guiTHealthbar2", screenGUI);
		pdm.guiTHealthbar2empty = GuiTex("guiTHealthbar2empty", screenGUI);
		sm.leftArrow = GuiTex("leftArrow", missionGUI).gameObject;
		sm.rightArrow = GuiTex("rightArrow", missionGUI).gameObject;
		sm.guiTMtargetForPlayer = GuiTex("guiTMtargetForPlayer", missionGUI);

		// ---- inspector references ----
		pmc.mm = mm;
		pmc.sm = sm;
		pmc.gp = gp;
		pmc.dm = pdm;
		// dm and pl_dc point to the same Player_DamageControl.
		pmc.pl_dc = pdm;
		pmc.gm = gm;
		pmc.ma = ma;
		pmc.rc = rc;
		pmc.mt = mt;
		pmc.mgs = mgs;
		pmc.go_thrust = thrust;
		pmc.Weapons = weapons;
		pmc.tRocketModel = rocketModel;
		pmc.needleTex = Tex("needleTex");

		// The radar is centred on the player's own transform.
		rc.centerObject = pl.transform;
		rc.blip = Tex("blip");
		rc.blipChasing = Tex("blipChasing");
		rc.radarBG = Tex("radarBG");
		rc.shopTexture = Tex("shopTexture");

		// local true tells the shared damage, gun and machine-gun scripts that this is the
		// player's own aircraft.
		pdm.local = true;
		pdm.Soldier = pl;
		pdm.Soldier_drone = drone;
		pdm.Soldier_drone_modelX = dronemodel;
		pdm.deadGO = dead;
		pdm.tDetModel = detonator;
		pdm.Go_Mark_Pl_FreePlace = fpGo;
		pdm.mplfp = mplfp;
		hull.pdmc = pdm;

		gm.mm = mm;
		gm.local = true;
		gm.MachineGun = gun;
		gm.ma = ma;
		ma.pmc = pmc;
		ma.mm = mm;
		ma.Soldier = pl;
		ma.local = true;
		ma.shotingEmitter = Obj("shotingEmitter", gun);   // the muzzle flash; its switch-off also sends the fire stop

		mt.mm = mm;
		mt.pmc = pmc;
		mt.BonusScore = bonusScore;

		wcm.target = pl.transform;
		wcm.pdm = pdm;

		sm.Soldier = pl;
		sm.mgs = mgs;
		sm.mm = mm;
		sm.pmc = pmc;

		// false puts MainManager in battle mode; the menu scene sets it to true.
		mm.startLobby = false;
		mm.gp = gp;
		mm.Language = lg.gameObject;
		mm.lg = lg;
		mm.mgs = mgs;
		mm.pdm = pdm;
		mm.up = up;
		mm._usePhoton = upGo;
		mm.sm = sm;
		mm.pmc = pmc;
		mm.aictrl = aictrl;
		mm.ma = ma;
		mm.wcm = wcm;
		mm.dronemodel = dronemodel.transform;
		mm.camera_t = cam.transform;
		mm.go_camera_guigarage = guiGarage;
		mm.go_camera_guiingame = guiInGame;
		mm.ScreenGUI = screenGUI;
		mm.obj_garage = garage;
		mm.blackplane = black;
		mm.cost = cost;
		mm.usermoney = usermoney;
		mm.usernick_textmesh = usernick;
		mm.RightText = rightText;
		mm.MissionTextMain = missionText;
		// MainManager receives the disabled view-distance collider.
		mm.mbb2 = mbb2;
		// ManagerArt also adds the AudioSource to MainManager's object.
		ManagerArt(mm);

		// ---- bots and online play ----
		Transform bot = Bot(detonator);
		aictrl.mm = mm;
		aictrl.up = up;
		// The same bot prefab goes to both AIControlLocal and usePhoton (AiModelForCPU).
		aictrl.tAIModel = bot;
		aictrl.Soldier = pl;

		up.mm = mm;
		up.Soldier = pl;
		up.Player = pl.transform;
		up.AiModelForCPU = bot;
		up.GameObjectEmpty = emptyModel;
		// The remote player prefab is built last, with the shared detonator, and brings its own
		// remote rocket launcher.
		up.PlayerRemoteModel = RemotePlayer(detonator);
	}
}
