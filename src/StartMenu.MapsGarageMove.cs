/*
 * Draws the start menu's map and game-mode windows, two store-link info windows, the shared Back
 * button, and the garage, where the camera slides along z past ten aircraft slots. Each window's
 * draw calls Set_iwin to choose the next window and records its Back target in iwin_back on every
 * pass. In the garage, the arrow RepeatButtons set the slider flags, and InGarageMove steps the
 * camera on a timer. Once the flags clear, InGarageMove_break ends sliding after a short delay,
 * and the camera then eases to the slot whose z_ht_1..z_ht_2 range holds it, with SettAM selecting
 * that slot. Garage entry and exit set iwin to 0 and hand the target window to the SetTimeOut_iwin
 * coroutine.
 */
using UnityEngine;

public partial class StartMenu : MonoBehaviour
{
	void OnGUI_Menu_Maps ()
	{
		// The frame is 1.1 × width_btn wide and starts 0.05 × width_btn left of the buttons,
		// giving 5% margins on each side; with width_btn = 200 it is 220 wide and starts 110 left
		// of the screen centre.
		float _width = width_btn + width_btn * 0.1f;
		// Height holds two buttons plus ten inner gaps (2 + 4 + 4 × height_btn_in).
		float _height = height_btn_in * 2 + height_btn * 2 + height_btn_in * 4 + height_btn_in * 4;
		GUI.DrawTexture (new Rect (Screen.width / 2 - width_btn / 2 - width_btn * 0.05f, Screen.height / 3 - height_btn - height_btn / 3, _width, _height), mm.TextureMainWindow);
		GUI.Label (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn - height_btn / 3 + height_btn / 12, width_btn, height_btn / 3), lg._ChooseTheGameMap.ToLower (), mgs.ao_str_ingame_winheader);
		// Each map button stores that map's room name under "nameRoom" in PlayerPrefs before
		// switching to window 7.
		if (GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn / 1 + height_btn_in * 2, width_btn, height_btn), lg._Map_LangName_map3, mgs.ao_btn_startmenu)) {
			PlayerPrefs.SetString ("nameRoom", mm.gp.value_name_map3);
			Set_iwin (7);
		}
		// The size label starts a third of a button height below the button's top, so it sits over
		// the lower part of the button above it.
		GUI.Label (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn / 1 + height_btn_in * 2 + height_btn / 3, width_btn, height_btn), (lg._Map_Size_M + " " + lg._Map_string).ToLower (), mgs.ao_str_startmenu_map_size);
		if (GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn / 1 + height_btn_in * 2 + height_btn + height_btn_in, width_btn, height_btn), lg._Map_LangName_map4, mgs.ao_btn_startmenu)) {
			PlayerPrefs.SetString ("nameRoom", mm.gp.value_name_map4);
			Set_iwin (7);
		}
		GUI.Label (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn / 1 + height_btn_in * 2 + height_btn + height_btn_in + height_btn / 3, width_btn, height_btn), (lg._Map_Size_L + " " + lg._Map_string).ToLower (), mgs.ao_str_startmenu_map_size);
		OnGUI_btn_back (2);
	}

	void OnGUI_Menu_Map_Selected ()
	{
		float _width = width_btn + width_btn * 0.1f;
		float _height = height_btn_in * 2 + height_btn * 2 + height_btn_in * 4 + height_btn_in * 4;
		GUI.DrawTexture (new Rect (Screen.width / 2 - width_btn / 2 - width_btn * 0.05f, Screen.height / 3 - height_btn - height_btn / 3, _width, _height), mm.TextureMainWindow);
		GUI.Label (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn - height_btn / 3 + height_btn / 12, width_btn, height_btn / 3), lg._ChooseTheGame.ToLower (), mgs.ao_str_ingame_winheader);
		// Both modes lead to window 22 with loading set; only the PlayerPrefs "gameOnline" value,
		// 0 or 1, tells them apart.
		if (GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn / 1 + height_btn_in * 2, width_btn, height_btn), lg._SinglePlayer.ToLower (), mgs.ao_btn_startmenu)) {
			PlayerPrefs.SetInt ("gameOnline", 0);
			Set_iwin (22);
			loading = true;
		}
		if (GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height / 3 - height_btn / 1 + height_btn_in * 2 + height_btn + height_btn_in, width_btn, height_btn), lg._MultiPlayer.ToLower (), mgs.ao_btn_startmenu)) {
			// With gameCtrl "5", multiplayer goes to window 13 instead, and "gameOnline" is left
			// unchanged.
			if (gameCtrl == "5") {
				Set_iwin (13);
			} else {
				PlayerPrefs.SetInt ("gameOnline", 1);
				Set_iwin (22);
				loading = true;
			}
		}
		
		OnGUI_btn_back (4);
	}
	
	void OnGUI_Menu_Map_Selected_gamectrlX (string _infostroka, int _new_iwin)
	{
		float _width = width_btn + width_btn * 0.1f;
		float _height = height_btn * 0.1f + height_btn + height_btn + height_btn + height_btn * 0.1f;
		
		// The box is centred on screen and is 3.2 × height_btn tall. Inside BeginArea, GUI rects
		// are relative to the area, which is why the frame is drawn at 0,0.
		Rect _area = new Rect (Screen.width / 2 - _width / 2, Screen.height / 2 - _height / 2, _width, _height);
		GUILayout.BeginArea (_area);
		GUI.DrawTexture (new Rect (0, 0, _width, _height), TextureMainWindow);
		
		// The message is _infostroka in every case except gameCtrl "5" with a non-empty
		// appurl_info, which shows appurl_info instead.
		if (gameCtrl == "2") {
			GUI.Label (new Rect (_area.width / 2 - width_btn / 2, height_btn * 0.1f, width_btn, height_btn * 1.8f), _infostroka, mgs.ao_str_ingame_str_2);
		} else if (gameCtrl == "5" & appurl_info != string.Empty) {
			GUI.Label (new Rect (_area.width / 2 - width_btn / 2, height_btn * 0.1f, width_btn, height_btn * 1.8f), appurl_info, mgs.ao_str_ingame_str_2);
		} else {
			GUI.Label (new Rect (_area.width / 2 - width_btn / 2, height_btn * 0.1f, width_btn, height_btn * 1.8f), _infostroka, mgs.ao_str_ingame_str_2);
		}
		// With no URL, the button is still drawn in the inactive style, but its click result is
		// ignored.
		if (appurl != string.Empty) {
			// With height_btn = 50 the area is 160 tall, so the button top sits at 160 − 62.5 =
			// 97.5.
			if (GUI.Button (new Rect (_area.width / 2 - width_btn / 2, _area.height - height_btn * 1.25f, width_btn, height_btn), lg._OpenInGooglePlay, mgs.ao_btn_startmenu)) {
				PlaySFXSelect ();
				Application.OpenURL (appurl);
			}
		} else {
			GUI.Button (new Rect (_area.width / 2 - width_btn / 2, _area.height - height_btn * 1.25f, width_btn, height_btn), lg._OpenInGooglePlay, mgs.ao_btn_startmenu_unactive);
		}
		
		// The area is closed before the Back button, so that button is placed in screen
		// coordinates.
		GUILayout.EndArea ();
		OnGUI_btn_back (_new_iwin);
	}

	void OnGUI_Menu_Map_Selected_gamectrl6 (int _new_iwin)
	{
		float _width = width_btn + width_btn * 0.1f;
		float _height = height_btn * 0.1f + height_btn + height_btn + height_btn + height_btn * 0.1f;
		
		Rect _area = new Rect (Screen.width / 2 - _width / 2, Screen.height / 2 - _height / 2, _width, _height);
		GUILayout.BeginArea (_area);
		GUI.DrawTexture (new Rect (0, 0, _width, _height), TextureMainWindow);
		
		// The same layout as OnGUI_Menu_Map_Selected_gamectrlX, except that the text and URL
		// always come from appurl_info6 and appurl6.
		GUI.Label (new Rect (_area.width / 2 - width_btn / 2, height_btn * 0.1f, width_btn, height_btn * 1.8f), appurl_info6, mgs.ao_str_ingame_str_2);
		if (appurl6 != string.Empty) {
			if (GUI.Button (new Rect (_area.width / 2 - width_btn / 2, _area.height - height_btn * 1.25f, width_btn, height_btn), lg._OpenInGooglePlay, mgs.ao_btn_startmenu)) {
				PlaySFXSelect ();
				Application.OpenURL (appurl6);
			}
		} else {
			GUI.Button (new Rect (_area.width / 2 - width_btn / 2, _area.height - height_btn * 1.25f, width_btn, height_btn), lg._OpenInGooglePlay, mgs.ao_btn_startmenu_unactive);
		}
		
		GUILayout.EndArea ();
		OnGUI_btn_back (_new_iwin);
	}
	
	/// <summary>
	/// The Back button on the bottom row, in screen coordinates. The Escape key in Update goes to the
	/// same window.
	/// </summary>
	void OnGUI_btn_back (int _iwin)
	{
		// This is assigned on every OnGUI pass before the click test, so iwin_back always holds
		// the target of the Back button drawn most recently.
		iwin_back = _iwin;
		// The button sits one button height plus two inner gaps above the bottom edge.
		if (GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height - height_btn - height_btn_in * 2, width_btn, height_btn), lg._Back.ToLower (), mgs.ao_btn_startmenu)) {
			Set_iwin (_iwin);
		}
	}

	/// <summary>
	/// The same button in the garage; it leads to the garage exit (19).
	/// </summary>
	void OnGUI_btn_back_fromgarage (int _iwin)
	{
		OnGUI_btn_back (_iwin);
	}

	/// <summary>
	/// Garage entry (18): the camera goes to the aircraft in use, then the garage window 5 opens.
	/// With none in use (-1 after a lost aircraft) it starts at the first one.
	/// </summary>
	void OnGUI_InGaragePre ()
	{
		// Both the camera's start z and the selected slot come from the clamped index, so z_ht_3
		// is never indexed with -1.
		int _settam = Mathf.Max (settAircraftModel, 0);
		// The larger step (0.1 versus 0.04 in the garage window) makes InGarageSetZ close
		// distances faster until OnGUI_Menu_Garage_2 sets it back.
		camerapos_z_value_step = 0.1f;
		camerapos_z = (float)z_ht_3 [_settam];
		camera_t.position = new Vector3 (camera_t.position.x, camera_t.position.y, camerapos_z);
		SettAM (_settam);
		value_z_ht_3 = _settam;
		// Window 0 is set at once; switching to window 5 is left to the coroutine.
		iwin = 0;
		StartCoroutine (SetTimeOut_iwin (5));
	}

	/// <summary>
	/// Garage exit (19): the 3D texts are cleared and the camera goes back to its menu spot, then
	/// window 2 opens.
	/// </summary>
	void OnGUI_InGarageExit ()
	{
		cost.text = string.Empty;
		usermoney.text = string.Empty;
		usernick_textmesh.text = string.Empty;
		// A value of -1 hides the configuration panel in OnGUI_Menu_Garage_2 until SettAM sets a
		// model again.
		_settAircraftModel = -1;
		camerapos_z = -155f;
		camera_t.position = new Vector3 (camera_t.position.x, camera_t.position.y, camerapos_z);
		iwin = 0;
		StartCoroutine (SetTimeOut_iwin (2));
	}

	void Fnc_CheckGameCtrl ()
	{
		if (gameCtrl == "2") {
		} else if (gameCtrl == "0" || gameCtrl == "3" || gameCtrl == "4" | gameCtrl == "5") {
		}
	}

	void CheckCameraPos_Garage ()
	{
	}

	/// <summary>
	/// Each call that finds the timer expired moves the camera 0.3 and re-arms the timer at 0.005
	/// s. Direction 1 lowers z, clamped at slot 0; direction 2 raises z, clamped at slot 9.
	/// </summary>
	void InGarageMove (int _directmove)
	{
		float _step = 0.3f;

		if (_igm > 0) {
			// OnGUI can run several times per frame, and each run subtracts the same
			// Time.deltaTime, so the timer drains faster than real time.
			_igm = _igm - Time.deltaTime;
		} else {
			if (_directmove == 1) {
				float _z_goto = camera_t.position.z - _step;
				if (_z_goto < (float)z_ht_3 [0]) {
					_z_goto = (float)z_ht_3 [0];
				}
				camera_t.position = new Vector3 (camera_t.position.x, camera_t.position.y, _z_goto);
				// The flag is cleared only when a step is actually taken, so the held RepeatButton
				// must set it again. Once released, it stays false, leaving bool_Slider alone set.
				bool_slider_left = false;
			} else if (_directmove == 2) {
				float _z_goto = camera_t.position.z + _step;
				if (_z_goto > (float)z_ht_3 [9]) {
					_z_goto = (float)z_ht_3 [9];
				}
				camera_t.position = new Vector3 (camera_t.position.x, camera_t.position.y, _z_goto);
				bool_slider_right = false;
			}
			_igm = 0.005f;
		}
	}

	/// <summary>
	/// bool_Slider stays true for about 0.2 s after the last arrow press, because each press
	/// re-arms _igm_break. Only when it drops does the snapping block run.
	/// </summary>
	void InGarageMove_break ()
	{
		if (_igm_break > 0) {
			_igm_break = _igm_break - Time.deltaTime;
		} else {
			bool_Slider = false;
		}
	}

	/// <summary>
	/// Every 0.01 s this moves the camera one camerapos_z_value_step toward the target, then stops
	/// inside a ±0.1 dead zone. For example, from 9.5 toward 10.0 with a step of 0.04, it moves
	/// 9.54, 9.58, … and stops near 9.9.
	/// </summary>
	void InGarageSetZ (float _camerapos_z, float _camerapos_z_value_step)
	{
		float _deltaTransformHolding = 0.1f;
		float _speedHolding = 1f;
		if (_igm_cont > 0) {
			_igm_cont = _igm_cont - Time.deltaTime;
		} else {
			if (camera_t.position.z < _camerapos_z - _deltaTransformHolding) {
				camera_t.position = new Vector3 (camera_t.position.x, camera_t.position.y, camera_t.position.z + camerapos_z_value_step * _speedHolding);
			} else if (camera_t.position.z > _camerapos_z + _deltaTransformHolding) {
				camera_t.position = new Vector3 (camera_t.position.x, camera_t.position.y, camera_t.position.z - camerapos_z_value_step * _speedHolding);
			}
		
			_igm_cont = 0.01f;
		}
	}
	
	void OnGUI_Menu_Garage_2 ()
	{
		// Within 0.2 of either end slot, the arrow turns into an empty-styled button. Pressing it
		// sets no direction but still re-arms the break timer.
		float _edgeMargin = 0.2f;

		camerapos_z_value_step = 0.04f;

		if (camera_t.position.z - _edgeMargin > (float)z_ht_3 [0]) {
			if (GUI.RepeatButton (new Rect (0, Screen.height / 3, Screen.height / 8, Screen.height / 3), string.Empty, mgs.ao_btn_goleft)) {
				bool_Slider = true;
				bool_slider_left = true;
				bool_slider_right = false;
				_igm_break = 0.2f;
			}
		} else {
			if (GUI.RepeatButton (new Rect (0, Screen.height / 3, Screen.height / 8, Screen.height / 3), string.Empty, mgs.ao_btn_goempty)) {
				_igm_break = 0.2f;
			}
		}
		
		if (camera_t.position.z + _edgeMargin < (float)z_ht_3 [9]) {
			if (GUI.RepeatButton (new Rect (Screen.width - Screen.height / 8, Screen.height / 3, Screen.height / 8, Screen.height / 3), string.Empty, mgs.ao_btn_goright)) {
				bool_Slider = true;
				bool_slider_left = false;
				bool_slider_right = true;
				_igm_break = 0.2f;
			}
		} else {
			if (GUI.RepeatButton (new Rect (Screen.width - Screen.height / 8, Screen.height / 3, Screen.height / 8, Screen.height / 3), string.Empty, mgs.ao_btn_goempty)) {
				_igm_break = 0.2f;
			}
		}
		
		
		// A step is taken only when exactly one direction flag is set. Any other mix clears both
		// flags.
		if (bool_Slider & bool_slider_left & !bool_slider_right) {
			InGarageMove (1);
		} else if (bool_Slider & bool_slider_right & !bool_slider_left) {
			InGarageMove (2);
		} else {
			bool_slider_left = false;
			bool_slider_right = false;
		}
		
		// Sliding with no direction flags means the arrow was released, so the 0.2 s countdown
		// runs.
		if (bool_Slider & !bool_slider_left & !bool_slider_right) {
			InGarageMove_break ();
		}
		
		
		// Slot i covers z_ht_1[i] up to z_ht_2[i]. The first branch also catches any z at or below
		// slot 0, and the last catches any z above slot 9. Branches are tested in order, and the
		// first match wins.
		if (!bool_Slider & !bool_slider_left & !bool_slider_right) {
			// то плавная корректировка на ближайшую позицию
			if ((camera_t.position.z > (float)z_ht_1 [0] & camera_t.position.z < (float)z_ht_2 [0]) | camera_t.position.z <= (float)z_ht_1 [0]) {
				InGarageSetZ ((float)z_ht_3 [0], camerapos_z_value_step);
				SettAM (0);
			} else if (camera_t.position.z >= (float)z_ht_1 [1] & camera_t.position.z < (float)z_ht_2 [1]) {
				InGarageSetZ ((float)z_ht_3 [1], camerapos_z_value_step);
				SettAM (1);
			} else if (camera_t.position.z >= (float)z_ht_1 [2] & camera_t.position.z < (float)z_ht_2 [2]) {
				InGarageSetZ ((float)z_ht_3 [2], camerapos_z_value_step);
				SettAM (2);
			} else if (camera_t.position.z >= (float)z_ht_1 [3] & camera_t.position.z < (float)z_ht_2 [3]) {
				InGarageSetZ ((float)z_ht_3 [3], camerapos_z_value_step);
				SettAM (3);
			} else if (camera_t.position.z >= (float)z_ht_1 [4] & camera_t.position.z < (float)z_ht_2 [4]) {
				InGarageSetZ ((float)z_ht_3 [4], camerapos_z_value_step);
				SettAM (4);
			} else if (camera_t.position.z >= (float)z_ht_1 [5] & camera_t.position.z < (float)z_ht_2 [5]) {
				InGarageSetZ ((float)z_ht_3 [5], camerapos_z_value_step);
				SettAM (5);
			} else if (camera_t.position.z >= (float)z_ht_1 [6] & camera_t.position.z < (float)z_ht_2 [6]) { 
				InGarageSetZ ((float)z_ht_3 [6], camerapos_z_value_step);
				SettAM (6);
			} else if (camera_t.position.z >= (float)z_ht_1 [7] & camera_t.position.z < (float)z_ht_2 [7]) {
				InGarageSetZ ((float)z_ht_3 [7], camerapos_z_value_step);
				SettAM (7);
			} else if (camera_t.position.z >= (float)z_ht_1 [8] & camera_t.position.z < (float)z_ht_2 [8]) {
				InGarageSetZ ((float)z_ht_3 [8], camerapos_z_value_step);
				SettAM (8);
			} else if ((camera_t.position.z >= (float)z_ht_1 [9] & camera_t.position.z < (float)z_ht_2 [9]) | camera_t.position.z >= (float)z_ht_2 [9]) {
				InGarageSetZ ((float)z_ht_3 [9], camerapos_z_value_step);
				SettAM (9);
			}
		}
		
		// The money and nick 3D texts are rewritten on every pass; OnGUI_InGarageExit blanks them
		// again.
		usermoney.font.material.color = Color.yellow;
		usermoney_meshrender.material.color = Color.yellow;
		usermoney.text = lg._YouHave + ": $" + userMoney.ToString ();
		
		usernick_textmesh.font.material.color = Color.white;
		usernick_meshrenderer.material.color = Color.white;
		usernick_textmesh.text = userName.ToString ();
		
		// проверочка позиции
		if ((camera_t.position.z > (float)z_ht_1 [0] & camera_t.position.z < (float)z_ht_2 [0]) | camera_t.position.z < (float)z_ht_1 [0]) {
			// The slot is picked again on every pass, sliding included, so the selection and its
			// stats follow the camera as it moves.
			SettAM (0);
		} else if (camera_t.position.z >= (float)z_ht_1 [1] & camera_t.position.z < (float)z_ht_2 [1]) {
			SettAM (1);
		} else if (camera_t.position.z >= (float)z_ht_1 [2] & camera_t.position.z < (float)z_ht_2 [2]) {
			SettAM (2);
		} else if (camera_t.position.z >= (float)z_ht_1 [3] & camera_t.position.z < (float)z_ht_2 [3]) {
			SettAM (3);
		} else if (camera_t.position.z >= (float)z_ht_1 [4] & camera_t.position.z < (float)z_ht_2 [4]) {
			SettAM (4);
		} else if (camera_t.position.z >= (float)z_ht_1 [5] & camera_t.position.z < (float)z_ht_2 [5]) {
			SettAM (5);
		} else if (camera_t.position.z >= (float)z_ht_1 [6] & camera_t.position.z < (float)z_ht_2 [6]) {
			SettAM (6);
		} else if (camera_t.position.z >= (float)z_ht_1 [7] & camera_t.position.z < (float)z_ht_2 [7]) {
			SettAM (7);
		} else if (camera_t.position.z >= (float)z_ht_1 [8] & camera_t.position.z < (float)z_ht_2 [8]) {
			SettAM (8);
		} else if ((camera_t.position.z >= (float)z_ht_1 [9] & camera_t.position.z < (float)z_ht_2 [9]) | camera_t.position.z >= (float)z_ht_2 [9]) {
			SettAM (9);
		}
		
		// показ конфигурации
		if (_settAircraftModel != -1) {
			// The level shown is the slot index plus one, so slot 0 reads 1.
			GUI.Label (new Rect (Screen.width / 3 * 2 - Screen.width / 8, Screen.height / 10 + 5, Screen.width / 4, Screen.height / 17.2f), lg._TechLevel + ": " + (_settAircraftModel + 1).ToString (), mgs.ao_domcasualn20_attname);
			
			OnGUI_DrawStar (_am_value_speed_barwidth, 0, mm.gp.am_value_speed_step, lg._Att_Move_Speed);
			OnGUI_DrawStar (_am_value_shield_barwidth, 1, mm.gp.am_value_shield_step, lg._Att_Shield);
			OnGUI_DrawStar (_am_value_ammo_barwidth, 2, mm.gp.am_value_ammo_step, lg._Att_Gunnery_Ammo);
			OnGUI_DrawStar (_am_value_repair_barwidth, 3, mm.gp.am_value_repair_step, lg._Att_Shield_Repair);
			OnGUI_DrawStar (_am_value_rocketdamage_barwidth, 5, mm.gp.am_value_rocketdamage_step, lg._Att_Rocket_Damage);
			OnGUI_DrawStar (_am_value_machinegundamage_barwidth, 4, mm.gp.am_value_machinegundamage_step, lg._Att_Gunnery_Damage);
			OnGUI_DrawStar (_am_value_rocketreload_barwidth, 6, mm.gp.am_value_rocketreload_step, lg._Att_Rocket_Reload);
		}
		
		if (!bool_Slider & !bool_slider_left & !bool_slider_right) {
			// Take or Buy is active only for a slot other than the one in use (settAircraftModel).
			// Cost_craft 0 picks the Take label, and both lead to window 6.
			if (_settAircraftModel != settAircraftModel) {
				if (Cost_craft == 0) {
					if (GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height - height_btn - height_btn_in * 2 - height_btn - height_btn_in * 2, width_btn, height_btn), lg._Take.ToLower (), mgs.ao_btn_startmenu)) {
						Set_iwin (6);
					}
				} else {
					if (GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height - height_btn - height_btn_in * 2 - height_btn - height_btn_in * 2, width_btn, height_btn), lg._Mark_btn_buy.ToLower (), mgs.ao_btn_startmenu)) {
						Set_iwin (6);
					}
				}
			} else {
				// For the aircraft already in use, the same label is drawn in the inactive style,
				// and its click result is ignored.
				if (Cost_craft == 0) {
					GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height - height_btn - height_btn_in * 2 - height_btn - height_btn_in * 2, width_btn, height_btn), lg._Take.ToLower (), mgs.ao_btn_startmenu_unactive);
				} else {
					GUI.Button (new Rect (Screen.width / 2 - width_btn / 2, Screen.height - height_btn - height_btn_in * 2 - height_btn - height_btn_in * 2, width_btn, height_btn), lg._Mark_btn_buy.ToLower (), mgs.ao_btn_startmenu_unactive);
				}
			}
			// Back leads to 19, the garage exit. Like Take/Buy, it is hidden while the camera is
			// sliding.
			OnGUI_btn_back_fromgarage (19);
		}
	}
}
