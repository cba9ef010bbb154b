/*
 * Draws the start-menu pages with Unity's immediate-mode GUI: the main menu, the map and garage
 * choice, and the settings tree with its audio, video, resolution, draw-distance and language
 * pages. Each drawing method paints a background texture and a header label, then a column of
 * buttons whose Rects come from width_btn, height_btn and height_btn_in. A click passes a window
 * number to Set_iwin, and the back button is drawn through OnGUI_btn_back with the page to return
 * to. Audio, draw-distance and language values are read from PlayerPrefs on every GUI pass, so the
 * ok and cancel marks always show what is stored. After a page writes a setting it calls
 * GetGameSett, and when a language is picked it calls mm.ChangeLanguage before storing it.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Xml.Serialization;

public partial class StartMenu : MonoBehaviour
{
	//scene references
	public MainManager mm;
	public Lang_game lg;
	public MyGuiStyle mgs;
	public GameObject phpMysql;
	public GUISkin SkinPhoton;
	public Texture2D LogoGame;
	public Texture2D TextureMainWindow;
	public Texture2D social_vk;
	public Texture2D social_fb;
	public Texture2D social_tw;
	public Texture2D star_texture2d;
	public Texture2D starhalf_texture2d;
	public Transform camera_t;
	public TextMesh cost;
	public TextMesh usermoney;
	public TextMesh usernick_textmesh;
	/// <summary>
	/// Kept next to the public TextMesh fields above, but nothing in these pages reads or assigns
	/// them.
	/// </summary>
	private MeshRenderer cost_meshrender;
	private MeshRenderer usermoney_meshrender;
	private MeshRenderer usernick_meshrenderer;
	//GUI
	private int iwin;
	/// <summary>
	/// iwin_back sits beside iwin but is not read or written in these pages; the back targets here
	/// are passed to OnGUI_btn_back as literals.
	/// </summary>
	private int iwin_back;
	private Rect windowRect;
	/// <summary>
	/// Button width and height, plus the gap height_btn_in, size every Rect below. The first row's
	/// top is Screen.height/3 - height_btn + height_btn_in*2, and row k sits k*(height_btn +
	/// height_btn_in) lower. For example, with Screen.height 720, height_btn 90 and height_btn_in
	/// 10, row 0 starts at y 170 and row 1 at 270.
	/// </summary>
	private float width_btn;
	private float height_btn;
	private float height_btn_in;
	private float starside;
	/// <summary>
	/// showlogo starts true while loading, bool_quit and the other flags keep the default false.
	/// </summary>
	private bool showlogo = true;
	private bool loading;
	private bool bool_quit;
	private bool bool_CheckCtrl;
	/// <summary>
	/// When true, the map/garage page grows by one row and shows the in-game money purchase button.
	/// </summary>
	private bool ingaragebuy;
	/// <summary>
	/// Starts as string.Empty rather than null.
	/// </summary>
	private string newUserName = string.Empty;
	//garage
	private Hashtable z_ht_1 = new Hashtable();
	private Hashtable z_ht_2 = new Hashtable();
	private Hashtable z_ht_3 = new Hashtable();
	private float camerapos_z = -155f;
	private float camerapos_z_value_step = 0.1f;
	private int value_z_ht_3;
	private bool bool_Slider;
	private bool bool_slider_left;
	private bool bool_slider_right;
	private bool bool_camera_t_move;
	private float _igm = 0.005f;
	private float _igm_break = 0.2f;
	private float _igm_cont = 0.01f;
	private int _settAircraftModel = -1;
	private int settAircraftModel;
	private int Cost_craft;
	private float _am_value_speed_barwidth;
	private float _am_value_shield_barwidth;
	private float _am_value_repair_barwidth;
	private float _am_value_machinegundamage_barwidth;
	private float _am_value_rocketdamage_barwidth;
	private float _am_value_rocketreload_barwidth;
	private int _am_value_ammo_barwidth;
	//profile
	private string userName;
	/// <summary>
	/// Profile values held as fields. Of these, only userName is read on these pages: the main menu
	/// compares it with string.Empty to decide whether Continue is active.
	/// </summary>
	private string userRating;
	private string userHashPrivate;
	private string userHashGame;
	private string userPaid;
	private string cc_country;
	private int userMoney;
	private int userExperience;
	private int userRatingScore;
	private int userBonusScore;
	private int userMissionCompletedKiller;
	private int userMissionCompletedDuel;
	private int userMissionCompleted_M4;
	private int userMissionCompleted_M5;
	private int userMissionCompleted_M6;
	private int userMissionCompleted_M7;
	private int userMissionCompleted_M8;
	private int userMissionCompleted_M9;
	private int userMissionCompleted_M10;
	private int userMissionCompleted_M11;
	private int userMissCompl;
	private int userMissFail;
	private int userFragAi;
	private int userFragPl;
	private int userDead;
	private int userSuiDead;
	private int attGunneryAccuracy;
	private int attGunneryAmmo;
	private int attGunneryDamage;
	private int attRocketReload;
	private int attRocketAmmo;
	private int attRocketDamage;
	private int attShieldCapacity;
	private int attShieldRepair;
	private int attShieldResistance;
	private int attMoveSpeed;
	private int attMoveAcceleration;
	private int attMoveTurbo;
	private int eqAmmoGunnery;
	private int eqAmmoRocket;
	/// <summary>
	/// These fields share their names with the PlayerPrefs keys used below, but the audio and video
	/// pages read and write PlayerPrefs directly rather than these fields.
	/// </summary>
	private int settAudioMusicInt;
	private int settAudioSFXInt;
	private int settVideoInt;
	private int gameOnline;
	private int gameLang;
	//server
	private string nameRoom;
	private string gameCode;
	private string gameServerCode;
	private string gameVersion;
	private string gameDateBuild;
	private string gameCtrl = string.Empty;
	private string infostring1 = string.Empty;
	private string resultHash;
	private string appurl = string.Empty;
	private string appurl6 = string.Empty;
	private string appurl_info = string.Empty;
	private string appurl_info6 = string.Empty;
	private string apptxt = string.Empty;
	private string appimg = string.Empty;
	private string hkt = string.Empty;
	private int gameUCF;
	private int gameMCF;
	/// <summary>
	/// Initialized to false explicitly; it is not referenced in these pages.
	/// </summary>
	private bool _bool_always_show_gamectrl = false;
	private int gameMaxCountPlayers_1;
	private int gameMaxCountPlayers_2;
	private int gameMaxCountPlayers_3;
	private int gameMaxCountPlayers_4;
	private int gameMaxCountBots_1;
	private int gameMaxCountBots_2;
	private int gameMaxCountBots_3;
	private int gameMaxCountBots_4;
	private int gameHugeMaxCountPlayers_1;
	private int gameHugeMaxCountPlayers_2;
	private int gameHugeMaxCountPlayers_3;
	private int gameHugeMaxCountPlayers_4;
	//video
	private int sett_video_resolution_width_low = 480;
	/// <summary>
	/// 480x320 is both the resolution applied by the Low option and the size the default resolution
	/// must exceed on both axes for that option to be offered.
	/// </summary>
	private int sett_video_resolution_height_low = 320;
	/// <summary>
	/// The default and current sizes start at 0 here and are not set in these pages. The resolution
	/// page compares current against low and default to choose its check marks.
	/// </summary>
	private int sett_video_resolution_width_default;
	private int sett_video_resolution_height_default;
	private int sett_video_resolution_width_current;
	private int sett_video_resolution_height_current;
	//default values (the build's constants and a new profile's starting values)
	public string nameRoom_default = "Dogan";
	public string gameCode_default = "ao";
	public string gameServerCode_default = "1";
	public string gameVersion_default = "1.0";
	public string gameDateBuild_default = "2014-11-11";
	public int gameLang_default = 0;
	public int userMoney_default = 100;
	public int eqAmmoGunnery_default = 500;
	public int eqAmmoRocket_default = 25;
	public int gameMaxCountPlayers_1_default = 16;
	public int gameMaxCountPlayers_2_default = 16;
	public int gameMaxCountPlayers_3_default = 16;
	public int gameMaxCountPlayers_4_default = 16;
	public int gameMaxCountBots_1_default = 6;
	public int gameMaxCountBots_2_default = 6;
	public int gameMaxCountBots_3_default = 6;
	public int gameMaxCountBots_4_default = 6;
	public int gameHugeMaxCountPlayers_1_default = 100;
	public int gameHugeMaxCountPlayers_2_default = 15;
	public int gameHugeMaxCountPlayers_3_default = 1000;
	public int gameHugeMaxCountPlayers_4_default = 1000;

	/// <summary>
	/// Main menu (window 1), its rows where OnGUI_MainMenu_unactive draws them; the fourth row is
	/// Share with friends. Continue needs a profile with a nickname.
	/// </summary>
	void OnGUI_MainMenu()
	{
		// Row 0 opens window 11. Every button on this page is centred with x = Screen.width/2 -
		// width_btn/2, and each label is lowercased from its localized string.
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn + height_btn_in*2, width_btn, height_btn), lg._NewGame.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(11);
		}
		// Only an exact string.Empty disables Continue, so a null userName still passes this test.
		// When the name is empty, the same Rect is drawn in the inactive style and its click
		// result is ignored.
		if(userName != string.Empty)
		{
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._ContinueGame.ToLower(), mgs.ao_btn_startmenu))
			{
				Set_iwin(2);
			}
		}
		else{GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._ContinueGame.ToLower(), mgs.ao_btn_startmenu_unactive);}
		// Row 2 adds two steps of height_btn + height_btn_in to the row 0 position and opens the
		// settings page, window 3.
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._Settings.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(3);
		}
		// Row 3 opens window 14; the extra height_btn + height_btn_in terms place it three steps
		// below row 0.
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._TellToFriends_title.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(14);
		}
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._Quit.ToLower(), mgs.ao_btn_startmenu))
		{
			// The select sound is played before the coroutine is started with argument 0. The
			// window change is delayed rather than made directly through Set_iwin.
			PlaySFXSelect();
			StartCoroutine(SetTimeOut_iwin0(0));
		}
	}

	void OnGUI_Menu_MapGarage()
	{
		// The background is 10% wider than a button and starts width_btn*0.05 to the left of the
		// buttons, so it overhangs by 5% on each side.
		float win_width = width_btn + width_btn*0.1f;
		// This equals 2*height_btn + 10*height_btn_in, which is 280 with height_btn 90 and
		// height_btn_in 10. It is drawn from Screen.height/3 - height_btn - height_btn/3, so from
		// y 120 to 400 when the screen is 720 tall.
		float win_height = height_btn_in*2 + height_btn*2 + height_btn_in*4 + height_btn_in*4;
		// The purchase row adds one more step of height_btn + height_btn_in so the background
		// still covers it.
		if(ingaragebuy){win_height = win_height + height_btn + height_btn_in;}
		GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2-width_btn*0.05f, Screen.height/3-height_btn-height_btn/3, win_width, win_height), mm.TextureMainWindow);

		// The header sits height_btn/12 below the top of the background and is height_btn/3 tall;
		// with height_btn 90 that is 7.5 down and 30 tall.
		GUI.Label(new Rect(Screen.width/2-width_btn/2, Screen.height/3-height_btn-height_btn/3+height_btn/12, width_btn,height_btn/3), lg._Select.ToLower(), mgs.ao_str_ingame_winheader);

		//if select map
		if (GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._GameMap.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(4);
		}
		//shop
		if (GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Garage.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(18);
		}
		if (ingaragebuy)
		{
			// The third row exists only while ingaragebuy is true. It plays the select sound, then
			// asks Google's in-app billing plugin to buy the named product. The page does not
			// change here.
			if (GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._BuyIngameMoney.ToLower(), mgs.ao_btn_startmenu))
			{
				PlaySFXSelect();
				GoogleIAB.purchaseProduct("ao_money_15k");
			}
		}
		//d.back
		OnGUI_btn_back(1);
	}

	/////////////
	///settings/
	/////////////
	void OnGUI_Menu_Settings()
	{
		float win_width = width_btn + width_btn*0.1f;
		// Compared with the two-row pages, the height has one extra height_btn + height_btn_in to
		// cover the third row (Language).
		float win_height = height_btn_in*2 + height_btn*2 + height_btn_in*4 + height_btn_in*4 + height_btn+ height_btn_in;
		GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2-width_btn*0.05f, Screen.height/3-height_btn-height_btn/3, win_width, win_height), mm.TextureMainWindow);
		GUI.Label(new Rect(Screen.width/2-width_btn/2, Screen.height/3-height_btn-height_btn/3+height_btn/12, width_btn,height_btn/3), lg._Settings.ToLower(), mgs.ao_str_ingame_winheader);

		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_Audio.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(8);
		}
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_Video.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(9);
		}
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._Language.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(10);
		}
		//d.back
		OnGUI_btn_back(1);
	}
	//
	// Audio /  Music
	//
	void OnGUI_Menu_Settings_Audio() // 8
	{
		float win_width = width_btn + width_btn*0.1f;
		float win_height = height_btn_in*2 + height_btn*2 + height_btn_in*4 + height_btn_in*4;
		GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2-width_btn*0.05f, Screen.height/3-height_btn-height_btn/3, win_width, win_height), mm.TextureMainWindow);
		GUI.Label(new Rect(Screen.width/2-width_btn/2, Screen.height/3-height_btn-height_btn/3+height_btn/12, width_btn,height_btn/3), lg._Settings.ToLower()+" "+lg._Sett_Audio.ToLower(), mgs.ao_str_ingame_winheader);
		
		//music
		int sett_audio_music = PlayerPrefs.GetInt("settAudioMusicInt");
		// sett_audio_music was read from PlayerPrefs just above, during this same GUI pass. The
		// handler passes that value, from before any change, to ManageAudioStartMenu, then calls
		// GetGameSett and selects window 8 again, so the page stays open after the change.
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_Audio_music.ToLower(), mgs.ao_btn_startmenu))
		{
			ManageAudioStartMenu(false, sett_audio_music);
			GetGameSett();
			Set_iwin(8);
		}
		// PlayerPrefs.GetInt returns 0 for a key that is missing, so an unset music value shows
		// the cancel mark. Any value other than 0 or 1 is rewritten to 1 and shows no mark on this
		// pass; the ok mark appears on the next pass.
		switch (sett_audio_music)
		{
		// The status icon is a square of side height_btn/3.2 inside the button's right edge, at x
		// = button right - Screen.width/26 and y = button top + height_btn/3.2. With height_btn 90
		// that is about 28 px square, 28 px below the button top.
		case 0:     GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel); break;
		case 1:    GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_ok); break;
		default: PlayerPrefs.SetInt("settAudioMusicInt",1); break;
		}
		
		//sfx
		int sett_audio_SFX = PlayerPrefs.GetInt("settAudioSFXInt");
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_Audio_sfx.ToLower(), mgs.ao_btn_startmenu))
		{
			// The SFX toggle only turns a stored 1 into 0. Every other stored value, including a
			// missing key read as 0, becomes 1.
			if(sett_audio_SFX == 1)
			{
				PlayerPrefs.SetInt("settAudioSFXInt",0);
			}
			else{PlayerPrefs.SetInt("settAudioSFXInt",1);}
			GetGameSett();
			Set_iwin(8);
		}
		// Same marking rule as music, with the icon moved down one row step. An out-of-range value
		// is reset to 1 without a mark on this pass.
		switch (sett_audio_SFX)
		{
		case 0:     GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel); break;
		case 1:    GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_ok); break;
		default: PlayerPrefs.SetInt("settAudioSFXInt",1); break;
		}
		
		//d.back
		OnGUI_btn_back(3);
		
	}
	//
	// Video
	//
	void OnGUI_Menu_Settings_Video() // 9
	{
		float win_width = width_btn + width_btn*0.1f;
		float win_height = height_btn_in*2 + height_btn*2 + height_btn_in*4 + height_btn_in*4;
		GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2-width_btn*0.05f, Screen.height/3-height_btn-height_btn/3, win_width, win_height), mm.TextureMainWindow);
		GUI.Label(new Rect(Screen.width/2-width_btn/2, Screen.height/3-height_btn-height_btn/3+height_btn/12, width_btn,height_btn/3), lg._Settings.ToLower()+" "+lg._Sett_Video.ToLower(), mgs.ao_str_ingame_winheader);
		
		//resolution
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_Resolution.ToLower(), mgs.ao_btn_startmenu))
		{
			// Resolution opens window 21 and draw distance opens window 20; back returns to
			// settings.
			Set_iwin(21);
		}
		
		//draw dist
		if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_Distance.ToLower(), mgs.ao_btn_startmenu))
		{
			Set_iwin(20);
		}
		
		//d.back
		OnGUI_btn_back(3);	
	}
	/// <summary>
	/// Shows two resolution choices, each with a mark that is ok only when the current size equals
	/// that choice exactly on both width and height.
	/// </summary>
	void OnGUI_Menu_Settings_Video_Resolution() // 21
	{
		
		float win_width = width_btn + width_btn*0.1f;
		float win_height = height_btn_in*2 + height_btn*2 + height_btn_in*4 + height_btn_in*4;
		GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2-width_btn*0.05f, Screen.height/3-height_btn-height_btn/3, win_width, win_height), mm.TextureMainWindow);
		GUI.Label(new Rect(Screen.width/2-width_btn/2, Screen.height/3-height_btn-height_btn/3+height_btn/12, width_btn,height_btn/3), lg._Sett_Resolution.ToLower(), mgs.ao_str_ingame_winheader);
		
		//resolution
		if(sett_video_resolution_width_default > sett_video_resolution_width_low && sett_video_resolution_height_default > sett_video_resolution_height_low)
		{
			// The Low row is clickable only when the default size is strictly larger than 480x320
			// on both axes. For example, a default of 800x480 enables it, but 480x800 does not,
			// because 480 is not greater than 480.
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_Video_low.ToLower(), mgs.ao_btn_startmenu))
			{
				// Window 21 is selected before the resolution is applied, so the page stays on
				// this view when the screen size changes.
				Set_iwin(21);
				SetResolutionGame(sett_video_resolution_width_low,sett_video_resolution_height_low);
			}
			// If the current size matches neither low nor default, for example while both are
			// still 0 at 0x0 current, both rows get the cancel mark.
			if(sett_video_resolution_width_current == sett_video_resolution_width_low && sett_video_resolution_height_current == sett_video_resolution_height_low)
			{GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_ok);}
			else{GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);	}
			
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_Video_normal.ToLower(), mgs.ao_btn_startmenu))
			{
				Set_iwin(21);
				SetResolutionGame(sett_video_resolution_width_default,sett_video_resolution_height_default);
			}
			if(sett_video_resolution_width_current == sett_video_resolution_width_default && sett_video_resolution_height_current == sett_video_resolution_height_default)
			{GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_ok); }
			else{GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);	}
		}
		else
		{
			// If the default is too small for Low, that row is drawn in the inactive style without
			// a click check and without a mark, and only Normal stays live.
			GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_Video_low.ToLower(), mgs.ao_btn_startmenu_unactive);

			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_Video_normal.ToLower(), mgs.ao_btn_startmenu))
			{
				Set_iwin(21);
				SetResolutionGame(sett_video_resolution_width_default,sett_video_resolution_height_default);
			}
			if(sett_video_resolution_width_current == sett_video_resolution_width_default && sett_video_resolution_height_current == sett_video_resolution_height_default)
			{GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_ok); }
			else{GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);	}
		}

		//d.back
		OnGUI_btn_back(9);	
	}
	//
	// Video Distance
	//
	void OnGUI_Menu_Settings_Video_Distance() // 20
	{
		
		float win_width = width_btn + width_btn*0.1f;
		// This is 3*height_btn + 11*height_btn_in, one row step taller than the two-row pages, to
		// cover the three distance rows.
		float win_height = height_btn_in*2 + height_btn*3 + height_btn_in*5 + height_btn_in*4;
		GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2-width_btn*0.05f, Screen.height/3-height_btn-height_btn/3, win_width, win_height), mm.TextureMainWindow);
		GUI.Label(new Rect(Screen.width/2-width_btn/2, Screen.height/3-height_btn-height_btn/3+height_btn/12, width_btn,height_btn/3), lg._Sett_Distance.ToLower(), mgs.ao_str_ingame_winheader);
		
		//distance
		int sett_video = PlayerPrefs.GetInt("settVideoInt");
		// Stored values 1, 2 and 3 each draw all three buttons and mark the matching row ok. Any
		// other value, including 0 when the key was never written, draws no option rows and leaves
		// only the back button.
		switch (sett_video)
		{
		case 1:
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_LowDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				// Each distance button writes its level, reloads settings through GetGameSett, and
				// reselects window 20. The marks therefore follow on the next pass, because
				// sett_video was read before the click.
				PlayerPrefs.SetInt("settVideoInt",1);
				GetGameSett();
				Set_iwin(20);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_NormalDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",2);
				GetGameSett();
				Set_iwin(20);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_HighDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",3);
				GetGameSett();
				Set_iwin(20);
			}
			
			// In case 1 the top row gets the ok mark and the two rows below get cancel. Cases 2
			// and 3 move the ok mark to the second and third rows.
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_ok);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			break;
		case 2:
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_LowDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",1);
				GetGameSett();
				Set_iwin(20);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_NormalDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",2);
				GetGameSett();
				Set_iwin(20);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_HighDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",3);
				GetGameSett();
				Set_iwin(20);
			}
			
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_ok);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			break;
		case 3:
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._Sett_LowDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",1);
				GetGameSett();
				Set_iwin(20);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_NormalDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",2);
				GetGameSett();
				Set_iwin(20);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in+height_btn+height_btn_in, width_btn, height_btn), lg._Sett_HighDrawDistance.ToLower(), mgs.ao_btn_startmenu))
			{
				PlayerPrefs.SetInt("settVideoInt",3);
				GetGameSett();
				Set_iwin(20);
			}
			
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_ok);
			break;
		}
		//d.back
		OnGUI_btn_back(9);	
	}
	//
	// Language
	//
	void OnGUI_Menu_Settings_Language() // 10
	{
		float win_width = width_btn + width_btn*0.1f;
		float win_height = height_btn_in*2 + height_btn*2 + height_btn_in*4 + height_btn_in*4;
		GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2-width_btn*0.05f, Screen.height/3-height_btn-height_btn/3, win_width, win_height), mm.TextureMainWindow);
		GUI.Label(new Rect(Screen.width/2-width_btn/2, Screen.height/3-height_btn-height_btn/3+height_btn/12, width_btn,height_btn/3), lg._SelectionLanguage.ToLower(), mgs.ao_str_ingame_winheader);
		
		// A gameLang of 0, which is also what a missing key reads as, marks first-time language
		// selection.
		int game_lang_pref = PlayerPrefs.GetInt("gameLang");
		int game_lang_pref_back;
		// On first selection, picking a language goes to the main menu (1) and no back button is
		// drawn, so a choice must be made before leaving. Once a language is stored, picks return
		// to this page (10), and the back button leads to settings (3).
		if(game_lang_pref != 0)
		{game_lang_pref_back = 10;} else {game_lang_pref_back = 1;}
		switch (game_lang_pref)
		{
		case 1:
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._English.ToLower(), mgs.ao_btn_startmenu))
			{
				// The language is changed through mm before it is stored in PlayerPrefs, and then
				// the window switches.
				mm.ChangeLanguage(1);
				PlayerPrefs.SetInt("gameLang",1);
				Set_iwin(game_lang_pref_back);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Russian.ToLower(), mgs.ao_btn_startmenu))
			{
				mm.ChangeLanguage(2);
				PlayerPrefs.SetInt("gameLang",2);
				Set_iwin(game_lang_pref_back);
			}
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_ok);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			break;
		// Stored language 2 marks the second row ok; case 1 above marks the first row.
		case 2:
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._English.ToLower(), mgs.ao_btn_startmenu))
			{
				mm.ChangeLanguage(1);
				PlayerPrefs.SetInt("gameLang",1);
				Set_iwin(game_lang_pref_back);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Russian.ToLower(), mgs.ao_btn_startmenu))
			{
				mm.ChangeLanguage(2);
				PlayerPrefs.SetInt("gameLang",2);
				Set_iwin(game_lang_pref_back);
			}
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f, height_btn/3.2f, height_btn/3.2f), mm.ico_cancel);
			GUI.DrawTexture(new Rect(Screen.width/2-width_btn/2+width_btn - Screen.width/26, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn/3.2f+height_btn+height_btn_in, height_btn/3.2f, height_btn/3.2f), mm.ico_ok);
			break;
		// Values other than 1 or 2 land here and draw both buttons without marks. A nonzero
		// unknown value, such as 5, still gets back target 10 and the back button.
		default:
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2, width_btn, height_btn), lg._English.ToLower(), mgs.ao_btn_startmenu))
			{
				mm.ChangeLanguage(1);
				PlayerPrefs.SetInt("gameLang",1);
				Set_iwin(game_lang_pref_back);
			}
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height/3 - height_btn/1 + height_btn_in*2+height_btn+height_btn_in, width_btn, height_btn), lg._Russian.ToLower(), mgs.ao_btn_startmenu))
			{
				mm.ChangeLanguage(2);
				PlayerPrefs.SetInt("gameLang",2);
				Set_iwin(game_lang_pref_back);
			}
			break;
		}
		//d.back
		if(game_lang_pref != 0)
		{OnGUI_btn_back(3);}
	}
}
