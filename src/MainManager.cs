/*
 * Sets up the game scene from saved PlayerPrefs. Awake restores screen resolution, language, room
 * name, player progress and aircraft attributes. Unless startLobby is set, it then picks the map
 * by name, copies its spawn bounds and player limits from the Game_Parameters component gp,
 * applies video and audio settings, starts the player's aircraft model and instantiates the map
 * prefab. Most results land in public fields that other components read. A resolution change is
 * applied at once, but the GUI sizes here and in several other components are recomputed only
 * after a one-second wait; the aircraft model is likewise spawned a second after it is requested.
 */
using System.Collections;
using UnityEngine;

public partial class MainManager : MonoBehaviour {

    //*****
    //Declaring vars
    public string NameOfGame;
    /// <summary>
    /// Built in Awake from the saved "nameRoom" string followed by the saved "gameServerCode", so a
    /// map name of Complex and a code of 7 give Complex7.
    /// </summary>
    public string nameRoom;//photon main
    public GameObject ScreenGUI;
    /// <summary>
    /// Set in Awake from the "gameOnline" pref, where 1 means online; when true, each new aircraft
    /// model is announced to the networked player object through up.
    /// </summary>
    public bool online;
    //bool
    public bool startLobby;
    //GUI
    public GUISkin hudSkin;//gui style
    public MyGuiStyle mgs;
    //if gui is visible
    private Event evt;
    public bool visible;//visible window gui main (1 click menu)
    //
    public bool visibleMainConnection;//visible statuses gui window online
    //
    public bool visibleMarket;//visible window gui market
    //
    public bool visibleJournal;//visible window gui journal
    //
    public bool visibleInfo;// visible window gui info
    //MUSIC
    private bool escapePressed;
    //
    public bool ShowMainConect;
    public static bool showMenu;
    public GameObject _usePhoton;//My import from another SCRIPT photon
    //SOUND
    public AudioClip mgun_shot;//machinegun shot type 1
    public AudioClip select_menu_sound;//select sound
    public float select_menu_sound_volume;//select sound volume
    public AudioClip overSound;//mouse over menu items..
    public float overVolume;//mouse over menu items..
    public AudioClip sound_pickup;//sound pick up bonus..
    public float soundvolume_pickup;//sound pick up bonus..
    //
    private Vector2 connectScroll;
    public Texture2D windowBackground;
    public Texture2D mark_off;
    public Texture2D mark_on;
    public Texture2D infoBackground;
    public Texture2D infoBackground_tp;
    public Texture2D ico_ok;
    public Texture2D ico_cancel;
    public Texture2D ico_warning;
    public Transform ObjectCollider; //Object collider
    public GameObject Language;
    //Lang
    public int iLang; // lang current (int)
    public Lang_game lg;
    /// <summary>
    /// Source of every per-map and per-aircraft value copied in this file; Awake reads it even when
    /// startLobby is set (GetPrefAtt(1) and the pickup volume), so it must always be assigned.
    /// </summary>
    public Game_Parameters gp;
    public Player_DamageControl pdm;
    /// <summary>
    /// Its Player object is sent GetAMX_Update whenever the aircraft model is rebuilt while online.
    /// </summary>
    public usePhoton up;
    public StartMission sm;
    /// <summary>
    /// Receives the aircraft's speedometer dial texture, and a size refresh after each resolution
    /// refresh.
    /// </summary>
    public _PlayerMainClass pmc;
    public AIControlLocal aictrl;
    public StartMenu smenu;

    public bool localCPU;
    public bool aiCPU;
    public bool pcMode;
    public string userRating;
    public int userMoney;
    public int userRatingScore;
    public int userBonusScore;
    public int attGunneryAccuracy;
    public int attGunneryAmmo;
    public int attGunneryDamage;
    public int attRocketReload;
    public int attRocketAmmo;
    public int attRocketDamage;
    public int attShieldCapacity;
    public int attShieldRepair;
    public int attShieldResistance;
    public int attMoveSpeed;
    public int attMoveAcceleration;
    public int attMoveTurbo;
    public int eqAmmoGunnery;
    public int eqAmmoRocket;
    public int userFragAi;
    public int userFragPl;
    public int userDead;
    public int userSuiDead;
    public int userMissCompl;
    public int userMissionCompletedKiller;
    public int userMissionCompletedDuel;
    public int userMissionCompleted_M4;
    public int userMissionCompleted_M5;
    public int userMissionCompleted_M6;
    public int userMissionCompleted_M7;
    public int userMissionCompleted_M8;
    public int userMissionCompleted_M9;
    public int userMissionCompleted_M10;
    public int userMissionCompleted_M11;

    public MachineGun ma;
    public string user_nameRoom;
    //Switch Gui
    public int swtInfo;
    public int swtMC;
    //Effect
    public int limit = 100; // max bullet holes
    //Audio
    public int settAudioMusicInt;
    public int settAudioSFXInt;
    //Video
    public int settVideoInt;
    public bool bool_sfx;
    //Camera_distanse_z_default -130
    //For local connect
    public Transform prefab_Room;
    //set coord for game
    public float value_coord_room_x_min;//x
    /// <summary>
    /// These value_coord_room_* and value_coord_duel_* bounds are copied in Awake from the current
    /// map's gp fields; if the saved room name matches no map, they keep their Inspector values.
    /// </summary>
    public float value_coord_room_x_max;
    public float value_coord_room_y_min;//y
    public float value_coord_room_y_max;
    public float value_coord_room_ai_y_min;
    public float value_coord_room_z_min;//z
    public float value_coord_room_z_max;
    public float value_coord_room_collision_accept_y;
    public float value_coord_duel_x_min;//x
    public float value_coord_duel_x_max;
    public float value_coord_duel_y_min;//y
    public float value_coord_duel_y_max;
    public float value_coord_duel_z_min;//z
    public float value_coord_duel_z_max;
    /// <summary>
    /// Per-map bot cap, copied from gp together with the two player limits below.
    /// </summary>
    public int value_bot_room_count_max;

