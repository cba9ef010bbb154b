// The battle scene's prefabs: maps, rocket launchers, detonator, bonuses, M4 target, the bot
// (AIControlLocal.tAIModel) and the remote player (usePhoton). Each is taken out of the scene
// with Engine.MakePrefab; those that start on activation are saved inactive.
using UnityEngine;

public static partial class Scenes
{
	// A map at the origin: ground "terrain" (top at groundTop), three buildings rising 90 above it,
	// the "Center" spawn look-at point and a shop zone, inside MainManager's room box for the map.
	static Transform Map(string name, float cx, float groundTop, float cz, float sizeX, float sizeZ)
	{
		// The map root is left untagged at the origin; every part below is placed as an offset
		// from (cx, groundTop, cz), so one builder serves both maps.
		GameObject map = Obj(name);
		// The terrain's centre sits 50 below groundTop and its box is 100 high, so the top face
		// lands exactly on groundTop; for map3 (groundTop 1200) the box spans 1100 to 1200.
		GameObject terrain = Obj("terrain", map, cx, groundTop - 50f, cz, "Plane");
		Box(terrain, sizeX, 100f, sizeZ, false);
		// Each row is an x, z offset from (cx, cz) for one building, so the loop count of 3 must
		// match the row count.
		float[,] spots = { { -120f, -80f }, { 110f, 60f }, { 0f, 170f } };
		for (int i = 0; i < 3; i++) {
			// A centre 45 above the ground with a 90-high solid box puts each building's base on
			// the ground and its roof at groundTop + 90.
			GameObject b = Obj("Building_" + (i + 1), map, cx + spots[i, 0], groundTop + 45f, cz + spots[i, 1], "Building");
			Box(b, 30f, 90f, 30f, false);
		}
		// At groundTop + 100, the look-at point sits 10 above the roofs.
		Obj("Center", map, cx, groundTop + 100f, cz, "Center");
		// The shop sits 30% of the map size toward −x and −z from the centre; for map3 that is x
		// 225.5, z 856, at height 1300.
		GameObject shop = Obj("Mark_Shop", map, cx - sizeX * 0.3f, groundTop + 100f, cz - sizeZ * 0.3f, "Mark_Shop");
		Box(shop, 60f, 60f, 60f, true);
		// Every child is built before MakePrefab, so the buildings, Center and shop zone all go
		// into the prefab with the map.
		return Engine.MakePrefab(map).transform;
	}

	// An explosion effect (instantiated by rockets; removes itself through Destroy(.., 4f)).
	static GameObject Explosion(string name)
	{
		// Each call builds a separate effect object, so every rocket prefab gets its own
		// explosions under its own name.
		GameObject go = Obj(name);
		go.AddComponent<AudioSource>();
		return Engine.MakePrefab(go);
	}

	// "Loco_Rocket": inactive root with RocketControlLoco, child "Rocket" with RocketControl; the
	// launch is SetActiveRecursively(true) on the root.
	static Transform LocoRocket()
	{
		GameObject root = Obj("Loco_Rocket");
		RocketControlLoco rcl = root.AddComponent<RocketControlLoco>();
		GameObject rocket = Obj("Rocket", root, 0, 0, 0, "Rocket");
		Rigidbody rb = rocket.AddComponent<Rigidbody>();
		// Gravity is off so physics does not pull the rocket down in flight.
		rb.useGravity = false;
		rocket.AddComponent<AudioSource>();
		RocketControl rc = rocket.AddComponent<RocketControl>();
		// The rocket gets both the root object and the root's RocketControlLoco, which it needs to
		// reach its launcher.
		rc.loco = root;
		rc.rcl = rcl;
		rc.explosion = Explosion("explosion");
		rc.explosion_offSFX = Explosion("explosion_offSFX");
		rc.shootSound = Clip("rocket_shot");
		// The whole tree is deactivated before MakePrefab, so the prefab is saved inactive until
		// the launch switches it on.
		root.SetActiveRecursively(false);
		return Engine.MakePrefab(root).transform;
	}

