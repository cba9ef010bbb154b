// Scene 1, the start menu: MainManager in lobby mode with what it reads, the StartMenu object and its
// references, the phpMysql object, and the garage camera with the ten display aircraft.
using UnityEngine;

public static partial class Scenes
{
	public static void BuildMenu()
	{
		// The garage camera is the scene's camera; the menu parks it in front of the aircraft row.
		GameObject cam = Camera("Main Camera", null, GarageX, GarageY, GarageCameraZ);
		TextMesh cost = Text3D("cost", cam, -1.2f, -0.8f, 4f);
		TextMesh usermoney = Text3D("usermoney", cam, 1.2f, 1.0f, 4f);
		TextMesh usernick = Text3D("usernick", cam, -1.2f, 1.0f, 4f);
		Garage();

		Game_Parameters gp = Parameters();
		Lang_game lg = Language();
		MyGuiStyle mgs = Style(Obj("MyGuiStyle"), new[] { cost, usermoney, usernick });

		GameObject mmGo = Obj("MainManager", null, 0, 0, 0, "MainManager");
		MainManager mm = mmGo.AddComponent<MainManager>();
		mm.startLobby = true;
		mm.gp = gp;
		mm.Language = lg.gameObject;
		mm.lg = lg;
		mm.mgs = mgs;
		mm.camera_t = cam.transform;
		mm.cost = cost;
		mm.usermoney = usermoney;
		mm.usernick_textmesh = usernick;
		ManagerArt(mm);

		GameObject php = Obj("phpMysql");
		phpMysql db = php.AddComponent<phpMysql>();

		GameObject smGo = Obj("StartMenu");
		smGo.AddComponent<AudioSource>();
		StartMenu sm = smGo.AddComponent<StartMenu>();
		mm.smenu = sm;
		db.sm = sm;
		sm.mm = mm;
		sm.lg = lg;
		sm.mgs = mgs;
		sm.phpMysql = php;
		sm.SkinPhoton = new GUISkin();
		sm.LogoGame = Tex("LogoGame");
		sm.TextureMainWindow = mm.TextureMainWindow;
		sm.social_vk = Tex("social_vk");
		sm.social_fb = Tex("social_fb");
		sm.social_tw = Tex("social_tw");
		sm.star_texture2d = mm.star_texture2d;
		sm.starhalf_texture2d = mm.star_half_texture2d;
		sm.camera_t = cam.transform;
		sm.cost = cost;
		sm.usermoney = usermoney;
		sm.usernick_textmesh = usernick;
	}
}