    //*sv_*, sv setting video
    public float value_sv_camerafar;
    //*sv_mbb2, mbb2 <- normal_boxcollider (сделано для максимальной визибилити)
    public float value_sv_region_bc_x;
    public float value_sv_region_bc_y;
    public float value_sv_region_bc_z;
    /// <summary>
    /// Centre (c) and size (s) triples taken from gp in ManageVideoSett for the chosen map and
    /// video level; the Middletown and Complex branches there do not set them.
    /// </summary>
    public float value_sv_mbb2_c_x;
    public float value_sv_mbb2_c_y;
    public float value_sv_mbb2_c_z;
    public float value_sv_mbb2_s_x;
    public float value_sv_mbb2_s_y;
    public float value_sv_mbb2_s_z;
    public int value_maxplayers_room;
    public int value_hugemaxplayers_room;
    //
    public WowCameraMyC wcm;
    //
    public Transform SceneModel;
    /// <summary>
    /// Parent of the spawned aircraft model, which is placed at its local origin with no rotation.
    /// </summary>
    public Transform dronemodel;//Drone, roomAi 1vs1-mission
    /// <summary>
    /// Replaced by a fresh instance named "modelX" one second after each ManagePlayerAircraftModelX
    /// call; between a destroy and that respawn it refers to a destroyed object.
    /// </summary>
    public Transform modelx; // Aircraft model for player
    /// <summary>
    /// The prefab chosen from gp.prefab_am_model_ht by the saved aircraft index; this is what gets
    /// instantiated, not a scene object.
    /// </summary>
    public Transform modelx_model; // Aircraft model (cm_aircraft.name)
    //GUI_Settings
    public Texture2D TextureMainWindow;
    //window name
    //window count - for connect on new page etc..
    public bool show_menu;
    public int iwin;
    //
    private float width_btn;
    private float height_btn;
    private float height_btn_in;
    private int iwin_prev;
    public bool b_check_enabled;
    public bool bool_joined;
    public bool bool_joined_lobby;
    //
    private bool bool_settimeout_connecttoroom;
    //
    public Texture2D star_texture2d;
    private float _hgt;
    private float starside;
    public Texture2D star_half_texture2d;
    public Texture2D star_empty_texture2d;
    private float starside_l;
    //for connect to select room
    public Texture2D loading_texture2d;
    //
    public Texture2D infowindow_adj_acc_r;
    public Texture2D infowindow_adj_acc_e;
    public Texture2D infowindow_adj_mis_r;
    public Texture2D infowindow_adj_mis_e;
    //
    private float _width_btn_num;
    private float _height_btn_num;
    private float _width_in_btn_num;
    //
    public Transform camera_t;
    //
    public bool bool_Slider; //bool for show or hide slider elements
    //2014-02-03, BOF
    public bool bool_camera_t_move; //bool for show or hide slider elements
    public GameObject go_camera_guigarage;
    //
    public TextMesh cost;
    public TextMesh usermoney;
    public TextMesh usernick_textmesh;
    /// <summary>
    /// Renderers cached in Awake from the text meshes, and only when startLobby is false.
    /// </summary>
    private MeshRenderer cost_meshrender;
    private MeshRenderer usermoney_meshrender;
    private MeshRenderer usernick_meshrenderer;
    private int Cost_craft;
    //
    private float _am_value_speed_barwidth;
    private float _am_value_shield_barwidth;
    private float _am_value_repair_barwidth;
    private float _am_value_machinegundamage_barwidth;
    private float _am_value_rocketdamage_barwidth;
    private float _am_value_rocketreload_barwidth;
    private int _am_value_ammo_barwidth;
    //
    public GameObject go_camera_guiingame;
    public TextMesh RightText;
    public TextMesh MissionTextMain;
    /// <summary>
    /// Recoloured yellow after every resolution refresh, so it must already be cached when that
    /// coroutine's wait ends; Awake caches it outside the lobby.
    /// </summary>
    private MeshRenderer righttext_meshrender;
    private MeshRenderer missiontextmain_meshrender;
    //2014-02-03, EOF
    //2014-02-05
    public BoxCollider mbb2;
    public GameObject blackplane;
    public GameObject obj_garage;
    public GameObject center_point;
    private float rect_ht_infostatusplayer_x;
    private float rect_ht_infostatusplayer_y;
    private float rect_ht_infostatusplayer_w;
    private float rect_ht_infostatusplayer_h;
    /// <summary>
    /// z_ht_1 and z_ht_2 hold the near and far ends of ten camera depth bands indexed 0 to 9, and
    /// z_ht_3 holds a value inside each band. Band 0 spans 4 units (-130 to -126) and the others
    /// span 5. All three tables are filled in Awake.
    /// </summary>
    private Hashtable z_ht_1 = new Hashtable();
    private Hashtable z_ht_2 = new Hashtable();
    private Hashtable z_ht_3 = new Hashtable();
    /// <summary>
    /// Starts at -130, the near end of band 0 in z_ht_1.
    /// </summary>
    private float camerapos_z = -130f;
    private float camerapos_z_value_step = 0.1f;
    private int _settAircraftModel = -1;
    private Hashtable ht_info_statusplayer = new Hashtable();
    private bool boolBuy = true;
    //2014-02-06
    public bool join_inprocess;
    public float join_timevalue;
    public int join_countdisconnect;
    public bool join_eshutdown;
    public int count_check_connect;
    //2014-02-07
    private int sett_video_resolution_width_low = 480;
    private int sett_video_resolution_height_low = 320;
    /// <summary>
    /// The default pair is the screen size recorded on the first run, and the code here never
    /// overwrites it. The current pair starts equal to it and changes whenever
    /// SetTimeOut_Resolution applies a new size.
    /// </summary>
    private int sett_video_resolution_width_default;
    private int sett_video_resolution_height_default;
    private int sett_video_resolution_width_current;
    private int sett_video_resolution_height_current;
    //2014-02-10
    public bool bool_hide_light;
    public bool bool_show_light;
    private bool bool_temp;
    //2014-02-12
    public bool bool_gui; //invissible all active gui windows
    //2014-02-21
    private bool bool_exit;
    //2014-02-27
    public int miss_mx_level_difficult;
    public int ai_level_difficult;
    private string nameRoomU_temp_exist;
    private Hashtable array_rooms = new Hashtable();
    private bool _bool_ERoom;
    private bool _bool_ERoom_maxpl_error;
    //2014-02-27
    public int int_rooms;
    //2014-03-07
    private TouchScreenKeyboard keyboard;
    //
    private int _temp_settAircraftModel;