	// "Remote_Loco_Rocket": the remote player's launcher; its child "Rocket" waits inactive.
	static Transform RemoteLocoRocket()
	{
		GameObject root = Obj("Remote_Loco_Rocket");
		RocketControlLoco rcl = root.AddComponent<RocketControlLoco>();
		GameObject rocket = Obj("Rocket", root, 0, 0, 0, "Rocket");
		// Unlike the local rocket, no Rigidbody is added here.
		rocket.AddComponent<AudioSource>();
		RemoteRocketControl rrc = rocket.AddComponent<RemoteRocketControl>();
		rrc.loco = root;
		rrc.rcl = rcl;
		rrc.explosion = Explosion("explosion_remote");
		rrc.explosion_offSFX = Explosion("explosion_remote_offSFX");
		rrc.shootSound = Clip("rocket_shot");
		// Only the child is deactivated, so the remote launcher root stays active while its rocket
		// waits.
		rocket.SetActiveRecursively(false);
		return Engine.MakePrefab(root).transform;
	}

	// "Loco_Detonator-Tiny 2": the explosion kept under each aircraft, shown on its death.
	static Transform Detonator()
	{
		// Created with no parent and tagged Detonator_Tiny_2; one instance of this prefab is
		// handed to the player, the bot and the remote player.
		GameObject go = Obj("Loco_Detonator-Tiny 2", null, 0, 0, 0, "Detonator_Tiny_2");
		go.AddComponent<AudioSource>();
		// It is deactivated so the prefab is saved inactive.
		go.SetActiveRecursively(false);
		return Engine.MakePrefab(go).transform;
	}

	// A pickup (bonus 1-3) or the M4 target: its script and a trigger.
	static Transform Bonus<T>(string name) where T : Component
	{
		GameObject go = Obj(name);
		// A 1×1×1 trigger is added before the script, so the component of type T finds its
		// collider already present.
		Box(go, 1f, 1f, 1f, true);
		go.AddComponent<T>();
		return Engine.MakePrefab(go).transform;
	}

