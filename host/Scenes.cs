// The game's scenes as the Unity editor held them, built in code for the host: objects, names,
// tags, components and inspector values. Missing art is a blank placeholder named after its field.
// Scene 0 is the logo (here), 1 the menu (Scene1.cs), 2 the battle (Scene2.cs, Prefabs.cs).
using UnityEngine;

public static partial class Scenes
{
	// Unity's script execution order setting: Game_Parameters fills its tables before anyone reads
	// them, and Player_DamageControl finds mm before MainManager.Awake calls wcm.SetCameraFar.
	public static readonly string[] ExecutionOrder = { "Game_Parameters", "Player_DamageControl" };

	public static void Build(int n)
	{
		switch (n) {
			case 0: BuildLogo(); break;
			case 1: BuildMenu(); break;
			case 2: BuildBattle(); break;
			default: Debug.Log("Scene " + n + " is not built."); break;
		}
	}

	// Scene 0: the logo splash.
	public static void BuildLogo()
	{
		Camera("Main Camera", null, 0, 1, -10);
		GameObject go = Obj("StartMenuPre");
		StartMenuPre smp = go.AddComponent<StartMenuPre>();
		smp.mgs = Style(go, null);
		smp.TLogo1 = Tex("TLogo1");
		smp.TLogo2 = Tex("TLogo2");
	}

	// The prefs the menu writes before it loads the battle, for a start straight in scene 2.
	// Keys already saved are kept.
	public static void SeedBattlePrefs()
	{
		Seed("nameRoom", "Dogan");
		Seed("userName", "Pilot");
		Seed("userHashPrivate", "0123456789abcdef0123456789abcdef");
		Seed("userRating", "");
		Seed("gameServerCode", "");
		Seed("gameOnline", 0);
		Seed("gameLang", 1);
		for (int i = 1; i <= 4; i++) {
			Seed("gameMaxCountBots_" + i, 3);
			Seed("gameMaxCountPlayers_" + i, 10);
			Seed("gameHugeMaxCountPlayers_" + i, 100);
		}
		Seed("settAircraftModel", 0);
		Seed("settAudioMusicInt", 1);
		Seed("settAudioSFXInt", 1);
		Seed("settVideoInt", 2);
		Seed("userMoney", 1000);
		Seed("eqAmmoGunnery", 500);
		Seed("eqAmmoRocket", 25);
		Seed("nos", 1);
		Seed("ipServerPort1", new BackendSettings().Server1);
	}

	static void Seed(string key, string value) { if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetString(key, value); }
	static void Seed(string key, int value) { if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetInt(key, value); }

	// ---- building blocks ----

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Camera(string name, GameObject parent, float x, float y, float z, string tag = "MainCamera")
	{
		GameObject go = Obj(name, parent, x, y, z, tag);
		go.AddComponent<Camera>();
		return go;
	}

	static Texture2D Tex(string name)
	{
		Texture2D t = new Texture2D(4, 4);
		t.name = name;
		return t;
	}

	static AudioClip Clip(string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}

	static Material Mat(string name)
	{
		Material m = new Material((Material)null);
		m.name = name;
		return m;
	}

	static Font FontOf(string name)
	{
		Font f = new Font();
		f.name = name;
		f.material = Mat(name);
		return f;
	}

	static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.center = Vector3.zero;
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	// A HUD element: a GUITexture at screen origin; the scripts set its pixelInset.
	static GUITexture GuiTex(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		GUITexture g = go.AddComponent<GUITexture>();
		g.texture = Tex(name);
		return g;
	}

	static GUIText GuiText(string name, GameObject parent, string text)
	{
		GameObject go = Obj(name, parent);
		GUIText g = go.AddComponent<GUIText>();
		g.text = text;
		return g;
	}

	// A 3D text label with the MeshRenderer the scripts look up beside it.
	static TextMesh Text3D(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Obj(name, parent, x, y, z);
		TextMesh t = go.AddComponent<TextMesh>();
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.material = Mat(name);
		t.font = FontOf(name);
		t.text = string.Empty;
		return t;
	}

	// MyGuiStyle with its GUISkin; the skin answers every "AO_*" style name.
	static MyGuiStyle Style(GameObject go, TextMesh[] labels)
	{
		MyGuiStyle mgs = go.AddComponent<MyGuiStyle>();
		mgs.Skin = new GUISkin();
		mgs.Skin.name = "MyGuiStyle";
		if (labels != null) {
			mgs.cost = labels[0];
			mgs.usermoney = labels[1];
			mgs.usernick = labels[2];
			if (labels.Length > 3) {
				mgs.righttext = labels[3];
				mgs.missiontextmain = labels[4];
			}
		}
		return mgs;
	}