    private float _igm = 0.005f;
    private float _igm_break = 0.2f;
    private float _igm_cont = 0.01f;

    public float value_move_x = -200f;

    private int value_z_ht_3;
    private bool bool_slider_left;
    private bool bool_slider_right;

    private bool loading;

    private string nameRoomU;
    public string nameRoomU_temp;
    public string nameRoomU_temp_lower;
    public string nameRoomShort;
    public bool nameRoomBool;

    public int _irandomroom1;
    public int _irandomroom2;

    //2014-05-27
    public int att_gunnery_accuracy;
    public int att_gunnery_maxammo;
    public float att_gunnery_damage;
    public float att_rocket_reload;
    public int att_rocket_maxammo;
    public float att_rocket_damage;
    public float att_shield_capacity_value;
    public float att_shield_repair_value;
    public float att_shield_resistance_value;
    public float att_move_timeacceleration_value;
    public float att_move_speed_value;
    public float att_move_speed9_value;

    //2014-07-24 int settAircraftModel
    private int settAircraftModel;

    //2014-11-11 - temp
    private string[] lines;
    private int int_line;

    /// <summary>
    /// Outside the lobby, Awake overwrites this with gp's in-scene machine-gun volume.
    /// </summary>
    public float mgun_shot_volume = 0.4f;
    public float timerdown = 5f;

    public bool firstStart = true;

    Hashtable GameList = new Hashtable();

    public float checkTimerLeft = 10f;