	// The bot (AIControlLocal.tAIModel), as ai-scene.md section 4 lists it.
	static Transform Bot(Transform detonator)
	{
		// The root is tagged AIEnemyPlayerLoco and gets a 100-cube trigger, so it carries the
		// bot's trigger-driven scripts (Soilder_OnTrigger and the AI classes).
		GameObject root = Obj("SoilderAI", null, 0, 0, 0, "AIEnemyPlayerLoco");
		Box(root, 100f, 100f, 100f, true);
		Soilder_OnTrigger sot = root.AddComponent<Soilder_OnTrigger>();
		AISender ais = root.AddComponent<AISender>();
		AIMainClass aimc = root.AddComponent<AIMainClass>();
		remote_manage_sett_am rmsa = root.AddComponent<remote_manage_sett_am>();

		// The soilder child carries the EnemyPlayer tag and the damage control; the wiring below
		// passes its transform to several scripts.
		GameObject soilder = Obj("EnemyPlayer", root, 0, 0, 0, "EnemyPlayer");
		AI_DamageControl aidc = soilder.AddComponent<AI_DamageControl>();
		GameObject hull = Obj("drone", soilder, 0, 0, 0, "drone");
		// The hull is solid, not a trigger, and matches the player's drone hull (2.5×1×3.5).
		Box(hull, 2.5f, 1f, 3.5f, false);
		// GetDamageAI on the hull is pointed at this bot's AI_DamageControl.
		hull.AddComponent<GetDamageAI>().aidm = aidc;
		GameObject body = Obj("Body", soilder);
		GameObject dronemodel = Obj("dronemodel", body);
		GameObject type = Obj("Type", soilder);
		GameObject weapons = Obj("Weapons", soilder);
		// The gun sits 2.5 ahead on z, beyond the hull's front face at 1.75.
		GameObject gun = Obj("Gun", weapons, 0, 0, 2.5f);
		gun.AddComponent<AudioSource>();
		AIMachineGun aimg = gun.AddComponent<AIMachineGun>();
		GameObject gui = Obj("gui", soilder);
		GUITexture bar = GuiTex("guiTHealthbarActor", gui);
		GUITexture mark = GuiTex("guiTtargetForPlayer", gui);
		GUIText nameText = GuiText("guiTNameActor", gui, "Bot AI");
		// The target point is 2 above the soilder's origin.
		GameObject target = Obj("target", soilder, 0, 2f, 0);

		GameObject radar = Obj("Mark_Radar", root, 0, 0, 0, "Mark_Radar");
		// The Mark_AIPlayer trigger is built in one expression because nothing keeps a reference
		// to it.
		Box(Obj("Mark_AIPlayer", root, 0, 0, 0, "Mark_AIPlayer"), 20f, 20f, 20f, true);
		GameObject fp = Obj("Mark_AI_FreePlace", root);
		Mark_AI_FreePlace maifp = fp.AddComponent<Mark_AI_FreePlace>();
		GameObject fpPlayers = Obj("FreePlacePlayers", fp, 0, 0, 0, "IgnoreGliding");
		// This players check uses a 700 cube, far wider than the 30-cube building check below.
		Box(fpPlayers, 700f, 700f, 700f, true);
		Check_AI_FreePlace_Players cfp = fpPlayers.AddComponent<Check_AI_FreePlace_Players>();
		GameObject fpBuildings = Obj("FreePlaceBuildings", fp, 0, 0, 0, "IgnoreGliding");
		Box(fpBuildings, 30f, 30f, 30f, true);
		Check_AI_FreePlace_Buildings caifb = fpBuildings.AddComponent<Check_AI_FreePlace_Buildings>();

		// Wiring starts only after every object exists, because the scripts reference one another
		// in cycles (sot and ais, maifp and cfp).
		sot.type_ai = true;
		sot.soilder = soilder.transform;
		sot.aimc = aimc;
		sot.ais = ais;
		sot.mfp = maifp;
		sot.Mark_Radar = radar;
		ais.aimc = aimc;
		ais.maifp = maifp;
		ais.sot = sot;
		ais.parent = root;
		ais.soilder = soilder.transform;
		ais.rmsa = rmsa;
		aimc.parent = root;
		aimc.soilder = soilder;
		aimc.gui = gui;
		aimc.ai_dc = aidc;
		aimc.aimg = aimg;
		aimc.ais = ais;
		rmsa.dronemodel = dronemodel.transform;
		aidc.Parent = root;
		// The detonator comes in as a parameter, so all callers share one detonator prefab.
		aidc.tDetModel = detonator;
		aidc.guiTHealthbarActor = bar;
		aidc.guiTtargetForPlayer = mark;
		aidc.guiTNameActor = nameText;
		aidc.target = target.transform;
		aidc.My_gui = gui;
		aidc.SoldierBody = body;
		aidc.GOType = type;
		aidc.GOWeapons = weapons;
		aidc.sot = sot;
		aidc.ais = ais;
		aidc.aimc = aimc;
		aimg.aimc = aimc;
		aimg.ais = ais;
		maifp.ais = ais;
		maifp.caifb = caifb;
		maifp.cfp = cfp;
		maifp.SoilderLoco = root;
		maifp.FreePlaceBuildings = fpBuildings;
		maifp.FreePlacePlayers = fpPlayers;
		maifp.Mark_Radar = radar;
		cfp.maifp = maifp;
		cfp.soilder = soilder;
		cfp.aimc = aimc;
		caifb.maifp = maifp;
		return Engine.MakePrefab(root).transform;
	}

