/*
 * Runs the in-game menu layer of the main manager. It handles per-frame input and IMGUI drawing, a
 * window state machine keyed by the integer iwin, and helpers for scene audio, a fading black
 * plane, timed bottom text, join/leave notices and an ammunition shop. Update turns Escape into
 * opening the settings window and hiding the in-game GUI through Switch_OnGUI. OnGUI then draws
 * the window chosen by iwin plus the notice list. Coroutines share flags with this code: a
 * blackout fade stops when its direction flags change, message and notice timers check a counter
 * or a stored status before hiding, and short delays set boolBuy or iwin, or load a scene.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class MainManager : MonoBehaviour 
{
	#region setup methods
	/// <summary>
	/// Copies the six stored center and size values into mbb2 in one step; changing those fields
	/// has no effect on mbb2 until this runs again.
	/// </summary>
	public void Manage_MarkBorderBody2()
	{
		mbb2.center = new Vector3(value_sv_mbb2_c_x, value_sv_mbb2_c_y, value_sv_mbb2_c_z);
		mbb2.size = new Vector3(value_sv_mbb2_s_x, value_sv_mbb2_s_y, value_sv_mbb2_s_z);
		
	}
	
	/// <summary>
	/// Nothing happens when _apply is false. With _state 0 the camera's audio source is removed; with
	/// any other value, one is added if missing and the scene music loops on it.
	/// </summary>
	public void ManageAudioMusicInScene(bool _apply, int _state)
	{
		if (_apply == true)
		{
			if (_state == 0)
			{
				// GetComponentInChildren searches the camera object and its children, so a source
				// on a child of the camera is removed too.
				if (GameObject.FindGameObjectWithTag("MainCamera").GetComponentInChildren<AudioSource>() != null)
				{
					AudioSource tempAudioSource = GameObject.FindGameObjectWithTag("MainCamera").GetComponentInChildren<AudioSource>();
					Destroy(tempAudioSource);
				}
			} else
			{
				if (GameObject.FindGameObjectWithTag("MainCamera").GetComponentInChildren<AudioSource>() == null)
				{
					// AddComponent puts the new source on the camera object itself, which the
					// child search on the next line then finds.
					GameObject.FindGameObjectWithTag("MainCamera").AddComponent<AudioSource>();
				}
				AudioSource tempAudioSource = GameObject.FindGameObjectWithTag("MainCamera").GetComponentInChildren<AudioSource>();
				// The clip path and volume come from gp; Resources.Load with "as AudioClip" yields
				// null if nothing loads as a clip at that path.
				tempAudioSource.audio.clip = Resources.Load(gp.sett_audio_music_inscene_1) as AudioClip;
				tempAudioSource.volume = gp.sett_audio_music_inscene_1_volume;
				tempAudioSource.loop = true;
				// Play restarts the clip from the beginning each time this branch runs, even if it
				// was already playing.
				tempAudioSource.Play();
			}
		}
	}
	
	/// <summary>
	/// Nothing happens when _apply is false. With _state 0 the effect flags on this object, the player
	/// and the weapon are all cleared, and the player's audio is disabled. Any other value turns
	/// them all back on.
	/// </summary>
	public void ManageAudioSFXInScene(bool _apply, int _state)
	{
		if (_apply == true)
		{
			if (_state == 0)
			{
				bool_sfx = false;
				pmc.bool_sfx = false;
				pmc.gm.ma.bool_sfx = false;
				pmc.audio.enabled = false;
			} else
			{
				bool_sfx = true;
				// The lookup expects an object tagged MachineGun with an audio source on it or a
				// child; the shot clip and its volume are set again on every enable.
				AudioSource tempAudioSource2 = GameObject.FindGameObjectWithTag("MachineGun").GetComponentInChildren<AudioSource>();
				pmc.bool_sfx = true;
				pmc.gm.ma.shootSound = mgun_shot;
				tempAudioSource2.volume = mgun_shot_volume;
				pmc.gm.ma.bool_sfx = true;
				pmc.audio.enabled = true;
			}
		}
	}

	#endregion setup methods
	
	
	#region Blackout light out and in
	/// <summary>
	/// Setting the flags before starting the fade makes any fade still running in the other
	/// direction break out on its next loop check, so only the newest direction keeps stepping.
	/// True fades the plane to transparent, false to opaque.
	/// </summary>
	public void Blackout_ext(bool inverse)
	{
		if (inverse == true)
		{
			bool_show_light = true;
			bool_hide_light = false;
		}else
		{
			bool_show_light = false;
			bool_hide_light = true;
		}
		StartCoroutine(Blackout(inverse));
	}
	
	/// <summary>
	/// Sets blackplane's alpha at once, with no coroutine: false gives 1 (opaque), true gives 0. It
	/// leaves the direction flags alone, so a fade that is still running keeps writing its own
	/// alpha over this one.
	/// </summary>
	public void Set_Blackout(bool inverse)
	{
		Material tempMaterial = blackplane.GetComponent<Renderer>().material;
		Color tempColor = tempMaterial.GetColor("_Color");
		if (inverse == false)
		{
			tempColor.a = 1.0f;
			tempMaterial.SetColor("_Color", tempColor);
        } else
		{
			if (inverse == true)
			{			
				tempColor.a = 0.0f;
				tempMaterial.SetColor("_Color", tempColor);
			}
		}
	}
		
	IEnumerator Blackout(bool inverse)
	{
		Material tempMaterial = blackplane.GetComponent<Renderer>().material;
		// Color is a struct, so tempColor is a local copy read once; each step writes that copy
		// back, overwriting any colour change made to the material during the fade.
		Color tempColor = tempMaterial.GetColor("_Color");
        if (inverse == false)
		{
			while (tempColor.a < 1.0f)
			{
				if (bool_show_light == false && bool_hide_light == true)
				{
					yield return new WaitForEndOfFrame();
					// One step of 0.01 per frame after the frame ends: going from 0 to 1 takes
					// about 100 frames, roughly 1.7 s at 60 fps.
					tempColor.a = tempColor.a + 0.01f;
					tempMaterial.SetColor("_Color", tempColor);
				} else
				{
					break;
				}
			}
		} else if (inverse == true)
		{
			while (tempColor.a > 0.0f)
			{
				// The flags are checked before each wait, so a direction change stops the fade
				// only at the next iteration; the step after the current wait is still written.
				if (bool_show_light == true && bool_hide_light == false)
				{
					yield return new WaitForEndOfFrame();
					tempColor.a = tempColor.a - 0.01f;
					tempMaterial.SetColor("_Color", tempColor);
				} else
				{
					break;
				}
			}
		}
	}
	#endregion Blackout light out and in
	
	
	#region Audio methods
	public void PlaySFXSelect()
	{
		if (!bool_sfx)
		{
			return;
		}
		// Sets the shared audio source's volume before PlayOneShot; later sounds played on that
		// source keep this volume until it is set again.
		audio.volume = overVolume;
		audio.PlayOneShot(overSound);
	}
	
	/// <summary>
	/// Same gate as PlaySFXSelect: nothing plays while bool_sfx is false, and ManageAudioSFXInScene
	/// sets that flag.
	/// </summary>
	public void PlaySFXPickup()
	{
		if (!bool_sfx)
		{
			return;
		}
		Debug.Log("play");
		audio.volume = soundvolume_pickup;
		audio.PlayOneShot(sound_pickup);
	}
	
	#endregion Audio methods
	
	
	#region Main loop
	// Use this for start
	private void Start () 
	{
		// Не работал Coroutine после первой смерти, если сервер был не на паузе.
		Application.runInBackground = true;
		iwin_prev = 1;
		// The bottom message starts hidden; SC_MissionTextMain_go shows it again for each message.
		if (MissionTextMain != null)
		{
			MissionTextMain.gameObject.active = false;
		}
		if (startLobby == false)
		{
			// These cached renderers are recoloured by SC_MissionTextMain_go and by shop
			// purchases, so outside the lobby those paths rely on Start having run first.
			righttext_meshrender = RightText.GetComponent<MeshRenderer>();
			missiontextmain_meshrender = MissionTextMain.GetComponent<MeshRenderer>();
			// Connect main camera with the player.
			go_camera_guiingame.SetActiveRecursively(true);
		}
		InitGoogleWallet ();
		// Requests up to 600 frames per second; SetTimeOutTemp logs this value.
		Application.targetFrameRate = 600;
	}
	
	private void InitGoogleWallet()
	{
		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init(key);
	}
	
	// Show and hide text from bottom.
	public IEnumerator SC_MissionTextMain_go(float _timeout, int _style , string _text)
	{
		// Captures the counter, which MissionTextMain_go has already incremented for this call, so
		// the value identifies this message when the timer ends.
		int _shown = missionTextMain_shown;
		if (MissionTextMain != null)
		{
			MissionTextMain.gameObject.active = true;
			// Styles 1, 3 and 5 show the text in red and style 2 in green. Style 4 and any
			// unlisted value show the object but leave its previous text and colour.
			switch (_style) 
			{
			case 1:
				MissionTextMain.font.material.color = Color.red;
				missiontextmain_meshrender.material.color = Color.red;
				MissionTextMain.text = _text.ToString();
				break;
			case 2:
				MissionTextMain.font.material.color = Color.green;
				missiontextmain_meshrender.material.color = Color.green;
				MissionTextMain.text = _text.ToString();
				break;
			case 3:
				MissionTextMain.font.material.color = Color.red;
				missiontextmain_meshrender.material.color = Color.red;
				MissionTextMain.text = _text.ToString();
				break;
			case 4:
				break;
			case 5:
				MissionTextMain.font.material.color = Color.red;
				missiontextmain_meshrender.material.color = Color.red;
				MissionTextMain.text = _text.ToString();
				break;
			}

		}
		// After the timeout, the text is cleared and hidden again, whatever case was shown, unless
		// a newer message came meanwhile: that one's own timer hides it.
		yield return new WaitForSeconds(_timeout);
		if (MissionTextMain != null && _shown == missionTextMain_shown)
		{
			MissionTextMain.font.material.color = Color.red;
			missiontextmain_meshrender.material.color = Color.red;
			MissionTextMain.text = string.Empty.ToString();
			MissionTextMain.gameObject.active = false;
		}
	}

	/// <summary>
	/// Counts the messages started so far; each message coroutine compares against it to learn
	/// whether its message is still the latest.
	/// </summary>
	private int missionTextMain_shown;

	// Make widget visible or invisible.
	public void MissionTextMain_go(float _timeout, int _style, string _text, int _tm)
	{
		// _tm is not used. Each call starts its own coroutine; only the newest one's timer hides
		// the text.
		missionTextMain_shown++;
		StartCoroutine(SC_MissionTextMain_go(_timeout, _style, _text));
	}

	void Update ()
	{
		if (startLobby == false)
		{
			// GetKeyDown is true only on the frame the key goes down, so holding Escape opens the
			// settings window once.
			escapePressed = Input.GetKeyDown(KeyCode.Escape);
			// Pressed ESC.
			if (escapePressed == true)
			{
				// Show main menu in ingame.
				show_menu = true;
				// 500 selects the main settings window in OnGUI_MainMenu, and Switch_OnGUI(false)
				// hides the in-game GUI behind it.
				iwin = 500;
				Switch_OnGUI(false);
			}
		}

		if (join_inprocess == true)
		{
			// Runs every frame while join_inprocess stays true, so the join check keeps polling
			// until something clears that flag.
			CheckJoinStatus(2);
		}
	}
	#endregion Main loop
	
	
	#region Local functions
	// EMPTY.
	void FixedUpdate()
	{
	}

	// Index of a bonus prefab in gp.prefab_bonus_model_ht, picked at random.
	public int SelectBonusType()
	{
		// With int bounds, Random.Range excludes the upper bound, so 4 prefabs give 0 to 3; an
		// empty table gives 0.
		return UnityEngine.Random.Range(0, gp.prefab_bonus_model_ht.Count);
	}


    // Log the target FPS.
    IEnumerator SetTimeOutTemp()
	{
		Debug.Log(Application.targetFrameRate);
		yield return new WaitForSeconds(2.0f);
		// Clears bool_temp two seconds after logging the frame-rate target.
		bool_temp = false;
	}
	#endregion Local functions
	
	
	#region OnGUI methods
	/// <summary>
	/// Unity may call OnGUI several times per frame, once per GUI event, so the menu and notices
	/// are rebuilt on every call rather than kept. The menu is drawn first, then the notices.
	/// </summary>
	void OnGUI()
	{
		if (show_menu == true)
		{
			OnGUI_MainMenu ();
		}
		if (startLobby == false)
		{
			// Show notifications.
			if (bool_gui == true)
			{
				OnGUI_InfoStatusPlayer();
			}
		}
	}

	// Show notifications.
	private void OnGUI_InfoStatusPlayer()
	{
			// Установка отступов между сообщениями.
			int row = ht_info_statusplayer.Count;
			// row counts down from the entry count, so the first key drawn sits highest. Each line
			// moves up by Screen.width / 48 rounded. For example, a width of 960 gives 20 px, so
			// three entries sit 60, 40 and 20 px above the base y.
			foreach (string nick in ht_info_statusplayer.Keys)
			{
				// Only "join" and "leave" draw a line; any other stored value still uses up a row
				// and leaves a gap. Hashtable key order is not insertion order, so lines can
				// reorder as nicks come and go.
				if (ht_info_statusplayer[nick].ToString() == "join")
				{
					GUI.Label (new Rect (rect_ht_infostatusplayer_x, rect_ht_infostatusplayer_y - Mathf.Round(Screen.width / 48f) * row, rect_ht_infostatusplayer_w, rect_ht_infostatusplayer_h), nick + " " + lg._JoinTheGame.ToLower(), mgs.ao_str_ingame_playerinfststring_s_white_left);
				} else if (ht_info_statusplayer[nick].ToString() == "leave")
				{
                    GUI.Label(new Rect(rect_ht_infostatusplayer_x, rect_ht_infostatusplayer_y - Mathf.Round(Screen.width / 48f) * row, rect_ht_infostatusplayer_w, rect_ht_infostatusplayer_h), nick + " " + lg._LeaveTheGame.ToLower(), mgs.ao_str_ingame_playerinfststring_s_yellow_left);
				}
			row--;
		}
	}

	// Add a join (1) or leave (2) notification for the nick; it is taken out after
	// gp.value_infostatusplayer seconds.
	public void Show_Info_ChangeStatusPlayer(int _status, string _nick)
	{
		// Assigning by nick replaces any earlier line for that player, so each nick shows at most
		// one line. Any other status writes nothing but still starts a removal timer.
		switch (_status)
		{
		case 1:
			ht_info_statusplayer[_nick] = "join";
			break;
		case 2:
			ht_info_statusplayer[_nick] = "leave";
			break;
		}
		StartCoroutine(Remove_Info_ChangeStatusPlayer(gp.value_infostatusplayer, _nick));
	}

	// A line replaced in the meantime (a leave soon after the join) is left to its own timeout.
	private IEnumerator Remove_Info_ChangeStatusPlayer(float _timeout, string _nick)
	{
		// The coroutine body runs up to its first yield inside StartCoroutine, so this reads the
		// value just written. Example: a join at 0 s and a leave at 2 s with a 5 s timeout. At 5 s
		// the first timer finds "leave" and keeps it; the second timer removes it at 7 s.
		string _status = (string)ht_info_statusplayer[_nick];
		yield return new WaitForSeconds(_timeout);
		if ((string)ht_info_statusplayer[_nick] == _status)
		{
			ht_info_statusplayer.Remove(_nick);
		}
	}
	// Switch on/off following objects.
	public void Switch_OnGUI(bool _on)
	{
		bool_gui = _on;
		pmc.bool_ongui = _on;
		// The player's rc component is enabled or disabled together with the GUI.
		pmc.rc.enabled = _on;
		go_camera_guiingame.SetActiveRecursively(_on);
		this.ScreenGUI.SetActiveRecursively(_on);
		// Both text objects are moved back to the gp positions on every call, whether the GUI is
		// being turned on or off.
		RightText.transform.localPosition = new Vector3(gp.value_cameragui_rt_x,gp.value_cameragui_rt_y,gp.value_cameragui_rt_z);
		MissionTextMain.transform.localPosition = new Vector3(gp.value_cameragui_mtm_x, gp.value_cameragui_mtm_y, gp.value_cameragui_mtm_z);
		if (_on == true)
		{
			// firstadjacc is cleared before the window call, so the info window opens only the
			// first time the GUI is switched on while that flag is set.
			if (pdm.firstadjacc == true)
			{
				pdm.firstadjacc = false;
				pdm.InfoWindow_AdjAcc_Ext();
			}
		}
	}
	

	public void OnGUI_MainMenu()
	{
		if (online == true)
		{
			// States are compared by their string names. bool_joined needs both a current room and
			// the Joined state; bool_joined_lobby needs only JoinedLobby. Both are refreshed only
			// while a menu is drawn and online is true.
			if (up.GameInstance.CurrentRoom != null && up.GameInstance.State.ToString() == "Joined" )
            {
				bool_joined = true;
			} else
			{
				bool_joined = false;
			}
			
			if (up.GameInstance.State.ToString() == "JoinedLobby" )
            {
				bool_joined_lobby = true;
			} else
			{
				bool_joined_lobby = false;
			}
		}
		
		// iwin picks the one window drawn on this pass; 0 and any value without a case draw
		// nothing.
		switch (iwin)
		{
		case 0: break;
		case 1:OnGUI_Quit();break;




		case 401:OnGUI_Journal_Main_Missions_2();break;
		case 410: OnGUI_Journal_Mission_Killer(); break;
		case 411: OnGUI_Journal_Mission_Duel(); break;
		case 412: OnGUI_Journal_Mission_M4(); break;
		case 413: OnGUI_Journal_Mission_M5(); break;
		case 500: OnGUI_Menu_Settings_Main(); break;
		case 510: OnGUI_Menu_Settings_AudioVideoHeader(); break;
		case 511: OnGUI_Menu_Settings_Audio(); break;
		case 512: OnGUI_Menu_Settings_Video(); break;
		case 513: OnGUI_Menu_Settings_Video_Distance(); break;
		case 514: OnGUI_Menu_Settings_Video_Resolution(); break;
		case 612: OnGUI_Menu_Rooms_FindOrCreate(); break;
		case 701: OnGUI_InGaragePre(); break;
		case 702: OnGUI_Menu_Garage_2(); break;
		// 703 and 704 first draw the garage in its inactive form, then the buy or need-to-buy
		// window on top of it.
		case 703: OnGUI_Menu_Garage_unactive(); OnGUI_Menu_Garage_Window_Buy(); break;
		case 704: OnGUI_Menu_Garage_unactive(); OnGUI_Menu_Garage_Window_NeedBuy(); break;
		case 705:
			// Draws a centred square loading image whose side is 20% of the screen height: a 1080
			// px screen gives 216 px.
			GUI.DrawTexture(new Rect(Screen.width/2-Screen.height * 0.2f / 2, Screen.height/2- Screen.height * 0.2f / 2, Screen.height * 0.2f, Screen.height * 0.2f), loading_texture2d);
			if (loading == true)
			{
				// Start_loading is started again on every OnGUI pass while loading is true.
				StartCoroutine(Start_loading());
			}
			break;
		case 801: OnGUI_Menu_Shop(); break;
		}
	}
	
	private IEnumerator SetTimeOut_iwin(int _iwin)
	{
		// The window switch lands 0.1 s later; until then iwin keeps its current value.
		yield return new WaitForSeconds(0.1f);
		iwin = _iwin;
	}

	private IEnumerator SetTimeOutExit(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		// Loads the scene at build index 1 after the delay.
		Application.LoadLevel(1);
	}

	private IEnumerator SetTimeOutMarketBuy()
    {
		// RepeatButton reports true on every GUI pass while held. Because boolBuy stays false for
		// 0.1 s after each purchase, holding a buy button buys about ten times per second.
		boolBuy = false;
		yield return new WaitForSeconds(0.1f);
		boolBuy = true;
	}

	public void OnGUI_Menu_Shop()
	{
		float _width = width_btn + width_btn * 0.1f;
		// The height sums to 4.7·height_btn + 7·height_btn_in + 3·_hgt; for example, 40, 5 and 10
		// give 188 + 35 + 30 = 253 px. The window is 1.1·width_btn wide and centred on screen.
		float _height = height_btn * 0.1f + height_btn/2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in + height_btn  + height_btn_in + height_btn * 0.1f + _hgt * 3;
		
		Rect rt = new Rect(Screen.width/2 - _width/2, Screen.height/2-_height/2, _width, _height);
		GUILayout.BeginArea(rt);
		
		// Rectangles inside the area are relative to its top-left corner, so this background fills
		// the whole window.
		GUI.DrawTexture(new Rect(0,0 , _width, _height), TextureMainWindow);
		
        //ДЛЯ УДОБСТВА
        //Фон меню из автовывода
        GUI.DrawTexture(new Rect(_hgt, height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in,
                                rt.width - _hgt * 2,
                                height_btn_in + height_btn * 3 + height_btn_in * 2 + _hgt * 3), infoBackground);

        GUI.Label(new Rect(
			rt.width/2-width_btn/2,
			height_btn* 0.1f + height_btn_in,
			width_btn,
			height_btn/2),
			lg._Mark_str_buyammunition.ToLower(), mgs.ao_str_ingame_winheader);


		// Both counts are re-read from the weapons on every pass, so the shop shows current ammo
		// before any purchase made on this pass.
		eqAmmoGunnery = ma.bulletsLeft;
		eqAmmoRocket = pmc.gm.eqAmmoRocket;

		GUI.Label(new Rect(
			rt.width/2-width_btn/2,
			height_btn* 0.1f + height_btn_in + height_btn/2 + height_btn_in,
			width_btn - height_btn_in / 2,
			height_btn),
			lg._Money.ToLower() + " $" + userMoney.ToString(), mgs.ao_str_ingame_missstring_title);



		GUI.Label(new Rect(
			rt.width/2-width_btn/2,
			height_btn* 0.1f + height_btn_in + height_btn/2 + height_btn_in + height_btn + height_btn_in,
			width_btn/3 * 2 - height_btn_in / 2,
			height_btn), (lg._MarkHeader_Equipment + " " + lg._MarkHeader_Equipment_GunneryAmmo).ToLower() + "\n" + eqAmmoGunnery + " / " + att_gunnery_maxammo, mgs.ao_str_ingame_missstring_desc);
		
		
		
		// The right third of the row holds the button. It is an active buy button when ammo is
		// below the maximum and affordable; otherwise it is an inactive button stating the reason.
		if (ma.bulletsLeft < att_gunnery_maxammo)
		{
			if (userMoney >= gp.price_eq_gunnery_ammo)
			{
				if (GUI.RepeatButton(new Rect(
					rt.width/2-width_btn/2 + width_btn/3*2,
					height_btn* 0.1f+height_btn_in+height_btn/2 + height_btn_in + height_btn + height_btn_in,
					width_btn/3 - height_btn_in /2,
					height_btn), (lg._Mark_btn_buy + "\n" + gp.step_buy_gunnery_ammo + " " + lg._Mark_str_bullets + "\n" + lg._For + " $" + gp.price_eq_gunnery_ammo).ToLower(), mgs.ao_btn_middle_nopic) && boolBuy)
				{
                    StartCoroutine(SetTimeOutMarketBuy());
                    PlaySFXSelect();
					eqAmmoGunnery = eqAmmoGunnery + gp.step_buy_gunnery_ammo;
					userMoney = userMoney - gp.price_eq_gunnery_ammo;
					// The count is clamped to the maximum, and the price of the bullets over it is
					// given back (rounded down). For example, with max 100, 95 held and a step of
					// 10, the count ends at 100.
					if (eqAmmoGunnery > att_gunnery_maxammo)
					{
						// With a price of 20, the refund is 20 × 5 / 10 = 10, so the 5 bullets
						// actually added cost 10. Integer division drops the remainder: a price of
						// 15 gives back 7.
						userMoney = userMoney + gp.price_eq_gunnery_ammo * (eqAmmoGunnery - att_gunnery_maxammo) / gp.step_buy_gunnery_ammo;
						eqAmmoGunnery = att_gunnery_maxammo;
					}
					// The clamped count is written back to the weapon and saved with the money in
					// PlayerPrefs. RightText then shows the new balance in yellow.
					ma.bulletsLeft = eqAmmoGunnery;
					PlayerPrefs.SetInt("eqAmmoGunnery", eqAmmoGunnery);
					PlayerPrefs.SetInt("userMoney", userMoney);
					RightText.font.material.color = Color.yellow;
					righttext_meshrender.material.color = Color.yellow;
					RightText.text = ("$" + userMoney).ToString();
				}
			} else
			{
				GUI.Button(new Rect(
					rt.width/2-width_btn/2 + width_btn/3*2,
					height_btn* 0.1f+height_btn_in+height_btn/2 + height_btn_in + height_btn + height_btn_in,
					width_btn/3 - height_btn_in /2,
					height_btn), lg._Mark_str_notenougnmoney.ToLower(), mgs.ao_btn_middle_nopic_unactive);
			}
		} else
		{
			GUI.Button(new Rect(
				rt.width/2-width_btn/2 + width_btn/3*2,
				height_btn* 0.1f+height_btn_in+height_btn/2 + height_btn_in + height_btn + height_btn_in,
				width_btn/3 - height_btn_in /2,
				height_btn), lg._Mark_str_fullammo.ToLower(), mgs.ao_btn_middle_nopic_unactive);
		}


		GUI.Label(new Rect(
			rt.width/2-width_btn/2,
			height_btn* 0.1f + height_btn_in + height_btn/2 + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in,
			width_btn/3 * 2 - height_btn_in / 2,
			height_btn), (lg._MarkHeader_Equipment + "\n" + lg._MarkHeader_Equipment_RocketAmmo).ToLower() + "\n" + eqAmmoRocket + " / " + att_rocket_maxammo, mgs.ao_str_ingame_missstring_desc);
		// The rocket row mirrors the gunnery row one row lower, reading and writing the count on
		// pmc.gm instead of ma.
		if (eqAmmoRocket < att_rocket_maxammo)
		{
			if (userMoney >= gp.price_eq_rocket_ammo)
			{
				if (GUI.RepeatButton(new Rect(
					rt.width/2-width_btn/2 + width_btn/3*2,
					height_btn* 0.1f+height_btn_in+height_btn/2 + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in,
					width_btn/3 - height_btn_in /2,
					height_btn), (lg._Mark_btn_buy + "\n" + gp.step_buy_rocket_ammo.ToString() + " " + lg._Mark_str_rockets + "\n" + lg._For + " $" + gp.price_eq_rocket_ammo.ToString()).ToLower(), mgs.ao_btn_middle_nopic) && boolBuy)
				{
                    StartCoroutine(SetTimeOutMarketBuy());
                    PlaySFXSelect();
					eqAmmoRocket = eqAmmoRocket + gp.step_buy_rocket_ammo;
					userMoney = userMoney - gp.price_eq_rocket_ammo;
					if (eqAmmoRocket > att_rocket_maxammo)
					{
						userMoney = userMoney + gp.price_eq_rocket_ammo * (eqAmmoRocket - att_rocket_maxammo) / gp.step_buy_rocket_ammo;
						eqAmmoRocket = att_rocket_maxammo;
					}
					pmc.gm.eqAmmoRocket = eqAmmoRocket;
					PlayerPrefs.SetInt("eqAmmoRocket", eqAmmoRocket);
					PlayerPrefs.SetInt("userMoney", userMoney);
					RightText.font.material.color = Color.yellow;
					righttext_meshrender.material.color = Color.yellow;
					RightText.text = ("$" + userMoney).ToString();
				}
			} else
			{
				GUI.Button(new Rect(
					rt.width/2-width_btn/2 + width_btn/3*2,
					height_btn* 0.1f+height_btn_in+height_btn/2 + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in,
					width_btn/3 - height_btn_in /2,
					height_btn), lg._Mark_str_notenougnmoney, mgs.ao_btn_middle_nopic_unactive);
			}
		} else
		{
			GUI.Button(new Rect(
				rt.width/2-width_btn/2 + width_btn/3*2,
				height_btn* 0.1f+height_btn_in+height_btn/2 + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in,
				width_btn/3 - height_btn_in /2,
				height_btn), lg._Mark_str_fullammo, mgs.ao_btn_middle_nopic_unactive);
		}




		// Exit.
		if (GUI.Button(new Rect(
			rt.width/2-width_btn/2,
			height_btn* 0.1f+height_btn/2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in  + _hgt * 3,
			width_btn,
			height_btn),
			lg._Hidden.ToLower(), mgs.ao_btn_startmenu))
		{
			// Closes the shop and restores the in-game GUI. The button's top sits at
			// 3.6·height_btn + 6·height_btn_in + 3·_hgt, leaving 0.1·height_btn + height_btn_in
			// below it.
			PlaySFXSelect();
			show_menu = false;
			Switch_OnGUI(true);
		}

        GUILayout.EndArea();
    }
	

	// Switch off/on menu.
	public void OnGUI_Quit()
	{
		float _width = width_btn + width_btn*0.1f;
		float _height = height_btn*0.1f + height_btn*3 + height_btn_in*4 + height_btn/2 + height_btn*0.1f;
		
		// The area is only 1.6·height_btn + 3·height_btn_in tall, and drawing inside an area is
		// clipped to it. Only the top part of the _height-tall texture shows, which is enough for
		// the header and the Yes/No row.
		Rect rt = new Rect(Screen.width/2 - _width/2, Screen.height/2-_height/2, _width, height_btn* 0.1f + height_btn_in + height_btn/2 + height_btn_in + height_btn + height_btn_in);
		GUILayout.BeginArea(rt);
		
		GUI.DrawTexture(new Rect(0,0 , _width, _height), TextureMainWindow);
		
		GUI.Label(new Rect(
			rt.width/2-width_btn/2,
			height_btn* 0.1f+height_btn_in,
			width_btn,
			height_btn/2),
			lg._Sett_AreYouWantToQuitFromTheGame.ToLower(), mgs.ao_str_ingame_winheader);
		

		// NoClick.
		if (bool_exit == false)
		{
			// Yes is clickable only while bool_exit is false; otherwise the same button is drawn
			// inactive.
			if (GUI.Button(new Rect(
				rt.width/2-width_btn/2,
				height_btn* 0.1f+height_btn_in + height_btn/2 + height_btn_in,
				width_btn/2,
				height_btn),
				lg._Sett_Yes.ToLower(), mgs.ao_btn_middle_nopic))
			{
				PlaySFXSelect();
                StartCoroutine(SetTimeOutExit(0.1f));
			}
		} else
		{
			// CLick.
			GUI.Button(new Rect(
				rt.width/2-width_btn/2,
				height_btn* 0.1f+height_btn_in + height_btn/2 + height_btn_in,
				width_btn/2,
				height_btn),
				lg._Sett_Yes.ToLower(), mgs.ao_btn_middle_nopic_unactive);
		}
		// Hide window.
		if (GUI.Button(new Rect(
			rt.width/2-width_btn/2 + width_btn/2,
			height_btn* 0.1f + height_btn_in + height_btn/2 + height_btn_in,
			width_btn/2,
			height_btn),
			lg._Sett_No.ToLower(), mgs.ao_btn_middle_nopic))
		{
			PlaySFXSelect();

			// iwin is set to 0 at once, so nothing is drawn during the 0.1 s delay. In the garage,
			// window 702 then returns; otherwise the menu closes and the in-game GUI comes back.
			iwin = 0;
			if (pdm.bool_ingarage == true)
			{
				StartCoroutine(SetTimeOut_iwin(702));
			} else
			{
				StartCoroutine(SetTimeOut_iwin(0));
				show_menu = false;
				Switch_OnGUI(true);
			}
		}

		GUILayout.EndArea();
	}
	#endregion OnGUI methods
}
