/*
 * Draws the room join or create panel with Unity's immediate-mode GUI, follows a join attempt
 * through shared flags, and runs the garage screen, where the camera slides along z between
 * aircraft slots. OnGUI_Btn_JoinCreate_Room counts the rooms in GameList, which SetGameList fills,
 * whose keys start with nameRoom, then passes an action code to OnGUI_Btn_JoinCreate_Room_button.
 * A join or create click sets join_inprocess with a 10-second join_timevalue. CheckJoinStatus(2)
 * counts that down, reads the client state into bool_joined and bool_joined_lobby, and starts the
 * CheckDisconnect coroutine. In the garage, repeat buttons move the camera through InGarageMove;
 * after release, InGarageSetZ and SettAM snap it to slot i using the bounds z_ht_1[i] and
 * z_ht_2[i] and the target z_ht_3[i], for i from 0 to 9.
 */
using UnityEngine;
using System.Collections;

public partial class MainManager : MonoBehaviour {

	/// <summary>
	/// The area sits one row of height_btn+height_btn_in below _y and is two gaps wider than _w;
	/// every Rect inside it is relative to the area's corner.
	/// </summary>
	void OnGUI_Btn_JoinCreate_Room(int _action, string _joinroom, string _namebtn, float _x, float _y, float _w, float _h)
	{
		if(up.GameInstance==null)
		{
			return;
		}
		
		// out_mess stays 1 unless the list holds the room named nameRoomU_temp_lower (2) or the
		// client is inside _joinroom (3); the status line drawn later depends on 2 and 3.
		int out_mess=1;

		Rect _rect_4 = new Rect(_x, _y+(height_btn+height_btn_in)*1, _w+height_btn_in*2, _h);
		GUILayout.BeginArea(_rect_4);
		
		GUI.DrawTexture(new Rect(0,height_btn+height_btn_in, _w, height_btn), infoBackground);
	
		int value_current_all_rooms_playerCount=0;
		int value_current_all_rooms=0;
		int value_current_PlayerCount=0;
		int value_current_MaxPlayers=0;
		int value_current_real_Playerscount = 0;
		// Only keys beginning with nameRoom are counted; the length check comes first so that a
		// shorter key is skipped instead of making Substring throw.
		int lenRoom = nameRoom.Length;
		
		foreach (System.Collections.DictionaryEntry game_cl in GameList)
		{
			if(game_cl.Key.ToString().Length >= lenRoom && nameRoom == game_cl.Key.ToString().Substring(0, lenRoom).ToString())
			{
				string datainfo = game_cl.Value.ToString();
				// The record is split on ';', with field 3 as max players and field 4 as player
				// count; int.Parse throws when a record has fewer than five fields or a
				// non-numeric value there.
				string[] _fields = datainfo.Split(";"[0]);
			
				int _playerCount = int.Parse(_fields[4]);
				int _maxPlayers = int.Parse(_fields[3]);
				
				// Only the shown maximum is capped: with a record max of 20 and
				// value_maxplayers_room 10, the panel shows 10, while the player count is left as
				// it is.
				if(_maxPlayers>=value_maxplayers_room)
				{
					_maxPlayers = value_maxplayers_room;
				}
				
				
				// The player total includes empty rooms, but the room total counts only rooms with
				// at least one player, so three rooms holding 0, 2 and 5 players give 2 rooms and
				// 7 players.
				value_current_all_rooms_playerCount+=_playerCount;
				if(_playerCount>0)
				{
					value_current_all_rooms+=1;
				}
				
				// Only the key is lowercased, so nameRoomU_temp_lower must already be in lowercase
				// for this to match.
				if(game_cl.Key.ToString().ToLower()==nameRoomU_temp_lower)
				{
					value_current_PlayerCount=_playerCount;
					value_current_MaxPlayers=_maxPlayers;
					out_mess=2;
				}
			}
		}
		
		
		// Live room data replaces the list figures: the real maximum is kept in
		// value_current_real_Playerscount for the tester line, and the shown maximum is capped
		// like the list values.
		if(bool_joined&&up.GameInstance.CurrentRoom!=null&&_joinroom==up.GameInstance.CurrentRoom.Name)
		{
			out_mess=3;
			value_current_PlayerCount=up.GameInstance.CurrentRoom.PlayerCount;
			value_current_real_Playerscount=up.GameInstance.CurrentRoom.MaxPlayers;
			value_current_MaxPlayers=value_current_real_Playerscount;
			
			if(value_current_MaxPlayers>=value_maxplayers_room)
			{
				value_current_MaxPlayers = value_maxplayers_room;
			}
			
		}
		
		if(bool_joined_lobby)
		{
			// Both labels use the same Rect and differ only in style, so the room count and the
			// player count align to opposite edges of one row.
			GUI.Label(new Rect(0,0, _w/3*2-_hgt, _hgt), lg._Settings_Rooms_str_AllRooms.ToLower() +": "+ value_current_all_rooms, mgs.ao_str_ingame_settstring_s_default_left);
			GUI.Label(new Rect(0,0, _w/3*2-_hgt, _hgt), lg._Settings_Rooms_str_AllPlayers.ToLower() +": "+ value_current_all_rooms_playerCount, mgs.ao_str_ingame_settstring_s_default_right);
		}
		
		if(out_mess==2 && bool_joined_lobby)
		{
			GUI.Label(new Rect(0,height_btn+height_btn_in+_hgt*0, _w, _hgt), (lg._Settings_Rooms_str_InTheGameRoom+" "+value_current_PlayerCount+" "+lg._Settings_Rooms_str_Players+" ("+lg._Settings_Rooms_str_max+" "+value_current_MaxPlayers+")").ToLower(), mgs.ao_str_ingame_sys_1);
		}

		if(out_mess==3)
		{
			if(bool_joined)
			{
				GUI.Label(new Rect(0,height_btn+height_btn_in+_hgt*0, _w, _hgt), (lg._Settings_Rooms_str_InTheGameRoom+" "+value_current_PlayerCount+" "+lg._Settings_Rooms_str_Players+" ("+lg._Settings_Rooms_str_max+" "+value_current_MaxPlayers+")").ToLower(), mgs.ao_str_ingame_sys_1);
			}
			
			// Only the player whose name equals gp.tester_name sees the extra row comparing the
			// real room maximum with the capped one.
			if(up.namePlayer == gp.tester_name)
			{
				GUI.Label(new Rect(0,height_btn+height_btn_in+_hgt*3, _w, _hgt), up.GameInstance.CurrentRoom.Name+": realmaxplayers="+value_current_real_Playerscount+", pseudo="+value_current_MaxPlayers, mgs.ao_str_ingame_sys_1);
			}
		}

		// The state and ping rows are drawn on every call, in rows 2 and 1 under the button row.
		string text = ("current state: "+up.GameInstance.State.ToString()).ToLower();
		GUI.Label(new Rect(0,height_btn+height_btn_in+_hgt*2, _w, _hgt), text, mgs.ao_str_ingame_sys_1);
		
		text = ("Ping "+up.GameInstance.RoundTripTime+" (variance "+up.GameInstance.RoundTripTimeVariance+")").ToString().ToLower();
		GUI.Label(new Rect(0,height_btn+height_btn_in+_hgt*1, _w, _hgt), text, mgs.ao_str_ingame_sys_1);
		
		
		// With no join pending, the button depends on the client: inside a room it shows action 4
		// (disconnect), in the lobby action 1 (join), and anything else the inactive action 3.
		// With no current room the caller's _action is used, and action 5 draws no button at all.
		if(!join_inprocess)
		{
			if(up.GameInstance.CurrentRoom!=null)// проверяем если ли комната
			{
				if(bool_joined && !join_inprocess)//проверяем, что мы подключились к игровой комнате свои параметры
				{
					OnGUI_Btn_JoinCreate_Room_button(4, _joinroom, lg._Settings_Rooms_str_GameCreated.ToLower(), _w/3*2+height_btn_in, 0, _w/3, height_btn);
				}
				else if(bool_joined_lobby && !bool_joined && !join_inprocess)//если мы в лобби и не подключились к конкретной комнате соотв не наши и можно поключиться
				{
					OnGUI_Btn_JoinCreate_Room_button(1, _joinroom, _namebtn.ToLower(), _w/3*2+height_btn_in, 0, _w/3, height_btn);
				}
				else//если мы в процессе соединения или подключения
				{
					OnGUI_Btn_JoinCreate_Room_button(3, _joinroom, _namebtn, _w/3*2+height_btn_in, 0, _w/3, height_btn);
				}

			}
			else//если нет комнаты и мы не подключились соотв это комнаты в лобби все
			{
				if(_action!=5)
				OnGUI_Btn_JoinCreate_Room_button(_action, _joinroom, _namebtn, _w/3*2+height_btn_in, 0, _w/3, height_btn);
			}
		}
		else
		{
			// While a join is pending, the first attempt (count_check_connect 0) shows an inactive
			// check-connection button; once CheckDisconnect has raised the counter, the caller's
			// action is shown with the Disconnect label.
			if(count_check_connect<1)
			{
				OnGUI_Btn_JoinCreate_Room_button(3, _joinroom, lg._Sett_CheckConnection, _w/3*2+height_btn_in, 0, _w/3, height_btn);
			}
			else
			{
				OnGUI_Btn_JoinCreate_Room_button(_action, _joinroom, lg._Settings_Rooms_str_Disconnect, _w/3*2+height_btn_in, 0, _w/3, height_btn);
			}
		}
		
		
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Retries the connection while the client is neither in a room nor in the lobby: each round
	/// waits 5 s, stops if the lobby was reached, calls ExtOnDisable, waits another 5 s, checks
	/// again, then calls StartGame. One round takes about 10 s and adds one to
	/// join_countdisconnect. When a flag is already set on entry, the loop body never runs.
	/// </summary>
	IEnumerator CheckDisconnect()
	{
		while(!bool_joined&&!bool_joined_lobby)
		{
			yield return new WaitForSeconds(5);

			if(!bool_joined&&bool_joined_lobby)
			{
				join_eshutdown = false;
				break;
			}
			Debug.Log("CheckDisconnect "+join_countdisconnect+" "+bool_joined+" "+bool_joined_lobby);
			
			up.ExtOnDisable();
			
			yield return new WaitForSeconds(5);
			
			if(!bool_joined&&bool_joined_lobby)
			{
				join_eshutdown = false;
				break;
			}
			
			up.StartGame();
			
			join_countdisconnect+=1;
		}
		
		// join_eshutdown is cleared however the loop ends, whether by break or by its condition.
		join_eshutdown = false;
		
		// When the coroutine ends with the client in a room, it re-arms a 10-second check. Because
		// CheckJoinStatus starts this coroutine again after every check, the room state is
		// re-verified about every 10 seconds while the client stays in it, and count_check_connect
		// keeps growing.
		if(bool_joined&&!bool_joined_lobby)
		{
			join_timevalue = 10;
			join_inprocess = true;
			count_check_connect += 1;
		}
	}
	
	/// <summary>
	/// Mode 1 leaves: it cancels any pending check, sends the client to the lobby and clears
	/// CurrentRoom. Mode 2 advances a pending join check. Any other mode, or mode 2 with no join
	/// pending, does nothing.
	/// </summary>
	void CheckJoinStatus(int _mode)
	{
		if(_mode == 1)
		{
			join_inprocess=false;
			join_timevalue = 0;
			
			up.ToLobby_hard();
			up.GameInstance.CurrentRoom = null;
			
		}
		else if(_mode==2 && join_inprocess)
		{
			if(join_timevalue>0)
			{
				// The countdown subtracts Time.deltaTime, so join_timevalue measures seconds only
				// when this runs once per frame.
				join_timevalue-=Time.deltaTime;
			}
			else
			{
				// The state is compared by its ToString name, so "Joined" and "JoinedLobby" must
				// match the enum member names exactly.
				if(up.GameInstance.CurrentRoom!=null && up.GameInstance.State.ToString()=="Joined")
				{
					bool_joined = true;
				}
				else
				{
					bool_joined = false;
				}
				
				if(up.GameInstance.State.ToString()=="JoinedLobby")
				{
					bool_joined_lobby = true;
				}
				else
				{
					bool_joined_lobby = false;
				}
				
				join_inprocess = false;
				
				// Once settled, being in a room hides guiTWarn and being in the lobby shows it; in
				// any other state the client is forced back to the lobby and the warning is shown.
				if(up.GameInstance.CurrentRoom!=null && bool_joined && !bool_joined_lobby && up.GameInstance.State.ToString()=="Joined")
				{
					pmc.guiTWarn.enabled = false;
				}
				else if(bool_joined_lobby)
				{
					pmc.guiTWarn.enabled = true;
				}
				else
				{
					up.ToLobby_hard();
					up.GameInstance.CurrentRoom = null;
					pmc.guiTWarn.enabled = true;
				}
				
				// Each settled check resets the retry counter and starts a new CheckDisconnect.
				join_timevalue = 0;
				join_countdisconnect = 0;
				StartCoroutine(CheckDisconnect());
			}
		}
	}
	
	/// <summary>
	/// usePhoton hands over the lobby's room list here: room name to its ';' record, whose fields
	/// 3 and 4 are max players and player count.
	/// </summary>
	public void SetGameList(Hashtable _gamelist)
	{
		GameList = _gamelist;
	}
	
	/// <summary>
	/// Action codes: 0 and 2 create a room, 1 joins one, 3 draws an inactive button with a
	/// countdown, and 4 disconnects. Outside the lobby only action 4 can be clicked.
	/// </summary>
	void OnGUI_Btn_JoinCreate_Room_button(int _action, string _joinroom, string _namebtn, float _x, float _y, float _w, float _h)
	{
		if(bool_joined_lobby)
		{
			if(_action == 1)//join
			{
				if(GUI.Button(new Rect(_x,_y, _w, _h),_namebtn, mgs.ao_btn_middle_nopic))
				{
					// Each join or create click arms the same 10-second check and resets
					// count_check_connect to 0 so the countdown label appears; it also sets iwin
					// to 0 and hides the menu.
					up.JoinRoom(_joinroom);
					
					join_inprocess = true;
					join_timevalue = 10;
					count_check_connect = 0;
					iwin = 0;
					
					StartCoroutine(SetTimeOut_iwin(0));
					show_menu = false;
					Switch_OnGUI(true);
					PlaySFXSelect();
				}
			}
			else if(_action == 0)//create room
			{
				if(GUI.Button(new Rect(_x,_y, _w, _h),_namebtn, mgs.ao_btn_middle_nopic))
				{
					// The room is created with value_hugemaxplayers_room as its capacity, while
					// the panel caps the maximum it shows at value_maxplayers_room.
					up.CreateGame(_joinroom, value_hugemaxplayers_room);
					
					join_inprocess = true;
					join_timevalue = 10;
					count_check_connect = 0;
					iwin = 0;
					
					StartCoroutine(SetTimeOut_iwin(0));
					show_menu = false;
					Switch_OnGUI(true);
					PlaySFXSelect();
				}
			}
			else if(_action == 2)
			{
				if(GUI.Button(new Rect(_x,_y, _w, _h),_namebtn, mgs.ao_btn_middle_nopic))
				{
					up.CreateGame(_joinroom, value_hugemaxplayers_room);
					
					join_inprocess = true;
					join_timevalue = 10;
					count_check_connect = 0;
					iwin = 0;
					
					StartCoroutine(SetTimeOut_iwin(0));
					show_menu = false;
					Switch_OnGUI(true);
					PlaySFXSelect();
				}
			}
			else if(_action == 3)
			{
				GUI.Button(new Rect(_x,_y, _w, _h),_namebtn, mgs.ao_btn_middle_nopic_unactive);
				if(join_inprocess || join_eshutdown)
				{
					// Mathf.RoundToInt rounds the countdown to the nearest second, so 9.6 s left
					// shows as 10.
					GUI.Label(new Rect(_x,_y, _w, _h/3), lg._Sett_CheckConnection.ToLower() +": "+Mathf.RoundToInt(join_timevalue).ToString(), mgs.ao_segoeui12);
				}
			}
			else if(_action == 4)
			{
				if(GUI.Button(new Rect(_x,_y, _w, _h),lg._Settings_Rooms_str_Disconnect.ToLower(), mgs.ao_btn_middle_nopic))
				{
					CheckJoinStatus(1);
				}
			}
		}
		else
		{
			if(_action == 4)
			{
				if(GUI.Button(new Rect(_x,_y, _w,  _h), lg._Settings_Rooms_str_Disconnect.ToLower(), mgs.ao_btn_middle_nopic))
				{
					CheckJoinStatus(1);
				}
			}
			else
			{
				GUI.Button(new Rect(_x,_y, _w, _h),_namebtn, mgs.ao_btn_middle_nopic_unactive);
			}
			
			// Outside the lobby the countdown appears only during the first attempt, before
			// CheckDisconnect has raised count_check_connect.
			if(join_inprocess || join_eshutdown)
			{
				if(count_check_connect<1)
				{
					GUI.Label(new Rect(_x,_y, _w, _h/3), lg._Sett_CheckConnection.ToLower() +": "+Mathf.RoundToInt(join_timevalue).ToString(), mgs.ao_segoeui12);
				}
				
			}
		}
	}
	
	/// <summary>
	/// Keeps the stored model in _temp_settAircraftModel before writing -1, so the garage can open
	/// at the previous choice; PlayerPrefs.GetInt gives 0 when the key is missing.
	/// </summary>
	public void Fnc_InGarage_resetcraft()
	{
		_temp_settAircraftModel = PlayerPrefs.GetInt("settAircraftModel");
		settAircraftModel = -1;
		PlayerPrefs.SetInt("settAircraftModel", settAircraftModel);
	}
	
	void OnGUI_InGaragePre()
	{
		obj_garage.SetActiveRecursively(true);

		
		// The step of 0.1 lasts only until OnGUI_Menu_Garage_2 sets it to 0.04 on its next call.
		camerapos_z_value_step = 0.1f;

		// _temp_settAircraftModel is used directly as an index into z_ht_3, so it must be a valid
		// slot index there.
		camerapos_z = (float)z_ht_3[_temp_settAircraftModel];
		camera_t.position = new Vector3(camera_t.position.x, camera_t.position.y, camerapos_z);
		SettAM(_temp_settAircraftModel);
		value_z_ht_3 = _temp_settAircraftModel;
		
		go_camera_guigarage.SetActiveRecursively(true);
		MissionTextMain.gameObject.active = false;
		
		iwin = 0;
		StartCoroutine(SetTimeOut_iwin(702));
		Switch_OnGUI(false);
	}
	
	/// <summary>
	/// Moves the camera 0.3 along z, at most once per 0.005 s of time summed through _igm.
	/// Direction 1 lowers z with a floor of z_ht_3[0], and 2 raises it with a ceiling of z_ht_3[9];
	/// with z at 5.2 and z_ht_3[0] at 5.0, a left step gives 4.9, clamped to 5.0. The matching
	/// slider flag is cleared after each step, so movement goes on only while the repeat button
	/// keeps setting it again.
	/// </summary>
	void InGarageMove(int _directmove)
	{
		float increment = 0.3f;
		if(_igm>0)
		{
			_igm-=Time.deltaTime;
		}
		else
		{
			if(_directmove==1)
			{
				float temp_camerapos_z = camera_t.position.z-increment;
				if(temp_camerapos_z<(float)z_ht_3[0])
				{
					temp_camerapos_z = (float)z_ht_3[0];
				}
				camera_t.position = new Vector3(camera_t.position.x, camera_t.position.y, temp_camerapos_z);
				bool_slider_left=false;
			}
			else if(_directmove==2)
			{
				float temp_camerapos_z = camera_t.position.z+increment;
				if(temp_camerapos_z>(float)z_ht_3[9])
				{
					temp_camerapos_z = (float)z_ht_3[9];
				}
				camera_t.position = new Vector3(camera_t.position.x, camera_t.position.y, temp_camerapos_z);
				bool_slider_right=false;
			}
			
			_igm = 0.005f;
		}
	}
	
	/// <summary>
	/// After release, bool_Slider stays true until the 0.2 s in _igm_break has run out, which
	/// delays the snap; each button press restarts that 0.2 s.
	/// </summary>
	void InGarageMove_break()
	{
		if(_igm_break>0)
		{
			_igm_break-=Time.deltaTime;
		}
		else
		{
			bool_Slider = false;
		}
	}
	
	/// <summary>
	/// Moves one step toward the target only while the camera is more than 0.1 from it, at most
	/// once per 0.01 s; with a step of 0.04, going from z 3.0 to a target of 3.5 takes about ten
	/// steps before the dead zone stops it.
	/// </summary>
	void  InGarageSetZ(float _camerapos_z, float _camerapos_z_value_step)
	{
		if(_igm_cont>0)
		{
			_igm_cont-=Time.deltaTime;
		}
		else
		{
			if(camera_t.position.z<_camerapos_z-0.1f)
			{
				camera_t.position = new Vector3(camera_t.position.x, camera_t.position.y, camera_t.position.z+_camerapos_z_value_step*1.0f);
			}
			else if(camera_t.position.z>_camerapos_z+0.1f)
			{
				camera_t.position = new Vector3(camera_t.position.x, camera_t.position.y, camera_t.position.z-_camerapos_z_value_step*1.0f);
			}
			
			_igm_cont = 0.01f;
		}
	}
	
	void  OnGUI_Menu_Garage_2()
	{
		camerapos_z_value_step = 0.04f;
			
		// The left arrow is active only while the camera is more than 0.2 past the first slot;
		// otherwise an empty button is drawn that still restarts the release delay.
		if(camera_t.position.z-0.2f>(float)z_ht_3[0]) 
		{
			if(GUI.RepeatButton(new Rect(0, Screen.height / 3, Screen.height / 8, Screen.height / 3), string.Empty, mgs.ao_btn_goleft))
			{
				bool_Slider = true;
				bool_slider_left = true;
				bool_slider_right = false;
				_igm_break = 0.2f;
			}
		}
		else
		{
			if(GUI.RepeatButton(new Rect(0, Screen.height / 3, Screen.height / 8, Screen.height / 3), string.Empty, mgs.ao_btn_goempty))
			{
				_igm_break = 0.2f;
			}
		}

		if(camera_t.position.z+0.2f<(float)z_ht_3[9]) 
		{
			if(GUI.RepeatButton(new Rect(Screen.width-Screen.height / 8, Screen.height / 3, Screen.height / 8, Screen.height / 3 ), string.Empty, mgs.ao_btn_goright))
			{
				bool_Slider = true;
				bool_slider_left = false;
				bool_slider_right = true;
				_igm_break = 0.2f;
			}
		}
		else
		{
			if(GUI.RepeatButton(new Rect(Screen.width-Screen.height / 8, Screen.height / 3, Screen.height / 8, Screen.height / 3 ), string.Empty, mgs.ao_btn_goempty))
			{
				_igm_break = 0.2f;
			}
		}
		

		// Only one direction moves at a time; when no single direction is set, both flags are
		// cleared, and with bool_Slider still true the release delay runs.
		if(bool_Slider&&bool_slider_left&&!bool_slider_right)
		{
			InGarageMove(1);
		}
		else if(bool_Slider&&bool_slider_right&&!bool_slider_left)
		{
			InGarageMove(2);
		}
		else
		{
			bool_slider_left=false;
			bool_slider_right=false;
		}
		
		if(bool_Slider&&!bool_slider_left&&!bool_slider_right)
		{
			InGarageMove_break();
		}
		
		if(!bool_Slider&&!bool_slider_left&&!bool_slider_right)
		{
			// When idle, the camera snaps to the slot i whose band [z_ht_1[i], z_ht_2[i]) holds z.
			// The first band also takes anything at or below z_ht_1[0], and the last takes
			// anything at or above z_ht_2[9]. A z in a gap between bands matches no branch and is
			// left where it is.
			if(camera_t.position.z>(float)z_ht_1[0]&&camera_t.position.z<(float)z_ht_2[0] || camera_t.position.z<=(float)z_ht_1[0])
			{
				InGarageSetZ((float)z_ht_3[0], camerapos_z_value_step);
				SettAM(0);
			}
			else if(camera_t.position.z>=(float)z_ht_1[1]&&camera_t.position.z<(float)z_ht_2[1])
			{
				InGarageSetZ((float)z_ht_3[1], camerapos_z_value_step);
				SettAM(1);
			}
			else if(camera_t.position.z>=(float)z_ht_1[2]&&camera_t.position.z<(float)z_ht_2[2])
			{
				InGarageSetZ((float)z_ht_3[2], camerapos_z_value_step);
				SettAM(2);
			}
			else if(camera_t.position.z>=(float)z_ht_1[3]&&camera_t.position.z<(float)z_ht_2[3])
			{
				InGarageSetZ((float)z_ht_3[3], camerapos_z_value_step);
				SettAM(3);
			}
			else if(camera_t.position.z>=(float)z_ht_1[4]&&camera_t.position.z<(float)z_ht_2[4])
			{
				InGarageSetZ((float)z_ht_3[4], camerapos_z_value_step);
				SettAM(4);
			}
			else if(camera_t.position.z>=(float)z_ht_1[5]&&camera_t.position.z<(float)z_ht_2[5])
			{
				InGarageSetZ((float)z_ht_3[5], camerapos_z_value_step);
				SettAM(5);
			}
			else if(camera_t.position.z>=(float)z_ht_1[6]&&camera_t.position.z<(float)z_ht_2[6])
			{
				InGarageSetZ((float)z_ht_3[6], camerapos_z_value_step);
				SettAM(6);
			}
			else if(camera_t.position.z>=(float)z_ht_1[7]&&camera_t.position.z<(float)z_ht_2[7])
			{
				InGarageSetZ((float)z_ht_3[7], camerapos_z_value_step);
				SettAM(7);
			}
			else if(camera_t.position.z>=(float)z_ht_1[8]&&camera_t.position.z<(float)z_ht_2[8])
			{
				InGarageSetZ((float)z_ht_3[8], camerapos_z_value_step);
				SettAM(8);
			}
			else if(camera_t.position.z>=(float)z_ht_1[9]&&camera_t.position.z<(float)z_ht_2[9] || camera_t.position.z>=(float)z_ht_2[9])
			{
				InGarageSetZ((float)z_ht_3[9], camerapos_z_value_step);
				SettAM(9);
			}
		}
		
		// The money and nick text meshes are recolored and refilled on every call.
		usermoney.font.material.color = Color.yellow;
		usermoney_meshrender.material.color = Color.yellow;
		
		usermoney.text = lg._YouHave+": $"+userMoney.ToString();
		
		usernick_textmesh.font.material.color = Color.white;
		usernick_meshrenderer.material.color = Color.white;
		
		usernick_textmesh.text = pmc.userNick.ToString();
		
		
		// Picks the slot again on every call, with or without sliding, so SettAM follows the
		// camera during a slide as well.
		if(camera_t.position.z>(float)z_ht_1[0]&&camera_t.position.z<(float)z_ht_2[0] || camera_t.position.z<(float)z_ht_1[0])
		{
			SettAM(0);
		}
		else if(camera_t.position.z>=(float)z_ht_1[1]&&camera_t.position.z<(float)z_ht_2[1])
		{
			SettAM(1);
		}
		else if(camera_t.position.z>=(float)z_ht_1[2]&&camera_t.position.z<(float)z_ht_2[2])
		{
			SettAM(2);
		}
		else if(camera_t.position.z>=(float)z_ht_1[3]&&camera_t.position.z<(float)z_ht_2[3])
		{
			SettAM(3);
		}
		else if(camera_t.position.z>=(float)z_ht_1[4]&&camera_t.position.z<(float)z_ht_2[4])
		{
			SettAM(4);
		}
		else if(camera_t.position.z>=(float)z_ht_1[5]&&camera_t.position.z<(float)z_ht_2[5])
		{
			SettAM(5);
		}
		else if(camera_t.position.z>=(float)z_ht_1[6]&&camera_t.position.z<(float)z_ht_2[6])
		{
			SettAM(6);
		}
		else if(camera_t.position.z>=(float)z_ht_1[7]&&camera_t.position.z<(float)z_ht_2[7])
		{
			SettAM(7);
		}
		else if(camera_t.position.z>=(float)z_ht_1[8]&&camera_t.position.z<(float)z_ht_2[8])
		{
			SettAM(8);
		}
		else if(camera_t.position.z>=(float)z_ht_1[9]&&camera_t.position.z<(float)z_ht_2[9] || camera_t.position.z>=(float)z_ht_2[9])
		{
			SettAM(9);
		}
		
		// A _settAircraftModel of -1 hides the stats; otherwise the tech level is shown 1-based,
		// so model 0 reads as level 1, followed by seven star bars.
		if(_settAircraftModel!=-1)
		{
			GUI.Label(new Rect(Screen.width/3*2-Screen.width/8, Screen.height/10+5, Screen.width / 4, Screen.height/17.2f), lg._TechLevel+": "+(_settAircraftModel+1).ToString(), mgs.ao_domcasualn20_attname);
			
		
			OnGUI_DrawStar(_am_value_speed_barwidth, 0, gp.am_value_speed_step, lg._Att_Move_Speed);
			OnGUI_DrawStar(_am_value_shield_barwidth, 1, gp.am_value_shield_step, lg._Att_Shield);
			OnGUI_DrawStar(_am_value_ammo_barwidth, 2, gp.am_value_ammo_step, lg._Att_Gunnery_Ammo);
			OnGUI_DrawStar(_am_value_repair_barwidth, 3, gp.am_value_repair_step, lg._Att_Shield_Repair);
			OnGUI_DrawStar(_am_value_rocketdamage_barwidth, 5, gp.am_value_rocketdamage_step, lg._Att_Rocket_Damage);
			OnGUI_DrawStar(_am_value_machinegundamage_barwidth, 4, gp.am_value_machinegundamage_step, lg._Att_Gunnery_Damage);
			OnGUI_DrawStar(_am_value_rocketreload_barwidth, 6, gp.am_value_rocketreload_step, lg._Att_Rocket_Reload);
		}
		
		// The buttons appear only while the camera is idle. Take or buy can be clicked only when
		// the shown model differs from settAircraftModel; a Cost_craft of 0 gives the take label,
		// and both labels lead to window 703.
		if(!bool_Slider&&!bool_slider_left&&!bool_slider_right)
		{
			if(_settAircraftModel!=settAircraftModel)
			{
				if(Cost_craft==0)
				{
					if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height-height_btn-height_btn_in*2-height_btn-height_btn_in*2, width_btn, height_btn),lg._Take.ToLower(), mgs.ao_btn_startmenu))
					{
						Set_iwin(703);
					}
				}	
				else
				{
					if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height-height_btn-height_btn_in*2-height_btn-height_btn_in*2, width_btn, height_btn),lg._Mark_btn_buy.ToLower(), mgs.ao_btn_startmenu))
					{
						Set_iwin(703);
					}
				}
			}
			else
			{
				if(Cost_craft==0)
				{
					GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height-height_btn-height_btn_in*2-height_btn-height_btn_in*2, width_btn, height_btn),lg._Take.ToLower(), mgs.ao_btn_startmenu_unactive);
				}
				else
				{
					GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height-height_btn-height_btn_in*2-height_btn-height_btn_in*2, width_btn, height_btn),lg._Mark_btn_buy.ToLower(), mgs.ao_btn_startmenu_unactive);
				}
			}
			
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2, Screen.height-height_btn-height_btn_in*2, width_btn/2*0.99f, height_btn),
			(lg._GoToTheMainMenuAndBuyMoney_1+"\n"+lg._GoToTheMainMenuAndBuyMoney_2+"\n"+lg._GoToTheMainMenuAndBuyMoney_3).ToLower(), mgs.ao_btn_startmenu_nopic))
			{
				// Sets loading and stores InGarageBuy as 1 before it switches the window.
				loading = true;
				PlayerPrefs.SetInt("InGarageBuy", 1);
				Set_iwin(705);
			}
			
			if(GUI.Button(new Rect(Screen.width/2-width_btn/2+width_btn/2*1.01f, Screen.height-height_btn-height_btn_in*2, width_btn/2*0.99f, height_btn), lg._ContinueGame.ToLower(), mgs.ao_btn_startmenu_nopic))
			{
				// Continuing requires a chosen model; otherwise window 704 opens. On success, -1
				// is stored under the key "_settAircraftModel", which differs from
				// "settAircraftModel", and pdm is told to leave the garage and set a spawn
				// position.
				if(settAircraftModel!=-1)
				{
					Blackout_ext(false);
					Set_iwin(0);
					show_menu=false;
					
					if(_settAircraftModel!=-1)
					{
						_settAircraftModel=-1;
						PlayerPrefs.SetInt("_settAircraftModel", _settAircraftModel);
					}
					
					pdm.bool_ingarage = false;
					pdm.bool_set_spawn_pos = true;
				}
				else
				{
					Set_iwin(704);
				}
			}
		}
	}
}