	// The remote player (network.md section 4): root "loco" tagged EnemyPlayerLoco, its damage
	// control first (PlayerRemote.Awake reads it), then the EnemyPlayer child with PlayerRemote.
	static Transform RemotePlayer(Transform detonator)
	{
		// Like the bot's root, this root is tagged EnemyPlayerLoco-style (here EnemyPlayerLoco)
		// and carries the trigger scripts, but it also gets a CharacterController.
		GameObject root = Obj("RemotePlayer", null, 0, 0, 0, "EnemyPlayerLoco");
		root.AddComponent<CharacterController>();
		// The root trigger is a 600 cube, six times the bot's.
		Box(root, 600f, 600f, 600f, true);
		Soilder_OnTrigger sot = root.AddComponent<Soilder_OnTrigger>();
		Soilder_AcceptDataActor sada = root.AddComponent<Soilder_AcceptDataActor>();

		GameObject dc = Obj("DamageControl", root);
		Player_DamageControl pdm = dc.AddComponent<Player_DamageControl>();
		// The nickname GUIText sits on the DamageControl object itself and becomes
		// pdm.guiTNameActor.
		GUIText nick = dc.AddComponent<GUIText>();
		GameObject gui = Obj("gui", root);
		GUITexture bar = GuiTex("guiTHealthbarActor", gui);
		GUITexture mark = GuiTex("guiTtargetForPlayer", gui);

		GameObject soldier = Obj("EnemyPlayer", root, 0, 0, 0, "EnemyPlayer");
		GameObject drone = Obj("drone", soldier, 0, 0, 0, "drone");
		Box(drone, 2.5f, 1f, 3.5f, false);
		// Hits on the drone hull go to GetDamagePlayer, which is pointed at this player's
		// Player_DamageControl.
		drone.AddComponent<GetDamagePlayer>().pdmc = pdm;
		GameObject dronemodel = Obj("dronemodel", drone);
		GameObject dead = Obj("Dead", soldier);
		GameObject target = Obj("target", soldier, 0, 2f, 0);
		GameObject health = Obj("Health", soldier);
		HealthManager hm = health.AddComponent<HealthManager>();
		GameObject gunMan = Obj("GunMan", soldier);
		GunMan gm = gunMan.AddComponent<GunMan>();
		GameObject gun = Obj("Gun", gunMan, 0, 0, 2.5f);
		gun.AddComponent<AudioSource>();
		MachineGun ma = gun.AddComponent<MachineGun>();
		remote_manage_sett_am rmsa = soldier.AddComponent<remote_manage_sett_am>();
		// PlayerRemote is added last on the soldier, after remote_manage_sett_am.
		soldier.AddComponent<PlayerRemote>();
		GameObject radar = Obj("Mark_Radar", root, 0, 0, 0, "Mark_Radar");
		Box(Obj("Mark_Actor", root, 0, 0, 0, "Mark_Actor"), 20f, 20f, 20f, true);

		// type_ai false marks this as a player, where the bot sets it to true.
		sot.type_ai = false;
		sot.soilder = soldier.transform;
		sot.Pdc = pdm;
		sot.Mark_Radar = radar;
		sada.pdm = pdm;
		// The damage control, HealthManager, GunMan and MachineGun are all flagged non-local here,
		// where the player's own aircraft sets them to true.
		pdm.local = false;
		pdm.Soldier = soldier;
		pdm.sot = sot;
		pdm.Soldier_drone = drone;
		pdm.Soldier_drone_modelX = dronemodel;
		pdm.deadGO = dead;
		pdm.tDetModel = detonator;
		pdm.mark_radar = radar;
		pdm.guiTNameActor = nick;
		pdm.guiTHealthbarActor = bar;
		pdm.guiTtargetForPlayer = mark;
		pdm.target = target.transform;
		hm.DamageControl = dc;
		hm.pdm = pdm;
		hm.Local = false;
		gm.local = false;
		gm.MachineGun = gun;
		gm.ma = ma;
		// Every RemotePlayer call builds its own remote launcher prefab.
		gm.tRocketModel = RemoteLocoRocket();
		ma.local = false;
		rmsa.dronemodel = dronemodel.transform;
		return Engine.MakePrefab(root).transform;
	}
}
