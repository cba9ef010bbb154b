/*
 * Draws the online room-selection window with Unity's immediate-mode GUI, so the whole method
 * reruns on each OnGUI pass and keeps its state in shared MainManager fields, not locals. Each
 * pass first scans GameList against nameRoomU_temp_lower to set _bool_ERoom, nameRoomU_temp_exist
 * and _bool_ERoom_maxpl_error. It then draws the name area for the mode in int_rooms (1 general, 2
 * random, 3 user-named), then the three mode buttons, and then one action call to
 * OnGUI_Btn_JoinCreate_Room chosen from those flags. The mode buttons rewrite nameRoomU,
 * nameRoomU_temp and nameRoomU_temp_lower, and the next pass's scan reads them.
 * OnGUI_Menu_Rooms_FindOrCreate opens the window with a lowered, localized title.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Random = UnityEngine.Random;

using RaiseEventOptions = ExitGames.Client.Photon.RaiseEventOptions;

public partial class MainManager : MonoBehaviour
{
/*--	OnGUI_Menu_Rooms_TemplateWin
========================*/
	void OnGUI_Menu_Rooms_TemplateWin(string _title)
	{
		// Nothing is drawn or recomputed while offline, so the room flags keep whatever values the
		// last online pass left.
		if (!online)
			return;
	
		
		
		
		// Reset on every pass so it turns true only when this pass's scan finds the target room
		// joinable.
		_bool_ERoom = false;
		float _width = width_btn+width_btn*0.1f;
		// Sums the title row, four button rows and their gaps. With height_btn 60 and
		// height_btn_in 10 it gives 6+240+50+30+6+20 = 352.
		float _height = height_btn*0.1f+height_btn*4  +height_btn_in*5 +height_btn/2 +height_btn*0.1f +height_btn_in*2;
		// Centers the window on screen. Every Rect drawn inside the area below is relative to this
		// rectangle's top-left corner.
		Rect rct_01 = new Rect(Screen.width/2-_width/2, Screen.height/2-_height/2, _width, _height);
		GUILayout.BeginArea(rct_01);
			GUI.DrawTexture(new Rect(0, 0, _width, _height), TextureMainWindow);
			GUI.Label(new Rect(rct_01.width/2-width_btn/2, height_btn*0.1f+height_btn_in, width_btn, height_btn/2), _title, mgs.ao_str_ingame_winheader);

			// g is the left edge of a width_btn column centered in the window, and h is the y of
			// the mode-button row under the title. p is that column's width, and s is the offset
			// of the Back/Hidden row three rows lower. With width_btn 300, height_btn 60 and gap
			// 10: g = 165-150 = 15, h = 6+10+30+10 = 56, s = 210.
			float g = rct_01.width/2-width_btn/2;
			float h = height_btn*0.1f+height_btn_in+height_btn/2+height_btn_in;
			float p = width_btn;
			float s = (height_btn+height_btn_in)*3;


			
			
			

			// _bool_ERoom_maxpl_error
			_bool_ERoom_maxpl_error = false;
			// Each GameList value must hold at least five ';'-separated fields with integers in
			// fields 3 and 4; int.Parse or the indexing throws otherwise and aborts the rest of
			// this pass.
			foreach (DictionaryEntry de in GameList)
			{
				string _roomInfo = de.Value.ToString();
				string[] _fields = _roomInfo.Split(";"[0]);
				int _playerCount = int.Parse(_fields[4]);
				int _maxPlayers = int.Parse(_fields[3]);
				// Caps the room's own limit at value_maxplayers_room. With a room limit of 10 and
				// a cap of 8, a room holding 8 players counts as full.
				if (_maxPlayers >= value_maxplayers_room)
					_maxPlayers = value_maxplayers_room;
				
				
				// The key is lowered and compared with the already-lowered target, so the match
				// ignores case; the exact-case key is kept for joining.
				if (de.Key.ToString().ToLower() == nameRoomU_temp_lower)
				{
					// A room with zero players is treated as neither joinable nor full, so it
					// never sets either flag.
					if ((_playerCount>0)  &&  (_playerCount< _maxPlayers))
					{
						_bool_ERoom = true;
						nameRoomU_temp_exist = de.Key.ToString();
					}
					
					
					// _bool_ERoom_maxpl_error
					else if ((_playerCount>0)  &&  (_playerCount >= _maxPlayers))
					{
						_bool_ERoom_maxpl_error = true;
					}
				}
				
			}


			// clear nameRoomU_temp_exist if doesn't exist.
			if (!_bool_ERoom && bool_joined_lobby && (!_bool_ERoom_maxpl_error))
			{
				// Runs only while in the lobby, so a stale target survives disconnection. In
				// random mode the picked name is wiped too, and the window then shows the
				// not-found text.
				nameRoomU_temp_exist = string.Empty;
				if (int_rooms == 2)
				{
					nameRoomU_temp = string.Empty;
					nameRoomU_temp_lower = string.Empty;
				}
			}
			
	
	
			if (!join_inprocess  &&  !join_eshutdown)
			{
				if ((bool_joined == false) && (bool_joined_lobby == false))
				{
					// Both flags are set before the call, so later passes skip it while either one
					// stays set.
					join_inprocess = true;
					join_eshutdown = true;
					CheckJoinStatus(2);
				}
			}
			
			
			


			
			// Names the next control so the fill-in-name button can move focus to it with
			// GUI.FocusControl.
			GUI.SetNextControlName("nameRoomU_temp");
			// first
			if (int_rooms == 1)
			{
				if (up.GameInstance.CurrentRoom == null)
				{
					// The general room always uses the key nameRoom+"_room0001" with an empty
					// suffix, and the target is re-set on every pass. With nameRoom "lobby" the
					// scan looks for "lobby_room0001".
					nameRoomU = nameRoom + "_room0001";
					nameRoomU_temp = string.Empty;
					nameRoomU_temp_lower = nameRoomU.ToString().ToLower();
	
	
					if (bool_joined_lobby)
					{
						if (_bool_ERoom_maxpl_error)
						{
							GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_GeneralRoom , mgs.ao_tf_middle_nopic);
							GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_ThisRoomIsFulledSelectAnother.ToLower(), mgs.ao_str_ingame_settstring_s_yellow);
						}
						else
						{
							GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_GeneralRoom , mgs.ao_tf_middle_nopic);
						}
					}
					else
					{
						// Outside the lobby the name is drawn in the inactive style with a
						// disconnected note.
						GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_GeneralRoom , mgs.ao_tf_middle_nopic_unactive);
						GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_TryDisconnectedFrom.ToLower(), mgs.ao_str_ingame_settstring_s_default);
					}
				}
				else if (bool_joined && bool_joined_lobby==false)
				{
					// Reached only with a current room, when joined but out of the lobby; shows
					// the already-connected note.
					GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_GeneralRoom , mgs.ao_tf_middle_nopic);
					GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_AlreadyConnectedTo.ToLower(), mgs.ao_str_ingame_settstring_s_default);
				}
				else if ((bool_joined==false) && (bool_joined_lobby))
				{
					if (_bool_ERoom_maxpl_error)
					{
						GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_GeneralRoom , mgs.ao_tf_middle_nopic);
						GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_ThisRoomIsFulledSelectAnother.ToLower(), mgs.ao_str_ingame_settstring_s_yellow);
					}
					else
					{
						GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_GeneralRoom , mgs.ao_tf_middle_nopic);
					}
				}
				else
				{
					// The remaining cases with a current room have both flags set or both clear;
					// they show the connecting note.
					GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_GeneralRoom , mgs.ao_tf_middle_nopic_unactive);
					GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_TryingToConnectTo.ToLower(), mgs.ao_str_ingame_settstring_s_default);
				}
			}
			// second
			else if (int_rooms == 2)
			{
				// Same four-way state split as general mode, but the label shows the picked suffix
				// instead of the general-room text.
				if (up.GameInstance.CurrentRoom == null)
				{
					if (bool_joined_lobby)
					{
						if (nameRoomU_temp!=string.Empty)
						{
							if (_bool_ERoom_maxpl_error)
							{
								GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic);
								GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_ThisRoomIsFulledSelectAnother.ToLower(), mgs.ao_str_ingame_settstring_s_yellow);
							}
							else
							{
								GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic);
							}
						}
						else
						{
							// An empty suffix in the lobby means no room was picked, or the
							// pre-draw clear wiped the pick after that room vanished.
							GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), lg._Settings_Rooms_str_Room+" "+lg._Settings_Rooms_str_NotFound , mgs.ao_tf_middle_nopic);
						}
					}
					else
					{
						GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic_unactive);
						GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_TryDisconnectedFrom.ToLower(), mgs.ao_str_ingame_settstring_s_default);
					}
				}
				else if (bool_joined && bool_joined_lobby==false)
				{
					GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic);
					GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_AlreadyConnectedTo.ToLower(), mgs.ao_str_ingame_settstring_s_default);
				}
				else if ((bool_joined==false) && (bool_joined_lobby))
				{
					if (_bool_ERoom_maxpl_error)
					{
						GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic);
						GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_ThisRoomIsFulledSelectAnother.ToLower(), mgs.ao_str_ingame_settstring_s_yellow);
					}
					else
					{
						GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic);
					}
				}
				else
				{
					GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic_unactive);
					GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_TryingToConnectTo.ToLower(), mgs.ao_str_ingame_settstring_s_default);
				}
			}
			// third
			else if (int_rooms == 3)
			{
				// The name is editable only while in the lobby; in other states it is shown as a
				// plain label.
				if (up.GameInstance.CurrentRoom == null)
				{
					if (bool_joined_lobby)
					{
						if (_bool_ERoom_maxpl_error)
						{
							// TextField returns the edited text each pass and caps typed input at
							// 16 characters.
							nameRoomU_temp =
							GUI.TextField(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp, 16, mgs.ao_tf_middle_nopic);
							GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_ThisRoomIsFulledSelectAnother.ToLower(), mgs.ao_str_ingame_settstring_s_yellow);
						}
						else
						{
							nameRoomU_temp =
							GUI.TextField(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp, 16, mgs.ao_tf_middle_nopic);
						}
					}
					else
					{
						GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic_unactive);
						GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_TryDisconnectedFrom.ToLower(), mgs.ao_str_ingame_settstring_s_default);
					}
				}
				else if (bool_joined && bool_joined_lobby==false)
				{
					GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic);
					GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_AlreadyConnectedTo.ToLower(), mgs.ao_str_ingame_settstring_s_default);
				}
				else if ((bool_joined==false) && (bool_joined_lobby))
				{
					if (_bool_ERoom_maxpl_error)
					{
						nameRoomU_temp =
						GUI.TextField(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp, 16, mgs.ao_tf_middle_nopic);
						GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_ThisRoomIsFulledSelectAnother.ToLower(), mgs.ao_str_ingame_settstring_s_yellow);
					}
					else
					{
						nameRoomU_temp =
						GUI.TextField(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp, 16, mgs.ao_tf_middle_nopic);
					}
				}
				else
				{
					GUI.Label(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp , mgs.ao_tf_middle_nopic_unactive);
					GUI.Label(new Rect(g, h+height_btn+height_btn-_hgt, width_btn/3*2-_hgt, height_btn_in/2), lg._Settings_Rooms_str_TryingToConnectTo.ToLower(), mgs.ao_str_ingame_settstring_s_default);
				}
				
				
				// The name stays editable only where the branches above show it as a field.
				if (bool_joined_lobby && (up.GameInstance.CurrentRoom == null || !bool_joined))
				nameRoomU_temp =
				GUI.TextField(new Rect(rct_01.width/2-width_btn/2-height_btn_in/2, h+height_btn+height_btn_in, width_btn/3*2, height_btn), nameRoomU_temp, 16, mgs.ao_tf_middle_nopic);
				// Filtering runs after the field on every pass, so disallowed characters vanish as
				// soon as they appear. lg._Rus_Regexp is spliced inside the brackets, so its text
				// must form valid character-class content.
				nameRoomU_temp = Regex.Replace(nameRoomU_temp, "[^a-zA-Z"+lg._Rus_Regexp+"0-9 _\\-=!@#$%^&*()+<>]", string.Empty);
				// Strips at most one leading space per pass; the conditional only matches when the
				// string starts with a space.
				nameRoomU_temp = Regex.Replace(nameRoomU_temp, "^(?( )[ ])", string.Empty);
	
				
				// User rooms share the prefix nameRoom+"_userroom_". With nameRoom "lobby" and the
				// name "My Room", the target becomes "lobby_userroom_my room".
				nameRoomU = nameRoom + "_userroom_";
				nameRoomU_temp_lower = (nameRoomU + nameRoomU_temp).ToString().ToLower();
			}




			
			
			// All three mode buttons are clickable only in the lobby with no join under way.
			// Otherwise they are drawn inactive and their return value is ignored.
			if (bool_joined_lobby  &&  !join_inprocess)
			{
				if (int_rooms != 1)
				{
					// Both branches do the same work; only the style differs, marking the mode
					// that is currently selected.
					if (GUI.Button(new Rect(rct_01.width/3-width_btn/3, h, width_btn/3, height_btn), (lg._Settings_Rooms_str_General+"\n"+lg._Settings_Rooms_str_Room).ToLower(), mgs.ao_btn_middle_nopic))
					{
						int_rooms = 1;
						PlaySFXSelect();
					}
				}
				else if (GUI.Button(new Rect(rct_01.width/3-width_btn/3, h, width_btn/3, height_btn), (lg._Settings_Rooms_str_General+"\n"+lg._Settings_Rooms_str_Room).ToLower(), mgs.ao_btn_middle_nopic_active))
				{
					int_rooms = 1;
					PlaySFXSelect();
				}
			}
			else
			{
				GUI.Button(new Rect(rct_01.width/3-width_btn/3, h, width_btn/3, height_btn), (lg._Settings_Rooms_str_General+"\n"+lg._Settings_Rooms_str_Room).ToLower(), mgs.ao_btn_middle_nopic_unactive);
			}




			
			if (bool_joined_lobby  &&  !join_inprocess)
			{
				if (int_rooms != 2)
				{
					if (GUI.Button(new Rect(rct_01.width/3+1*(height_btn_in), h, width_btn/3, height_btn), (lg._Settings_Rooms_str_Random+"\n"+lg._Settings_Rooms_str_Room).ToLower(), mgs.ao_btn_middle_nopic))
					{
						int_rooms = 2;
						PlaySFXSelect();
						
						// The suffix starts empty, so if no populated room exists it stays empty
						// and the window shows not-found.
						nameRoomU_temp = string.Empty;
						nameRoomU = nameRoom + "_userroom_";
						
						
						// array_rooms
						int _lastRoom = -1;
						// Collects every room whose field 4 is above zero. _lastRoom ends as the last
						// filled index, or -1 when there is none. array_rooms must hold at least
						// as many entries as such rooms.
						foreach (DictionaryEntry de in GameList)
						{
							string _roomInfo = de.Value.ToString();
							string[] _fields = _roomInfo.Split(";"[0]);
							int _playerCount = int.Parse(_fields[4]);
							if (_playerCount>0)
							{
								_lastRoom++;
								array_rooms[_lastRoom] = de.Key.ToString();
							}
						}
						
						int _pickedRoom = 0;
						if (_lastRoom >= 0)
						{
							// The upper bound is passed as the count _lastRoom+1, so the draw is meant
							// to cover indices 0 through _lastRoom.
							_pickedRoom = pmc.RandomRange(0, _lastRoom+1);
							// The stored key is trimmed by the prefix length alone. With prefix
							// "lobby_userroom_" (15 chars), "lobby_userroom_Fun" yields "Fun",
							// while "lobby_room0001" (14 chars) is not longer and falls to the
							// general room.
							if (nameRoomU.Length < array_rooms[_pickedRoom].ToString().Length)
							{
								nameRoomU = nameRoom + "_userroom_";
								nameRoomU_temp = array_rooms[_pickedRoom].ToString().Substring(nameRoomU.Length, array_rooms[_pickedRoom].ToString().Length-nameRoomU.Length).ToString();
								nameRoomU_temp_lower = (nameRoomU + nameRoomU_temp).ToString().ToLower();
							}
							else
							{
								// Keys no longer than the user prefix are mapped to the general
								// room, and its text is shown as the suffix label.
								nameRoomU = nameRoom + "_room0001";
								nameRoomU_temp = lg._Settings_Rooms_str_GeneralRoom;
								nameRoomU_temp_lower = nameRoomU.ToString().ToLower();
							}
						}
					}
				}
				else if (GUI.Button(new Rect(rct_01.width/3+1*(height_btn_in), h, width_btn/3, height_btn), (lg._Settings_Rooms_str_Random+"\n"+lg._Settings_Rooms_str_Room).ToLower(), mgs.ao_btn_middle_nopic_active))
				{
					int_rooms = 2;
					PlaySFXSelect();
					
					nameRoomU_temp = string.Empty;
					nameRoomU = nameRoom + "_userroom_";

					
					
					// array_rooms
					int _lastRoom = -1;
					// Same scan and random pick as the unselected-button path, so clicking Random
					// again draws a fresh room.
					foreach (DictionaryEntry de in GameList)
					{
						string _roomInfo = de.Value.ToString();
						string[] _fields = _roomInfo.Split(";"[0]);
						int _playerCount = int.Parse(_fields[4]);
						if (_playerCount>0)
						{
							_lastRoom++;
							array_rooms[_lastRoom] = de.Key.ToString();
						}
					}
					
					int _pickedRoom = 0;
					if (_lastRoom >= 0)
					{
						_pickedRoom = pmc.RandomRange(0, _lastRoom+1);
						if (nameRoomU.Length < array_rooms[_pickedRoom].ToString().Length)
						{
							nameRoomU = nameRoom + "_userroom_";
							nameRoomU_temp = array_rooms[_pickedRoom].ToString().Substring(nameRoomU.Length, array_rooms[_pickedRoom].ToString().Length-nameRoomU.Length).ToString();
							nameRoomU_temp_lower = (nameRoomU + nameRoomU_temp).ToString().ToLower();
						}
						else
						{
							nameRoomU = nameRoom + "_room0001";
							nameRoomU_temp = lg._Settings_Rooms_str_GeneralRoom;
							nameRoomU_temp_lower = nameRoomU.ToString().ToLower();
						}
					}
				}
			}
			else
			{
				GUI.Button(new Rect(rct_01.width/3+1*(height_btn_in), h, width_btn/3, height_btn), (lg._Settings_Rooms_str_Random+"\n"+lg._Settings_Rooms_str_Room).ToLower(), mgs.ao_btn_middle_nopic_unactive);
			}




			
			if (bool_joined_lobby  &&  !join_inprocess)
			{
				if (int_rooms != 3)
				{
					if (GUI.Button(new Rect(rct_01.width/3+width_btn/3+2*(height_btn_in), h, width_btn/3, height_btn), (lg._Settings_Rooms_str_Create__noun+"\n"+lg._Settings_Rooms_str_TheRoom).ToLower(), mgs.ao_btn_middle_nopic))
					{
						int_rooms = 3;
						PlaySFXSelect();

						// Create mode starts with an empty name, so the target is only the lowered
						// prefix and the scan matches nothing until a name is typed.
						nameRoomU_temp = string.Empty;
						nameRoomU = nameRoom + "_userroom_";
						nameRoomU_temp_lower = (nameRoomU + nameRoomU_temp).ToString().ToLower();
					}
				}
				else if (GUI.Button(new Rect(rct_01.width/3+width_btn/3+2*(height_btn_in), h, width_btn/3, height_btn), (lg._Settings_Rooms_str_Create__noun+"\n"+lg._Settings_Rooms_str_TheRoom).ToLower(), mgs.ao_btn_middle_nopic_active))
				{
					int_rooms = 3;
					PlaySFXSelect();

					nameRoomU_temp = string.Empty;
					nameRoomU = nameRoom + "_userroom_";
					nameRoomU_temp_lower = (nameRoomU + nameRoomU_temp).ToString().ToLower();
				}
			}
			else
			{
				GUI.Button(new Rect(rct_01.width/3+width_btn/3+2*(height_btn_in), h, width_btn/3, height_btn), (lg._Settings_Rooms_str_Create__noun+"\n"+lg._Settings_Rooms_str_TheRoom).ToLower(), mgs.ao_btn_middle_nopic_unactive);
			}
			
			
			
			
			
			
			
			
			
			
			// Precedence for the action area: sitting in a room wins, then a full target, then the
			// per-mode choice below.
			if (bool_joined && up.GameInstance.CurrentRoom != null)
			{
				OnGUI_Btn_JoinCreate_Room(4, up.GameInstance.CurrentRoom.Name, lg._Settings_Rooms_str_GameCreated.ToLower(), g, h, p, s);
			}


			else if (_bool_ERoom_maxpl_error)
			{
				// A full target gets call code 3 with the composed name, whatever the mode.
				OnGUI_Btn_JoinCreate_Room(3, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
			}




			// switch (int_rooms)
			else
			{
				// Inside this branch _bool_ERoom_maxpl_error is always false, because a full
				// target was handled just above.
				switch (int_rooms)
				{
					// first
					case 1:
					{
						if (_bool_ERoom)
						{
							// The target is compared again because a button click or typing
							// earlier in this pass may have changed nameRoomU_temp_lower after the
							// scan set _bool_ERoom.
							if (nameRoomU_temp_lower == nameRoomU_temp_exist.ToLower())
							{
								OnGUI_Btn_JoinCreate_Room(1, nameRoomU_temp_exist , (lg._Settings_Rooms_str_Join+"\n"+lg._Settings_Rooms_str_ToTheGame).ToLower(), g, h, p, s);
							}
							else if (_bool_ERoom_maxpl_error)
							{
								OnGUI_Btn_JoinCreate_Room(3, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
							}
							else
							{
								// A mismatch here means the target moved during this pass, so the
								// composed name goes out with code 0 instead of the stored key.
								OnGUI_Btn_JoinCreate_Room(0, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
							}
						}
						else if (_bool_ERoom_maxpl_error)
						{
							OnGUI_Btn_JoinCreate_Room(3, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
						}
						else
						{
							OnGUI_Btn_JoinCreate_Room(0, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
						}
						
						break;
					}
					
				
				
				
					// second
					case 2:
					{
						if (_bool_ERoom)
						{
							if (nameRoomU_temp_lower == nameRoomU_temp_exist.ToLower())
							{
								// Random mode joins only a confirmed match. Every other case,
								// including a vanished or changed pick, goes out with code 3.
								OnGUI_Btn_JoinCreate_Room(1, nameRoomU_temp_exist , (lg._Settings_Rooms_str_Join+"\n"+lg._Settings_Rooms_str_ToTheGame).ToLower(), g, h, p, s);
							}
							else
							{
								OnGUI_Btn_JoinCreate_Room(3, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
							}
						}
						else
						{
							OnGUI_Btn_JoinCreate_Room(3, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
						}
					
						break;
					}

					// Case labels in C# are order-independent, so case 3 below is still reached;
					// any int_rooms value other than 1, 2 or 3 draws no action.
					default:
					break;

					
						
						
					// third
					case 3:
					{
						// A non-empty name joins the matching room when one exists under that
						// exact target, and otherwise calls with code 0 and the composed name.
						if (nameRoomU_temp!=string.Empty)
						{
							if (_bool_ERoom)
							{
								if (nameRoomU_temp_lower == nameRoomU_temp_exist.ToLower())
								{
									OnGUI_Btn_JoinCreate_Room(1, nameRoomU_temp_exist , (lg._Settings_Rooms_str_Join+"\n"+lg._Settings_Rooms_str_ToTheGame).ToLower(), g, h, p, s);
								}
								else
								{
									OnGUI_Btn_JoinCreate_Room(0, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
								}
							}
							else
							{
								OnGUI_Btn_JoinCreate_Room(0, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
							}
						}
						else
						{
							// With no name typed, code 5 is used, and an extra button in the name
							// row offers to fill one in.
							OnGUI_Btn_JoinCreate_Room(5, (nameRoomU+nameRoomU_temp).ToString(), (lg._Settings_Rooms_str_Create+" "+lg._Settings_Rooms_str_TheGame).ToLower(), g, h, p, s);
							
							if (GUI.Button(new Rect(rct_01.width/3+width_btn/3+2*(height_btn_in), h+height_btn+height_btn_in, width_btn/3, height_btn), (lg._Settings_Rooms_str_EnterTheName+"\n"+lg._Settings_Rooms_str_OfTheGameRoom).ToLower(), mgs.ao_btn_middle_nopic))
							{
								GUI.FocusControl("nameRoomU_temp");
								PlaySFXSelect();
								// Focuses the named field and writes a generated name such as "My
								// GameRoom 4821", then rebuilds the target so the next scan checks
								// it.
								nameRoomU_temp = "My GameRoom " + pmc.RandomRange(1000,9999);
								
								nameRoomU = nameRoom + "_userroom_";
								nameRoomU_temp_lower = (nameRoomU + nameRoomU_temp).ToString().ToLower();
								
								// Opens the on-screen keyboard prefilled with the generated name;
								// keyboard holds the handle for later reads.
								keyboard = TouchScreenKeyboard.Open(nameRoomU_temp);
							}
						}
						
					
						break;
					}
				} // switch (int_rooms)
			}
				
				
				
				
				
			if (GUI.Button(new Rect(g, h+s, width_btn/2-height_btn_in/2, height_btn), lg._Back.ToLower(), mgs.ao_btn_middle_nopic))
			{
				PlaySFXSelect();
				// Both buttons clear iwin; Back passes 500 to SetTimeOut_iwin, while Hidden passes
				// 0 and also clears show_menu and calls Switch_OnGUI(true).
				iwin = 0;
				StartCoroutine(SetTimeOut_iwin(500));
			}
			if (GUI.Button(new Rect(g+width_btn/2+height_btn_in/2, h+s, width_btn/2-height_btn_in/2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
			{
				PlaySFXSelect();
				iwin = 0;
				StartCoroutine(SetTimeOut_iwin(0));
				show_menu = false;
				Switch_OnGUI(true);
			}
			
			
			
			
			
			
			
			
			
			
			
		// Closes the area opened with BeginArea; every early return must come before BeginArea or
		// the GUI layout stack is left unbalanced.
		GUILayout.EndArea();
	} // OnGUI_Menu_Rooms_TemplateWin
	
	
	
	
/*--	OnGUI_Menu_Rooms_FindOrCreate
========================*/
	void OnGUI_Menu_Rooms_FindOrCreate()
	{
		// Opens the shared room window with the lowered localized choose-room title.
		OnGUI_Menu_Rooms_TemplateWin(lg._ServerChooseRoom.ToLower());
	} // OnGUI_Menu_Rooms_FindOrCreate
} // MainManager