    //Awake
    void Awake() {

        // Keeps a mobile device's screen from dimming or sleeping during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The resolution, map, HUD and scene work in Awake runs only outside the lobby; with
        // startLobby set, Awake does only prefs, language, sizes and volumes.
        if (startLobby == false) {

            // The first launch records the native screen size as the default; later launches keep
            // that stored value even if the display changes.
            if (PlayerPrefs.HasKey("sett_video_resolution_width_default") == false) {
                PlayerPrefs.SetInt("sett_video_resolution_width_default", Screen.width);
            }

            if (PlayerPrefs.HasKey("sett_video_resolution_height_default") == false) {
                PlayerPrefs.SetInt("sett_video_resolution_height_default", Screen.height);
            }

            // Read back so the fields match the stored values, whether they were just written or
            // saved earlier.
            sett_video_resolution_width_default = PlayerPrefs.GetInt("sett_video_resolution_width_default");
            sett_video_resolution_height_default = PlayerPrefs.GetInt("sett_video_resolution_height_default");

            // Without a saved current resolution the default is used, so a fresh install starts at
            // the native size.
            if (PlayerPrefs.HasKey("sett_video_resolution_width_current") == false) {
                PlayerPrefs.SetInt("sett_video_resolution_width_current", sett_video_resolution_width_default);
            }

            if (PlayerPrefs.HasKey("sett_video_resolution_height_current") == false) {
                PlayerPrefs.SetInt("sett_video_resolution_height_current", sett_video_resolution_height_default);
            }

            sett_video_resolution_width_current = PlayerPrefs.GetInt("sett_video_resolution_width_current");
            sett_video_resolution_height_current = PlayerPrefs.GetInt("sett_video_resolution_height_current");

            // Applies the resolution at once (apply is true) and saves it; the GUI layout refresh
            // follows a second later in the coroutine.
            SetResolutionGame(sett_video_resolution_width_current, sett_video_resolution_height_current, true);

        }

        firstStart = true;

        NameOfGame = "Aircraft Online";
        // A saved LoadLevelCurrent of 1 moves on to 2; any other value stays as it is.
        if (PlayerPrefs.GetInt("LoadLevelCurrent") == 1) {
            PlayerPrefs.SetInt("LoadLevelCurrent", 2);
        }
        // A missing "gameLang" key reads as 0, which falls back to English (1); 2 selects Russian
        // in the switch below.
        if (PlayerPrefs.GetInt("gameLang") == 0) {
            iLang = 1;
        } else {
            iLang = PlayerPrefs.GetInt("gameLang");
        }
        //Init room name, photon main
        nameRoom = PlayerPrefs.GetString("nameRoom");
        nameRoom += PlayerPrefs.GetString("gameServerCode");

        //If main
        if (startLobby == false) {
            // These GetComponent calls need the TextMesh fields assigned, which is expected only
            // in the main scene.
            cost_meshrender = cost.GetComponent<MeshRenderer>();
            usermoney_meshrender = usermoney.GetComponent<MeshRenderer>();
            usernick_meshrenderer = usernick_textmesh.GetComponent<MeshRenderer>();
            // The garage camera rig starts hidden and the in-game one shown; SetActiveRecursively
            // toggles each child as well.
            go_camera_guigarage.SetActiveRecursively(false);
            righttext_meshrender = RightText.GetComponent<MeshRenderer>();
            missiontextmain_meshrender = MissionTextMain.GetComponent<MeshRenderer>();
            go_camera_guiingame.SetActiveRecursively(true);
        }
        //Set default att_level
        GetPrefAtt(1);

        if (startLobby == false) {

            user_nameRoom = PlayerPrefs.GetString("nameRoom");
            // Middletown and Complex are matched by literal names, and the third and fourth maps
            // by names held in gp. An unmatched name leaves prefab_Room, the bounds and the skybox
            // as they were.
            if (user_nameRoom == "Middletown") {
                prefab_Room = gp.prefab_Middletown;
                value_coord_room_x_min = gp.value_coord_middletown_x_min;
                value_coord_room_x_max = gp.value_coord_middletown_x_max;
                value_coord_room_y_min = gp.value_coord_middletown_y_min;
                value_coord_room_ai_y_min = gp.value_coord_middletown_ai_y_min;
                value_coord_room_y_max = gp.value_coord_middletown_y_max;
                value_coord_room_z_min = gp.value_coord_middletown_z_min;
                value_coord_room_z_max = gp.value_coord_middletown_z_max;
                value_coord_room_collision_accept_y = gp.value_coord_middletown_collision_accept_y;
                value_coord_duel_x_min = gp.value_coord_middletown_duel_x_min;
                value_coord_duel_x_max = gp.value_coord_middletown_duel_x_max;
                value_coord_duel_y_min = gp.value_coord_middletown_duel_y_min;
                value_coord_duel_y_max = gp.value_coord_middletown_duel_y_max;
                value_coord_duel_z_min = gp.value_coord_middletown_duel_z_min;
                value_coord_duel_z_max = gp.value_coord_middletown_duel_z_max;
                value_bot_room_count_max = gp.value_bot_middletown_count_max;
                value_maxplayers_room = gp.value_maxplayers_middletown;
                value_hugemaxplayers_room = gp.value_hugemaxplayers_middletown;
                // settVideoInt was loaded by GetPrefAtt(1) above, so that call must stay before
                // this block.
                ManageVideoSett(user_nameRoom, settVideoInt);
                // Among the four maps, fog is switched on only for Complex.
                RenderSettings.fog = false;
                // The skybox is loaded from the resource path stored in gp; the as-cast yields
                // null if the loaded asset is not a Material.
                RenderSettings.skybox = Resources.Load(gp.skybox_Middletown) as Material;
            }
            //2013-12-14 Industrial Complex
            else if (user_nameRoom == "Complex") {
                // Mirrors the Middletown branch field for field, reading gp's Complex values.
                prefab_Room = gp.prefab_Complex;
                value_coord_room_x_min = gp.value_coord_complex_x_min;
                value_coord_room_x_max = gp.value_coord_complex_x_max;
                value_coord_room_y_min = gp.value_coord_complex_y_min;
                value_coord_room_ai_y_min = gp.value_coord_complex_ai_y_min;
                value_coord_room_y_max = gp.value_coord_complex_y_max;
                value_coord_room_z_min = gp.value_coord_complex_z_min;
                value_coord_room_z_max = gp.value_coord_complex_z_max;
                value_coord_room_collision_accept_y = gp.value_coord_complex_collision_accept_y;
                value_coord_duel_x_min = gp.value_coord_complex_duel_x_min;
                value_coord_duel_x_max = gp.value_coord_complex_duel_x_max;
                value_coord_duel_y_min = gp.value_coord_complex_duel_y_min;
                value_coord_duel_y_max = gp.value_coord_complex_duel_y_max;
                value_coord_duel_z_min = gp.value_coord_complex_duel_z_min;
                value_coord_duel_z_max = gp.value_coord_complex_duel_z_max;
                value_bot_room_count_max = gp.value_bot_complex_count_max;
                value_maxplayers_room = gp.value_maxplayers_complex;
                value_hugemaxplayers_room = gp.value_hugemaxplayers_complex;
                ManageVideoSett(user_nameRoom, settVideoInt);
                RenderSettings.fog = true;
                RenderSettings.skybox = Resources.Load(gp.skybox_Complex) as Material;
            } else if (user_nameRoom == gp.value_name_map3) {
                prefab_Room = gp.prefab_map3;
                value_coord_room_x_min = gp.value_coord_map3_x_min;
                value_coord_room_x_max = gp.value_coord_map3_x_max;
                value_coord_room_y_min = gp.value_coord_map3_y_min;
                value_coord_room_ai_y_min = gp.value_coord_map3_ai_y_min;
                value_coord_room_y_max = gp.value_coord_map3_y_max;
                value_coord_room_z_min = gp.value_coord_map3_z_min;
                value_coord_room_z_max = gp.value_coord_map3_z_max;
                value_coord_room_collision_accept_y = gp.value_coord_map3_collision_accept_y;
                value_coord_duel_x_min = gp.value_coord_map3_duel_x_min;
                value_coord_duel_x_max = gp.value_coord_map3_duel_x_max;
                value_coord_duel_y_min = gp.value_coord_map3_duel_y_min;
                value_coord_duel_y_max = gp.value_coord_map3_duel_y_max;
                value_coord_duel_z_min = gp.value_coord_map3_duel_z_min;
                value_coord_duel_z_max = gp.value_coord_map3_duel_z_max;
                value_bot_room_count_max = gp.value_bot_map3_count_max;
                value_maxplayers_room = gp.value_maxplayers_map3;
                value_hugemaxplayers_room = gp.value_hugemaxplayers_map3;
                ManageVideoSett(user_nameRoom, settVideoInt);
                RenderSettings.fog = false;
                RenderSettings.skybox = Resources.Load(gp.skybox_map3) as Material;
            } else if (user_nameRoom == gp.value_name_map4) {
                prefab_Room = gp.prefab_map4;
                value_coord_room_x_min = gp.value_coord_map4_x_min;
                value_coord_room_x_max = gp.value_coord_map4_x_max;
                value_coord_room_y_min = gp.value_coord_map4_y_min;
                value_coord_room_ai_y_min = gp.value_coord_map4_ai_y_min;
                value_coord_room_y_max = gp.value_coord_map4_y_max;
                value_coord_room_z_min = gp.value_coord_map4_z_min;
                value_coord_room_z_max = gp.value_coord_map4_z_max;
                value_coord_room_collision_accept_y = gp.value_coord_map4_collision_accept_y;
                value_coord_duel_x_min = gp.value_coord_map4_duel_x_min;
                value_coord_duel_x_max = gp.value_coord_map4_duel_x_max;
                value_coord_duel_y_min = gp.value_coord_map4_duel_y_min;
                value_coord_duel_y_max = gp.value_coord_map4_duel_y_max;
                value_coord_duel_z_min = gp.value_coord_map4_duel_z_min;
                value_coord_duel_z_max = gp.value_coord_map4_duel_z_max;
                value_bot_room_count_max = gp.value_bot_map4_count_max;
                value_maxplayers_room = gp.value_maxplayers_map4;
                value_hugemaxplayers_room = gp.value_hugemaxplayers_map4;
                ManageVideoSett(user_nameRoom, settVideoInt);
                RenderSettings.fog = false;
                RenderSettings.skybox = Resources.Load(gp.skybox_map4) as Material;
            }

            // The shot clip is also loaded by path from gp, and its volume replaces the 0.4 field
            // default.
            mgun_shot = Resources.Load(gp.sett_sfx_machinegun_inscene_1) as AudioClip;
            mgun_shot_volume = gp.sett_sfx_machinegun_inscene_1_volume;

            // Music and SFX levels come from the prefs read by GetPrefAtt.
            ManageAudioMusicInScene(true, settAudioMusicInt);
            ManageAudioSFXInScene(true, settAudioSFXInt);

            if (PlayerPrefs.GetInt("gameOnline") == 1) {
                online = true;
                visibleMainConnection = true;
            } else {
                online = false;
                visibleMainConnection = false;
            }

            // The OnGUI windows start switched off. ManagePlayerAircraftModelX(false) then starts
            // the delayed spawn with nothing to destroy, since no model exists yet.
            Switch_OnGUI(false);
            ManagePlayerAircraftModelX(false);

        }

        // Only 1 or 2 add a language component; any other saved value leaves Language without one.
        switch (iLang) {
            case 1:
                Language.AddComponent<Lang_eng>();
                break;
            case 2:
                Language.AddComponent<Lang_rus>();
                break;
        }

        //for local single
        if (startLobby == false) {
            // The map prefab chosen by the branch above is instantiated at the origin.
            // center_point is then looked up by the "Center" tag and is null if no active object
            // carries it.
            SceneModel = (Transform)Instantiate(prefab_Room, new Vector3(0, 0, 0), Quaternion.identity);
            center_point = GameObject.FindGameObjectWithTag("Center");
        }
        //2014-01-12
        float z = 0f;
        // With z at 0 the subtraction leaves the listed values unchanged. From band 1 on, z_ht_3
        // is the band midpoint, e.g. (-126 + -121) / 2 = -123.5; band 0 uses -128.5 between -130
        // and -126.
        z_ht_1[0] = -130f - z;
        z_ht_2[0] = -126f - z;
        z_ht_3[0] = -128.5f;
        z_ht_1[1] = -126f - z;
        z_ht_2[1] = -121f - z;
        z_ht_3[1] = -123.5f;
        z_ht_1[2] = -121f - z;
        z_ht_2[2] = -116f - z;
        z_ht_3[2] = -118.5f;
        z_ht_1[3] = -116f - z;
        z_ht_2[3] = -111f - z;
        z_ht_3[3] = -113.5f;
        z_ht_1[4] = -111f - z;
        z_ht_2[4] = -106f - z;
        z_ht_3[4] = -108.5f;
        z_ht_1[5] = -106f - z;
        z_ht_2[5] = -101f - z;
        z_ht_3[5] = -103.5f;
        z_ht_1[6] = -101f - z;
        z_ht_2[6] = -96f - z;
        z_ht_3[6] = -98.5f;
        z_ht_1[7] = -96f - z;
        z_ht_2[7] = -91f - z;
        z_ht_3[7] = -93.5f;
        z_ht_1[8] = -91f - z;
        z_ht_2[8] = -86f - z;
        z_ht_3[8] = -88.5f;
        z_ht_1[9] = -86f - z;
        z_ht_2[9] = -81f - z;
        z_ht_3[9] = -83.5f;

        // First layout pass from the current Screen size; it runs again after each resolution
        // refresh.
        ManageSize();

        // Menu select and hover sounds are fixed at 0.4; the pickup volume comes from gp.
        select_menu_sound_volume = 0.4f;
        overVolume = 0.4f;
        soundvolume_pickup = gp.soundvolume_pickup;

        // Join state starts cleared on every scene load.
        join_inprocess = false;
        join_timevalue = 0f;
        join_countdisconnect = 0;
        join_eshutdown = false;

        if (startLobby == false) {
            // The garage object is hidden last, after the map and the model spawn have been
            // started.
            obj_garage.SetActiveRecursively(false);
        }

    }
    //2014-02-3
    private void ManageSize() {
        // All button sizes scale with screen height only. At 720 pixels high, width_btn is 480,
        // height_btn 96, height_btn_in 7.5 and _hgt 24.
        width_btn = (Screen.height) / 1.5f; height_btn = (Screen.height) / 7.5f;
        height_btn_in = (Screen.height) / 96f;
        _hgt = Screen.height / 30f;
        _width_in_btn_num = (Screen.height) / 96f;
        // Half a button less half the inner gap: at 720 high this is 480 / 2 - 7.5 / 2 = 236.25,
        // which gives starside 23.625.
        _width_btn_num = width_btn / 2f - _width_in_btn_num / 2f;
        _height_btn_num = height_btn * 1f;
        starside = _width_btn_num / 10;
        // Screen.height / 48 is integer division before the 2.2 factor: at 720 it gives 15 * 2.2 =
        // 33, and at 1080 it gives 22 * 2.2 = 48.4.
        starside_l = ((Screen.height) / 48) * 2.2f;
        //2014-02-05
        rect_ht_infostatusplayer_x = Mathf.Round(Screen.height / 24f) + Mathf.Round(Screen.height / 5.3f) + Mathf.Round(Screen.height / 5.3f);
        rect_ht_infostatusplayer_y = Screen.height - Mathf.Round(Screen.height / 24f) - Mathf.Round((Screen.height / 5.3f) / 3);
        rect_ht_infostatusplayer_w = Mathf.Round(Screen.width / 2f);
        rect_ht_infostatusplayer_h = Mathf.Round(Screen.height / 48f);
    }