	// The manager objects both the menu and the battle hold.
	static Game_Parameters Parameters()
	{
		GameObject go = Obj("Parameters", null, 0, 0, 0, "Parameters");
		Game_Parameters gp = go.AddComponent<Game_Parameters>();
		gp.prefab_am_model_1 = AircraftModel(1);
		gp.prefab_am_model_2 = AircraftModel(2);
		gp.prefab_am_model_3 = AircraftModel(3);
		gp.prefab_am_model_4 = AircraftModel(4);
		gp.prefab_am_model_5 = AircraftModel(5);
		gp.prefab_am_model_6 = AircraftModel(6);
		gp.prefab_am_model_7 = AircraftModel(7);
		gp.prefab_am_model_8 = AircraftModel(8);
		gp.prefab_am_model_9 = AircraftModel(9);
		gp.prefab_am_model_10 = AircraftModel(10);
		gp.aircraft_spmeter_1 = Tex("aircraft_spmeter_1");
		gp.aircraft_spmeter_2 = Tex("aircraft_spmeter_2");
		gp.aircraft_spmeter_3 = Tex("aircraft_spmeter_3");
		gp.aircraft_spmeter_4 = Tex("aircraft_spmeter_4");
		gp.aircraft_spmeter_5 = Tex("aircraft_spmeter_5");
		gp.aircraft_spmeter_6 = Tex("aircraft_spmeter_6");
		gp.aircraft_spmeter_7 = Tex("aircraft_spmeter_7");
		gp.aircraft_spmeter_8 = Tex("aircraft_spmeter_8");
		gp.aircraft_spmeter_9 = Tex("aircraft_spmeter_9");
		gp.aircraft_spmeter_10 = Tex("aircraft_spmeter_10");
		return gp;
	}

	// Aircraft model prefab N (a placeholder body).
	static Transform AircraftModel(int n)
	{
		GameObject go = Obj("aircraft_model_" + n);
		Obj("body", go);
		return Engine.MakePrefab(go).transform;
	}

	static Lang_game Language()
	{
		return Obj("Language").AddComponent<Lang_game>();
	}

	// MainManager's window art and sounds, the same in both scenes.
	static void ManagerArt(MainManager mm)
	{
		mm.TextureMainWindow = Tex("TextureMainWindow");
		mm.windowBackground = Tex("windowBackground");
		mm.infoBackground = Tex("infoBackground");
		mm.infoBackground_tp = Tex("infoBackground_tp");
		mm.mark_on = Tex("mark_on");
		mm.mark_off = Tex("mark_off");
		mm.ico_ok = Tex("ico_ok");
		mm.ico_cancel = Tex("ico_cancel");
		mm.ico_warning = Tex("ico_warning");
		mm.star_texture2d = Tex("star_texture2d");
		mm.star_half_texture2d = Tex("star_half_texture2d");
		mm.star_empty_texture2d = Tex("star_empty_texture2d");
		mm.loading_texture2d = Tex("loading_texture2d");
		mm.infowindow_adj_acc_r = Tex("infowindow_adj_acc_r");
		mm.infowindow_adj_acc_e = Tex("infowindow_adj_acc_e");
		mm.infowindow_adj_mis_r = Tex("infowindow_adj_mis_r");
		mm.infowindow_adj_mis_e = Tex("infowindow_adj_mis_e");
		mm.overSound = Clip("overSound");
		mm.select_menu_sound = Clip("select_menu_sound");
		mm.sound_pickup = Clip("sound_pickup");
		mm.hudSkin = new GUISkin();
		mm.gameObject.AddComponent<AudioSource>();
	}

	// The garage: ten display aircraft along z (MainManager's z_ht_3), the camera parks at z -155.
	public const float GarageX = 642.8f, GarageY = 9971.5f, GarageCameraZ = -154.998f;
	static readonly float[] GarageZ = { -128.5f, -123.5f, -118.5f, -113.5f, -108.5f, -103.5f, -98.5f, -93.5f, -88.5f, -83.5f };

	static GameObject Garage()
	{
		GameObject garage = Obj("Garage");
		Obj("floor", garage, GarageX - 8f, GarageY - 4f, -106f);
		for (int i = 0; i < 10; i++) {
			GameObject a = Obj("garage_aircraft_" + (i + 1), garage, GarageX - 8f, GarageY - 3f, GarageZ[i]);
			Obj("body", a);
		}
		return garage;
	}
}