    //2014-03-29
    //ChangeLanguage
    public void ChangeLanguage(int _newLang) {
        // The other language's component is destroyed, and the wanted one is added only if
        // missing, so repeated calls don't stack components; values other than 1 or 2 change no
        // component.
        switch (_newLang) {
            case 2:
                Destroy(Language.GetComponent<Lang_eng>());
                if (!Language.GetComponent<Lang_rus>()) Language.AddComponent<Lang_rus>();
                break;
            case 1:
                Destroy(Language.GetComponent<Lang_rus>());
                if (!Language.GetComponent<Lang_eng>()) Language.AddComponent<Lang_eng>();
                break;
        }
        // iLang takes the new value even when no case matched.
        iLang = _newLang;
    }

    //2014-04-15
    //RemovePlayerAircraftModelX
    public void RemovePlayerAircraftModelX() {
        // Leaves modelx pointing at the destroyed object until a new model is spawned.
        Destroy(modelx.gameObject);
    }

    //2014-04-15
    //ManagePlayerAircraftModelX
    public void ManagePlayerAircraftModelX(bool _destroy) {
        //2014-05-13 - for nondestroy..
        if (_destroy == true) {
            // Destroyed only when asked; Awake passes false because no model exists yet.
            Destroy(modelx.gameObject);//destroy and next respawn it
        }
        //
        Manage_settAircraftModel();
        // The prefab and the dial texture are looked up with the same index, which
        // Manage_settAircraftModel has just turned from -1 into 0.
        modelx_model = ((Transform)gp.prefab_am_model_ht[settAircraftModel]);
        // The instance is created a second later, while the dial texture and the online update
        // below take effect now.
        StartCoroutine(Add_Player_Am_Model_timeout(1f, _destroy));
        //
        pmc.dialTex = (Texture2D)gp.aircraft_spmeter_ht[settAircraftModel];
        //2014-05-08 - for synch player/ai/client name and controls..
        if (online == true) {
            // DontRequireReceiver keeps SendMessage from logging an error when no component on the
            // player handles GetAMX_Update.
            up.Player.SendMessage("GetAMX_Update", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    //Manage_settAircraftModel
    private void Manage_settAircraftModel() {
        // A missing key also reads as 0, the same free aircraft.
        settAircraftModel = PlayerPrefs.GetInt("settAircraftModel");
        // A death stores -1, and a quit in the garage keeps it; the free aircraft 0 is taken then.
        if (settAircraftModel == -1) {
            settAircraftModel = 0;
            // Writing 0 back makes later reads, such as the one in GetPrefAtt, see the stored
            // value.
            PlayerPrefs.SetInt("settAircraftModel", settAircraftModel);
        }
    }

    //Add_Player_Am_Model_timeout
    IEnumerator Add_Player_Am_Model_timeout(float _delay, bool _destroyed) {
        // The old model (when _destroyed) is gone by now, so the new one is the only "modelX".
        yield return new WaitForSeconds(_delay);
        // modelx_model is read when the wait ends, not when the coroutine was started.
        modelx = (Transform)Instantiate(modelx_model, new Vector3(0, 0, 0), Quaternion.identity);
        modelx.name = "modelX";
        // Parented to dronemodel and reset to its local origin and identity rotation, so the model
        // moves with the drone transform.
        modelx.parent = dronemodel;
        modelx.localPosition = new Vector3(0, 0, 0);
        modelx.localRotation = Quaternion.identity;
    }

    //GetPrefAtt
    public void GetPrefAtt(int _mode) {
        // Mode 0 reloads the session copies from PlayerPrefs; mode 1 also sets the attributes of
        // the chosen aircraft.
        userRating = PlayerPrefs.GetString("userRating");
        // Missing int keys read as 0, so a new profile starts with zeroed stats and settings.
        userMoney = PlayerPrefs.GetInt("userMoney");
        userRatingScore = PlayerPrefs.GetInt("userRatingScore");
        userBonusScore = PlayerPrefs.GetInt("userBonusScore");
        attGunneryAccuracy = PlayerPrefs.GetInt("attGunneryAccuracy");
        attGunneryAmmo = PlayerPrefs.GetInt("attGunneryAmmo");
        attGunneryDamage = PlayerPrefs.GetInt("attGunneryDamage");
        attRocketReload = PlayerPrefs.GetInt("attRocketReload");
        attRocketAmmo = PlayerPrefs.GetInt("attRocketAmmo");
        attRocketDamage = PlayerPrefs.GetInt("attRocketDamage");
        attShieldCapacity = PlayerPrefs.GetInt("attShieldCapacity");
        attShieldRepair = PlayerPrefs.GetInt("attShieldRepair");
        attShieldResistance = PlayerPrefs.GetInt("attShieldResistance");
        attMoveSpeed = PlayerPrefs.GetInt("attMoveSpeed");
        attMoveAcceleration = PlayerPrefs.GetInt("attMoveAcceleration");
        attMoveTurbo = PlayerPrefs.GetInt("attMoveTurbo");
        eqAmmoGunnery = PlayerPrefs.GetInt("eqAmmoGunnery");
        eqAmmoRocket = PlayerPrefs.GetInt("eqAmmoRocket");
        userFragAi = PlayerPrefs.GetInt("userFragAi");
        userFragPl = PlayerPrefs.GetInt("userFragPl");
        userDead = PlayerPrefs.GetInt("userDead");
        userSuiDead = PlayerPrefs.GetInt("userSuiDead");
        userMissCompl = PlayerPrefs.GetInt("userMissCompl");
        userMissionCompletedKiller = PlayerPrefs.GetInt("userMissionCompletedKiller");
        userMissionCompletedDuel = PlayerPrefs.GetInt("userMissionCompletedDuel");
        userMissionCompleted_M4 = PlayerPrefs.GetInt("userMissionCompleted_M4");
        userMissionCompleted_M5 = PlayerPrefs.GetInt("userMissionCompleted_M5");
        userMissionCompleted_M6 = PlayerPrefs.GetInt("userMissionCompleted_M6");
        userMissionCompleted_M7 = PlayerPrefs.GetInt("userMissionCompleted_M7");
        userMissionCompleted_M8 = PlayerPrefs.GetInt("userMissionCompleted_M8");
        userMissionCompleted_M9 = PlayerPrefs.GetInt("userMissionCompleted_M9");
        userMissionCompleted_M10 = PlayerPrefs.GetInt("userMissionCompleted_M10");
        userMissionCompleted_M11 = PlayerPrefs.GetInt("userMissionCompleted_M11");
        settAudioMusicInt = PlayerPrefs.GetInt("settAudioMusicInt");
        settAudioSFXInt = PlayerPrefs.GetInt("settAudioSFXInt");
        settVideoInt = PlayerPrefs.GetInt("settVideoInt");
        settAircraftModel = PlayerPrefs.GetInt("settAircraftModel");

        // Only mode 1 touches the att_* values, looking them up in gp's per-aircraft tables by
        // aircraft index.
        if (_mode == 1) {
            // A death stores -1 for the aircraft; the free aircraft 0 stands in for it here.
            int _am = settAircraftModel;
            if (_am == -1) {
                _am = 0;
            }
            // Speed, shield, repair, damage, reload and ammo follow the chosen aircraft, while
            // acceleration and gunnery accuracy use gp's shared defaults.
            att_move_speed_value = (float)gp.am_value_speed_ht[_am];
            att_move_timeacceleration_value = gp.att_move_acceleration_value_default;
            att_shield_capacity_value = (float)gp.am_value_shield_ht[_am];
            att_shield_repair_value = (float)gp.am_value_repair_ht[_am];
            att_gunnery_accuracy = gp.att_gunnery_accuracy_value_default;
            att_gunnery_damage = (float)gp.am_value_machinegundamage_ht[_am];
            // Gunnery ammo is ten times the aircraft's ammo value, rockets equal it.
            att_gunnery_maxammo = (int)gp.am_value_ammo_ht[_am] * 10;
            att_rocket_damage = (float)gp.am_value_rocketdamage_ht[_am];
            att_rocket_reload = (float)gp.am_value_rocketreload_ht[_am];
            // For an ammo value of 30, this gives 300 machine-gun rounds and 30 rockets.
            att_rocket_maxammo = (int)gp.am_value_ammo_ht[_am];
        }

        // The money on the in-game HUD follows every reload.
        if (startLobby == false) {
            // For 1500 money the text reads "$1500"; RightText is set up only in the main scene,
            // hence the lobby check.
            RightText.text = ("$" + userMoney).ToString();
        }
    }

    //manageVideoSett
    public void ManageVideoSett(string _user_nameRoom, int _settVideoInt) {
        //2014-02-07
        //Middletown
        if (user_nameRoom == "Middletown") {

        }
        //Industrial Complex
        else if (user_nameRoom == "Complex") {

        } else if (user_nameRoom == gp.value_name_map3) {
            // The branch is picked from the user_nameRoom field. Levels 1, 2 and 3 take gp's low,
            // normal and high values, and any other level leaves the value_sv_* fields unchanged.
            switch (_settVideoInt) {
                case 1:
                    value_sv_camerafar = gp.value_sv_low_map3_camerafar;
                    value_sv_mbb2_c_x = gp.value_sv_low_map3_mbb2_c_x;
                    value_sv_mbb2_c_y = gp.value_sv_low_map3_mbb2_c_y;
                    value_sv_mbb2_c_z = gp.value_sv_low_map3_mbb2_c_z;
                    value_sv_mbb2_s_x = gp.value_sv_low_map3_mbb2_s_x;
                    value_sv_mbb2_s_y = gp.value_sv_low_map3_mbb2_s_y;
                    value_sv_mbb2_s_z = gp.value_sv_low_map3_mbb2_s_z;
                    // With apply false, SetResolutionGame changes no resolution; it only schedules
                    // the layout refresh one second later at the stored current size.
                    SetResolutionGame(sett_video_resolution_width_current, sett_video_resolution_height_current, false);
                    break;
                case 2:
                    value_sv_camerafar = gp.value_sv_nor_map3_camerafar;
                    value_sv_mbb2_c_x = gp.value_sv_nor_map3_mbb2_c_x;
                    value_sv_mbb2_c_y = gp.value_sv_nor_map3_mbb2_c_y;
                    value_sv_mbb2_c_z = gp.value_sv_nor_map3_mbb2_c_z;
                    value_sv_mbb2_s_x = gp.value_sv_nor_map3_mbb2_s_x;
                    value_sv_mbb2_s_y = gp.value_sv_nor_map3_mbb2_s_y;
                    value_sv_mbb2_s_z = gp.value_sv_nor_map3_mbb2_s_z;
                    SetResolutionGame(sett_video_resolution_width_current, sett_video_resolution_height_current, false);
                    break;
                case 3:
                    value_sv_camerafar = gp.value_sv_hig_map3_camerafar;
                    value_sv_mbb2_c_x = gp.value_sv_hig_map3_mbb2_c_x;
                    value_sv_mbb2_c_y = gp.value_sv_hig_map3_mbb2_c_y;
                    value_sv_mbb2_c_z = gp.value_sv_hig_map3_mbb2_c_z;
                    value_sv_mbb2_s_x = gp.value_sv_hig_map3_mbb2_s_x;
                    value_sv_mbb2_s_y = gp.value_sv_hig_map3_mbb2_s_y;
                    value_sv_mbb2_s_z = gp.value_sv_hig_map3_mbb2_s_z;
                    SetResolutionGame(sett_video_resolution_width_current, sett_video_resolution_height_current, false);
                    break;
            }
        } else if (user_nameRoom == gp.value_name_map4) {
            // The fourth map uses the same three levels, read from its own gp fields.
            switch (_settVideoInt) {
                case 1:
                    value_sv_camerafar = gp.value_sv_low_map4_camerafar;
                    value_sv_mbb2_c_x = gp.value_sv_low_map4_mbb2_c_x;
                    value_sv_mbb2_c_y = gp.value_sv_low_map4_mbb2_c_y;
                    value_sv_mbb2_c_z = gp.value_sv_low_map4_mbb2_c_z;
                    value_sv_mbb2_s_x = gp.value_sv_low_map4_mbb2_s_x;
                    value_sv_mbb2_s_y = gp.value_sv_low_map4_mbb2_s_y;
                    value_sv_mbb2_s_z = gp.value_sv_low_map4_mbb2_s_z;
                    SetResolutionGame(sett_video_resolution_width_current, sett_video_resolution_height_current, false);
                    break;
                case 2:
                    value_sv_camerafar = gp.value_sv_nor_map4_camerafar;
                    value_sv_mbb2_c_x = gp.value_sv_nor_map4_mbb2_c_x;
                    value_sv_mbb2_c_y = gp.value_sv_nor_map4_mbb2_c_y;
                    value_sv_mbb2_c_z = gp.value_sv_nor_map4_mbb2_c_z;
                    value_sv_mbb2_s_x = gp.value_sv_nor_map4_mbb2_s_x;
                    value_sv_mbb2_s_y = gp.value_sv_nor_map4_mbb2_s_y;
                    value_sv_mbb2_s_z = gp.value_sv_nor_map4_mbb2_s_z;
                    SetResolutionGame(sett_video_resolution_width_current, sett_video_resolution_height_current, false);
                    break;
                case 3:
                    value_sv_camerafar = gp.value_sv_hig_map4_camerafar;
                    value_sv_mbb2_c_x = gp.value_sv_hig_map4_mbb2_c_x;
                    value_sv_mbb2_c_y = gp.value_sv_hig_map4_mbb2_c_y;
                    value_sv_mbb2_c_z = gp.value_sv_hig_map4_mbb2_c_z;
                    value_sv_mbb2_s_x = gp.value_sv_hig_map4_mbb2_s_x;
                    value_sv_mbb2_s_y = gp.value_sv_hig_map4_mbb2_s_y;
                    value_sv_mbb2_s_z = gp.value_sv_hig_map4_mbb2_s_z;
                    SetResolutionGame(sett_video_resolution_width_current, sett_video_resolution_height_current, false);
                    break;
            }
        }
        // Runs for every map, including those whose branch set nothing above.
        wcm.SetCameraFar();
        if (SceneModel != null) {
            // Every object under the map instance receives UpdateSizeBoxcollider. When Awake calls
            // this method, SceneModel has not been instantiated yet, so the broadcast is skipped
            // then unless SceneModel was already set.
            SceneModel.gameObject.BroadcastMessage("UpdateSizeBoxcollider", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    //SetResolutionGame
    private void SetResolutionGame(int _width, int _height, bool _apply) {
        // Every resolution or video change goes through this coroutine, so the layout refresh is
        // always delayed by one second.
        StartCoroutine(SetTimeOut_Resolution(1f, _width, _height, _apply));
    }

    //SetTimeOut_Resolution
    IEnumerator SetTimeOut_Resolution(float _time, int _width, int _height, bool _apply) {
        // When applying, the resolution is set fullscreen and saved before the wait.
        // Screen.SetResolution takes effect only after the current frame, which is why sizes are
        // recomputed after waiting.
        if (_apply == true) {
            Screen.SetResolution(_width, _height, true);
            PlayerPrefs.SetInt("sett_video_resolution_width_current", _width);
            PlayerPrefs.SetInt("sett_video_resolution_height_current", _height);
            // Reading back from PlayerPrefs keeps the fields equal to what was stored.
            sett_video_resolution_width_current = PlayerPrefs.GetInt("sett_video_resolution_width_current");
            sett_video_resolution_height_current = PlayerPrefs.GetInt("sett_video_resolution_height_current");
        }
        yield return new WaitForSeconds(_time);
        // Sizes are recomputed here first, then in the border, health bar, player, mission, style
        // and radar components, all from the new screen size.
        ManageSize();
        Manage_MarkBorderBody2();
        pdm.SetGuiHealthbarActualSize();
        pmc.ManageSize();
        sm.ManageSize();
        mgs.ManageStyle();
        pmc.rc.ManageSize(); //manage radar size
        // The money text is set to yellow on both its font material and its renderer's material.
        RightText.font.material.color = Color.yellow;
        righttext_meshrender.material.color = Color.yellow;
    }

}
