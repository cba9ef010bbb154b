/*
 * Runs the garage screen, where the camera slides along z between ten model slots, indexes 0 to 9.
 * On each GUI call OnGUI_InGarage finds which band z_ht_1[k]..z_ht_2[k] the camera is in and
 * passes k to SettAM, which saves the viewed index, recomputes the star widths and sets the price
 * text and Cost_craft. The arrow buttons move the target camerapos_z one slot, and
 * CheckCameraPos_Garage steps the camera toward it. bool_camera_t_move and bool_Slider hold back
 * the snap-to-slot step and the action buttons while the camera moves. Set_iwin switches windows
 * and places the camera, and the buy window writes the purchase, the money and the refilled ammo
 * to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
public partial class MainManager : MonoBehaviour{	
	
    /// <summary>
    /// Reads camera_t z on every call, so the viewed model follows the camera even while it slides.
    /// Band 0 also takes anything at or below z_ht_1[0], and band 9 takes anything from z_ht_2[9]
    /// up.
    /// </summary>
    void OnGUI_InGarage (){
	    // The arrows appear only once the camera z has reached 2 units short of slot 0's stop,
	    // z_ht_3[0].
	    if(camera_t.position.z >= (float)z_ht_3[0]-2)
	    {
	    	// value_z_ht_3 holds the slot an arrow last chose. The left arrow is hidden at slot 0
	    	// and the right arrow at slot 9, so neither can step past the ends.
	    	if(value_z_ht_3 != 0)
	    	if (GUI.RepeatButton (new Rect (0, Screen.height/3, Screen.height/8, Screen.height/3), string.Empty,mgs.ao_btn_goleft))
	    	{
	    		// RepeatButton returns true on every GUI call while it is held, so the coroutine
	    		// restarts repeatedly. Its bool_Slider flag keeps the snap block further down from
	    		// pulling the target back to the current band.
	    		StartCoroutine(SetTimeOutSlider(1));
	    		// The left arrow targets the stop one slot below the camera's band. For example,
	    		// with the camera in band 4 this sets camerapos_z = z_ht_3[3] and value_z_ht_3 =
	    		// 3. Bands 0 and 1 both give slot 0. A z between z_ht_2[k] and z_ht_1[k+1] matches
	    		// no branch and leaves the target as it was.
	    		if((camera_t.position.z > (float)z_ht_1[0])&&(camera_t.position.z < (float)z_ht_2[0])||(camera_t.position.z <= (float)z_ht_1[0]))
		    	{
		    		camerapos_z = (float)z_ht_3[0];
		    		value_z_ht_3 = 0;
		    	}
				else if((camera_t.position.z >= (float)z_ht_1[1])&&(camera_t.position.z < (float)z_ht_2[1]))
				{
					camerapos_z = (float)z_ht_3[0];
					value_z_ht_3 = 0;
				}
				else if((camera_t.position.z >= (float)z_ht_1[2])&&(camera_t.position.z < (float)z_ht_2[2]))
				{
					camerapos_z = (float)z_ht_3[1];
					value_z_ht_3 = 1;
				}
				else if((camera_t.position.z >= (float)z_ht_1[3])&&(camera_t.position.z < (float)z_ht_2[3]))
				{
					camerapos_z = (float)z_ht_3[2];
					value_z_ht_3 = 2;
				}
				else if((camera_t.position.z >= (float)z_ht_1[4])&&(camera_t.position.z < (float)z_ht_2[4]))
				{
					camerapos_z = (float)z_ht_3[3];
					value_z_ht_3 = 3;
				}
				else if((camera_t.position.z >= (float)z_ht_1[5])&&(camera_t.position.z < (float)z_ht_2[5]))
				{
					camerapos_z = (float)z_ht_3[4];
					value_z_ht_3 = 4;
				}
				else if((camera_t.position.z >= (float)z_ht_1[6])&&(camera_t.position.z < (float)z_ht_2[6]))
				{
					camerapos_z = (float)z_ht_3[5];
					value_z_ht_3 = 5;
				}
				else if((camera_t.position.z >= (float)z_ht_1[7])&&(camera_t.position.z < (float)z_ht_2[7]))
				{
					camerapos_z = (float)z_ht_3[6];
					value_z_ht_3 = 6;
				}
				else if((camera_t.position.z >= (float)z_ht_1[8])&&(camera_t.position.z < (float)z_ht_2[8]))
				{
					camerapos_z = (float)z_ht_3[7];
					value_z_ht_3 = 7;
				}
				else if(((camera_t.position.z >= (float)z_ht_1[9])&&(camera_t.position.z <(float)z_ht_2[9]))||(camera_t.position.z >= (float)z_ht_2[9]))
	    		{
	    			camerapos_z = (float)z_ht_3[8];
	    			value_z_ht_3 = 8;
	    		}
	    	}
	    	if(value_z_ht_3 != 9)
	    	if (GUI.RepeatButton (new Rect (Screen.width-Screen.height/8, Screen.height/3, Screen.height/8, Screen.height/3), string.Empty,mgs.ao_btn_goright))
	    	{
	    		StartCoroutine(SetTimeOutSlider(2));
	    		// Mirrors the left arrow: band k gives slot k+1, and bands 8 and 9 both give slot
	    		// 9. For example, a camera in band 2 gets the target z_ht_3[3].
	    		if((camera_t.position.z > (float)z_ht_1[0])&&(camera_t.position.z < (float)z_ht_2[0])||(camera_t.position.z <= (float)z_ht_1[0]))
		    	{
		    		camerapos_z = (float)z_ht_3[1];
		    		value_z_ht_3 = 1;
		    	}
				else if((camera_t.position.z >= (float)z_ht_1[1])&&(camera_t.position.z < (float)z_ht_2[1]))
				{
					camerapos_z = (float)z_ht_3[2];
					value_z_ht_3 = 2;
				}
				else if((camera_t.position.z >= (float)z_ht_1[2])&&(camera_t.position.z < (float)z_ht_2[2]))
				{
					camerapos_z = (float)z_ht_3[3];
					value_z_ht_3 = 3;
				}
				else if((camera_t.position.z >= (float)z_ht_1[3])&&(camera_t.position.z < (float)z_ht_2[3]))
				{
					camerapos_z = (float)z_ht_3[4];
					value_z_ht_3 = 4;
				}
				else if((camera_t.position.z >= (float)z_ht_1[4])&&(camera_t.position.z < (float)z_ht_2[4]))
				{
					camerapos_z = (float)z_ht_3[5];
					value_z_ht_3 = 5;
				}
				else if((camera_t.position.z >= (float)z_ht_1[5])&&(camera_t.position.z < (float)z_ht_2[5]))
				{
					camerapos_z = (float)z_ht_3[6];
					value_z_ht_3 = 6;
				}
				else if((camera_t.position.z >= (float)z_ht_1[6])&&(camera_t.position.z < (float)z_ht_2[6]))
				{
					camerapos_z = (float)z_ht_3[7];
					value_z_ht_3 = 7;
				}
				else if((camera_t.position.z >= (float)z_ht_1[7])&&(camera_t.position.z < (float)z_ht_2[7]))
				{
					camerapos_z = (float)z_ht_3[8];
					value_z_ht_3 = 8;
				}
				else if((camera_t.position.z >= (float)z_ht_1[8])&&(camera_t.position.z < (float)z_ht_2[8]))
				{
					camerapos_z = (float)z_ht_3[9];
					value_z_ht_3 = 9;
				}
				else if(((camera_t.position.z >= (float)z_ht_1[9])&&(camera_t.position.z<(float)z_ht_2[9]))||(camera_t.position.z >= (float)z_ht_2[9]) )
	    		{
	    			camerapos_z = (float)z_ht_3[9];
	    			value_z_ht_3 = 9;
	    		}
	    	}
	    }
    
	    // Runs on every GUI call, so stars and price change while the camera passes each band.
	    // Here the open end of band 0 is strictly below z_ht_1[0], where the arrow and snap chains
	    // use <=.
	    if((camera_t.position.z > (float)z_ht_1[0])&&(camera_t.position.z < (float)z_ht_2[0])||(camera_t.position.z < (float)z_ht_1[0])){SettAM(0);}
		else if((camera_t.position.z >= (float)z_ht_1[1])&&(camera_t.position.z < (float)z_ht_2[1])){SettAM(1);}
		else if((camera_t.position.z >= (float)z_ht_1[2])&&(camera_t.position.z < (float)z_ht_2[2])){SettAM(2);}
		else if((camera_t.position.z >= (float)z_ht_1[3])&&(camera_t.position.z < (float)z_ht_2[3])){SettAM(3);}
		else if((camera_t.position.z >= (float)z_ht_1[4])&&(camera_t.position.z < (float)z_ht_2[4])){SettAM(4);}
		else if((camera_t.position.z >= (float)z_ht_1[5])&&(camera_t.position.z < (float)z_ht_2[5])){SettAM(5);}
		else if((camera_t.position.z >= (float)z_ht_1[6])&&(camera_t.position.z < (float)z_ht_2[6])){SettAM(6);}
		else if((camera_t.position.z >= (float)z_ht_1[7])&&(camera_t.position.z < (float)z_ht_2[7])){SettAM(7);}
		else if((camera_t.position.z >= (float)z_ht_1[8])&&(camera_t.position.z < (float)z_ht_2[8])){SettAM(8);}
		else if(((camera_t.position.z >= (float)z_ht_1[9])&&(camera_t.position.z<(float)z_ht_2[9]))||(camera_t.position.z >= (float)z_ht_2[9]) ){SettAM(9);}
	
		
		// Runs only when the camera has stopped and no arrow press is inside its 0.1 s window. The
		// target then snaps to the stop of the band the camera is in, and the camera settles there
		// at the slower 0.04 step.
		if(!bool_camera_t_move && !bool_Slider)
	   	{
		    if((camera_t.position.z > (float)z_ht_1[0])&&(camera_t.position.z < (float)z_ht_2[0])||(camera_t.position.z <= (float)z_ht_1[0]))
		    {
		    	camerapos_z = (float)z_ht_3[0];
		    	camerapos_z_value_step =0.04f;
		    	SettAM(0);
		    }
			else if((camera_t.position.z >= (float)z_ht_1[1])&&(camera_t.position.z < (float)z_ht_2[1]))
			{
				camerapos_z = (float)z_ht_3[1];
				camerapos_z_value_step =0.04f;
				SettAM(1);
			}
			else if((camera_t.position.z >= (float)z_ht_1[2])&&(camera_t.position.z < (float)z_ht_2[2]))
			{
				camerapos_z = (float)z_ht_3[2];
				camerapos_z_value_step =0.04f;
				SettAM(2);
			}
			else if((camera_t.position.z >= (float)z_ht_1[3])&&(camera_t.position.z < (float)z_ht_2[3]))
			{
				camerapos_z = (float)z_ht_3[3];
				camerapos_z_value_step =0.04f;
				SettAM(3);
			}
			else if((camera_t.position.z >= (float)z_ht_1[4])&&(camera_t.position.z < (float)z_ht_2[4]))
			{
				camerapos_z = (float)z_ht_3[4];
				camerapos_z_value_step =0.04f;
				SettAM(4);
			}
			else if((camera_t.position.z >= (float)z_ht_1[5])&&(camera_t.position.z < (float)z_ht_2[5]))
			{
				camerapos_z = (float)z_ht_3[5];
				camerapos_z_value_step =0.04f;
				SettAM(5);
			}
			else if((camera_t.position.z >= (float)z_ht_1[6])&&(camera_t.position.z < (float)z_ht_2[6]))
			{
				camerapos_z = (float)z_ht_3[6];
				camerapos_z_value_step =0.04f;
				SettAM(6);
			}
			else if((camera_t.position.z >= (float)z_ht_1[7])&&(camera_t.position.z < (float)z_ht_2[7]))
			{
				camerapos_z = (float)z_ht_3[7];
				camerapos_z_value_step =0.04f;
				SettAM(7);
			}
			else if((camera_t.position.z >= (float)z_ht_1[8])&&(camera_t.position.z < (float)z_ht_2[8]))
			{
				camerapos_z = (float)z_ht_3[8];
				camerapos_z_value_step =0.04f;
				SettAM(8);
			}
			else if(((camera_t.position.z >= (float)z_ht_1[9])&&(camera_t.position.z <(float)z_ht_2[9]))||(camera_t.position.z >= (float)z_ht_2[9]))
	    	{
	    		camerapos_z = (float)z_ht_3[9];
	    		camerapos_z_value_step =0.04f;
	    		SettAM(9);
	    	}
			
    		
    		// While the camera moves or an arrow press is in its window, the else branch empties
    		// the price and money texts instead.
    		usermoney.font.material.color = Color.yellow;
    		usermoney_meshrender.material.color = Color.yellow;
	    	usermoney.text = lg._YouHave+": $"+userMoney.ToString();
    	}
    	else
    	{
		   	cost.text = string.Empty;
    		usermoney.text = string.Empty;
		    
	    }
		if(_settAircraftModel != -1)
	   	{
	   		// The tech level shows the zero-based index plus one, so slot 0 reads 1.
	   		GUI.Label(new Rect(Screen.width/3*2-Screen.width/8,Screen.height/10+5,Screen.width/4,Screen.height/17.2f),lg._TechLevel+": "+(_settAircraftModel+1).ToString(),mgs.ao_domcasualn20_attname);
			
			// Row numbers set the vertical order, not the call order: gunnery damage is row 4 and
			// rocket damage row 5.
			OnGUI_DrawStar(_am_value_speed_barwidth,0,gp.am_value_speed_step,lg._Att_Move_Speed);
			OnGUI_DrawStar(_am_value_shield_barwidth,1,gp.am_value_shield_step,lg._Att_Shield);
			OnGUI_DrawStar(_am_value_ammo_barwidth,2,gp.am_value_ammo_step,lg._Att_Gunnery_Ammo);
			OnGUI_DrawStar(_am_value_repair_barwidth,3,gp.am_value_repair_step,lg._Att_Shield_Repair);
			OnGUI_DrawStar(_am_value_rocketdamage_barwidth,5,gp.am_value_rocketdamage_step,lg._Att_Rocket_Damage);
			OnGUI_DrawStar(_am_value_machinegundamage_barwidth,4,gp.am_value_machinegundamage_step,lg._Att_Gunnery_Damage);
			OnGUI_DrawStar(_am_value_rocketreload_barwidth,6,gp.am_value_rocketreload_step,lg._Att_Rocket_Reload);
	   	}		
		if(!bool_camera_t_move && !bool_Slider)
	   	{
			// The buy or take button appears only for a model other than settAircraftModel. A
			// Cost_craft of 0 from SettAM picks the take label, and both labels open window 703.
			if(_settAircraftModel != settAircraftModel)
			{
				if(Cost_craft == 0)
				{
					if(GUI.Button(new Rect(Screen.width / 2 - width_btn / 2,Screen.height - height_btn - height_btn_in*2 - height_btn - height_btn_in*2,width_btn, height_btn),(lg._Take).ToLower(),mgs.ao_btn_startmenu))
					{
						Set_iwin(703);
					}
				}
				else
				{
					if(GUI.Button(new Rect(Screen.width / 2 - width_btn / 2,Screen.height - height_btn - height_btn_in*2 - height_btn - height_btn_in*2,width_btn, height_btn),(lg._Mark_btn_buy).ToLower(),mgs.ao_btn_startmenu))
					{
						Set_iwin(703);
					}
				}
			}
			else
			{
				// For the model already held, the button is drawn in the inactive style and its
				// return value is ignored, so a click does nothing.
				if(Cost_craft == 0)
				{
					GUI.Button(new Rect(Screen.width / 2 - width_btn / 2,Screen.height - height_btn - height_btn_in*2 - height_btn - height_btn_in*2,width_btn, height_btn),(lg._Take).ToLower(),mgs.ao_btn_startmenu_unactive);
				}
				else
				{
					GUI.Button(new Rect(Screen.width / 2 - width_btn / 2,Screen.height - height_btn - height_btn_in*2 - height_btn - height_btn_in*2,width_btn, height_btn),(lg._Mark_btn_buy).ToLower(),mgs.ao_btn_startmenu_unactive);
				}
			}
			// This button fills the left half of the bottom row. width_btn/2*0.99 leaves a gap
			// before the right button, which starts at width_btn/2*1.01. InGarageBuy is stored as
			// 1 before the switch to window 705.
			if(GUI.Button(new Rect(Screen.width / 2 - width_btn / 2,Screen.height - height_btn - height_btn_in*2,width_btn/2*0.99f, height_btn),(lg._GoToTheMainMenuAndBuyMoney_1+"\n"+lg._GoToTheMainMenuAndBuyMoney_2+"\n"+lg._GoToTheMainMenuAndBuyMoney_3).ToLower(),mgs.ao_btn_startmenu_nopic))
			{
				loading = true;
				PlayerPrefs.SetInt("InGarageBuy", 1);
				Set_iwin(705);
			}
			if(GUI.Button(new Rect(Screen.width / 2 - width_btn / 2+width_btn/2*1.01f,Screen.height - height_btn - height_btn_in*2,width_btn/2*0.99f, height_btn),lg._ContinueGame.ToLower(),mgs.ao_btn_startmenu_nopic))
			{
				// With settAircraftModel at -1 the game does not resume, and window 704 opens
				// instead.
				if(settAircraftModel != -1)
				{
					Blackout_ext(false);
					Set_iwin(0);
					show_menu = false;
					// Leaving resets the viewed index to -1 in memory and in prefs, which hides
					// the tech level and stars in both garage views.
					if(_settAircraftModel != -1)
					{
						_settAircraftModel = -1;
						PlayerPrefs.SetInt("_settAircraftModel",_settAircraftModel);
					}
					pdm.bool_ingarage = false;
				}
				else
				{
					Set_iwin(704);
				}
			}
		}
	    
	}
	
	/// <summary>
	/// Bumps camerapos_z by 0.04 toward the pressed side (1 is left/down, 2 is right/up) and holds
	/// bool_Slider true for 0.1 s. Any other _direction only sets the flag.
	/// </summary>
	IEnumerator SetTimeOutSlider(int _direction)
	{
		// Set before the first yield, so it is already true when StartCoroutine returns to
		// OnGUI_InGarage.
		bool_Slider = true;
		switch(_direction)
		{
			case 1:
				camerapos_z -=0.04f;
			break;
			case 2:
				camerapos_z +=0.04f;
			break;
		}
		yield return new WaitForSeconds(0.1f);
		bool_Slider = false;
	}
	
	/// <summary>
	/// Moves the camera one fixed step per call toward camerapos_z, with a deadband of 0.1 on each
	/// side. bool_camera_t_move is true only while the camera is outside the deadband. The steps
	/// used here, 0.04 and 0.1, are smaller than the 0.2 band width, so the camera settles instead
	/// of jumping across it. Example: with target 5, step 0.1 and the camera at 4.55, four calls
	/// reach 4.95 and the camera stops.
	/// </summary>
	void CheckCameraPos_Garage()
	{
		if(camera_t.position.z < camerapos_z - 0.1f)
		{
			bool_camera_t_move = true;
			camera_t.position = new Vector3(camera_t.position.x,camera_t.position.y,camera_t.position.z + camerapos_z_value_step);
		}
		else if(camera_t.position.z > camerapos_z + 0.1f)
		{
			bool_camera_t_move = true;
			camera_t.position = new Vector3(camera_t.position.x,camera_t.position.y,camera_t.position.z - camerapos_z_value_step);
		}
		else
		{
			bool_camera_t_move = false;
		}
	}
	
	/// <summary>
	/// Called on every GUI pass, but the pref write and the star recomputation happen only when the
	/// index changes.
	/// </summary>
	void SettAM(int _settam)
    {	
    	if(_settAircraftModel != _settam)
    	{
    		_settAircraftModel = _settam;
			PlayerPrefs.SetInt("_settAircraftModel",_settAircraftModel);
			_ManageAttStarWidth();
		}
    	// The price block runs only while iwin is 702. Set_iwin calls this method while iwin is
    	// already 0, so on entering the garage only the index and the stars are set.
    	if(iwin == 702)
    	{
	    	if(settAircraftModel != _settam)
	    	{
		    	// Cost_craft gets the price whether or not it is affordable, and the buy window
		    	// checks it against userMoney again. For the model already held, Cost_craft is 0
		    	// and the text says already used.
		    	if(userMoney >= (int)gp.am_price_ht[_settam])
		    	{
		    		cost.font.material.color = Color.green;
		    		cost_meshrender.material.color = Color.green;
			    	if((int)gp.am_price_ht[_settam] == 0)
			    	{
			    		cost.text = lg._Cost+": "+lg._Free.ToLower();
			    	}
			    	else
			    	{
			    		cost.text =lg._Cost+" $"+gp.am_price_ht[_settam];
			    	}
			    	Cost_craft = (int)gp.am_price_ht[_settam];
			    }
			    else
			    {
			    	cost.font.material.color = Color.red;
			    	cost_meshrender.material.color = Color.red;
			    	cost.text = lg._Cost+" $"+gp.am_price_ht[_settam];
			    	Cost_craft = (int)gp.am_price_ht[_settam];
			    }
		    }
		    else
		    {
		    	cost.font.material.color = Color.white;
		    	cost_meshrender.material.color = Color.white;
		    	cost.text = lg._AlreadyUsed;
		    	Cost_craft = 0;
		    }
		}
	}
	
	/// <summary>
	/// Each width is the model's stat minus model 0's stat, halved, plus one step, so model 0 gets
	/// exactly one step and one star. Example: speed 10 for model 0 and 16 for the viewed model,
	/// with step 1, gives (16-10)/2+1 = 4 stars.
	/// </summary>
	public void _ManageAttStarWidth()
	{
		_am_value_speed_barwidth = ((float)gp.am_value_speed_ht[_settAircraftModel]-(float)gp.am_value_speed_ht[0])*(1/2f)+gp.am_value_speed_step;
    	_am_value_shield_barwidth = ((float)gp.am_value_shield_ht[_settAircraftModel]-(float)gp.am_value_shield_ht[0])*1/2f+gp.am_value_shield_step;
    	// Ammo is computed in integers, so *1/2 truncates: a difference of 5 adds 2, not 2.5.
    	_am_value_ammo_barwidth = ((int)gp.am_value_ammo_ht[_settAircraftModel]-(int)gp.am_value_ammo_ht[0])*1/2+gp.am_value_ammo_step;
		_am_value_repair_barwidth = ((float)gp.am_value_repair_ht[_settAircraftModel]-(float)gp.am_value_repair_ht[0])*1/2f+gp.am_value_repair_step;
		_am_value_rocketdamage_barwidth = ((float)gp.am_value_rocketdamage_ht[_settAircraftModel]-(float)gp.am_value_rocketdamage_ht[0])*1/2f+gp.am_value_rocketdamage_step;
		_am_value_machinegundamage_barwidth = ((float)gp.am_value_machinegundamage_ht[_settAircraftModel]-(float)gp.am_value_machinegundamage_ht[0])*1/2f+gp.am_value_machinegundamage_step;
		// The reload difference is negated, so a value below model 0's earns more stars. Example:
		// 5 for model 0 and 3 here gives (2)/2 plus the step, one step more than model 0.
		_am_value_rocketreload_barwidth = (((float)gp.am_value_rocketreload_ht[_settAircraftModel]-(float)gp.am_value_rocketreload_ht[0])*-1)*1/2f+gp.am_value_rocketreload_step;
	}
    
    /// <summary>
    /// Draws the row label, then one full star for each whole step in _value. A remainder of at least
    /// half a step adds a half star. For example, _value = 3.6 and step = 1 give 3.5 stars. _step must
    /// be above 0, or the loop never ends. Row _row sets the vertical offset.
    /// </summary>
    void OnGUI_DrawStar(float _value, int _row,float _step, string _label){
	    // i counts the stars drawn and places each one starside_l further right; it grows only
	    // when a star is drawn.
	    int i = 0;
	    GUI.Label(new Rect(Screen.width/3*2-Screen.width/2.4f+Screen.width/21,Screen.height/10+Screen.height/24+Screen.height/40+starside_l*(_row),Screen.width/2.4f,Screen.height/17.2f),_label,mgs.ao_domcasualn20_attname);
		// After the last star the loop may run once more on a leftover under half a step, drawing
		// nothing, and it stops once _value drops below 0.
		while (_value >= 0) 
		{
			if(_value >= _step )
			{
				GUI.DrawTexture (new Rect (Screen.width/3*2+starside_l*(i)+Screen.width/21, Screen.height/10+Screen.height/24+Screen.height/24+starside_l*(_row)- starside_l/3 , starside_l,starside_l ), star_texture2d);
				i += 1;
				
			}
			else if(_value >= _step/2)
			{
				GUI.DrawTexture (new Rect (Screen.width/3*2+starside_l*(i)+Screen.width/21, Screen.height/10+Screen.height/24+Screen.height/24+starside_l*(_row)- starside_l/3 , starside_l,starside_l ), star_half_texture2d);
				i += 1;
			}
			// A negative _value skips the loop entirely and draws no stars.
			_value-=_step;
		}
    }
	
	/// <summary>
	/// Draws the same header and star rows as OnGUI_InGarage, without the arrows or the buy and
	/// continue buttons.
	/// </summary>
	void OnGUI_Menu_Garage_unactive (){
    	if(_settAircraftModel != -1)
	   	{
		    GUI.Label(new Rect(Screen.width/3*2-Screen.width/8,Screen.height/10+5,Screen.width/4,Screen.height/17.2f),lg._TechLevel+": "+(_settAircraftModel+1).ToString(),mgs.ao_domcasualn20_attname);
			
			OnGUI_DrawStar(_am_value_speed_barwidth,0,gp.am_value_speed_step, lg._Att_Move_Speed);
			OnGUI_DrawStar(_am_value_shield_barwidth,1,gp.am_value_shield_step,lg._Att_Shield);
			OnGUI_DrawStar(_am_value_ammo_barwidth,2,gp.am_value_ammo_step,lg._Att_Gunnery_Ammo);
			OnGUI_DrawStar(_am_value_repair_barwidth,3,gp.am_value_repair_step,lg._Att_Shield_Repair);
			OnGUI_DrawStar(_am_value_rocketdamage_barwidth,5,gp.am_value_rocketdamage_step,lg._Att_Rocket_Damage);
			OnGUI_DrawStar(_am_value_machinegundamage_barwidth,4,gp.am_value_machinegundamage_step,lg._Att_Gunnery_Damage);
			OnGUI_DrawStar(_am_value_rocketreload_barwidth,6,gp.am_value_rocketreload_step,lg._Att_Rocket_Reload);
	   	}
	    // The main-menu button is left out while window 704 is up.
	    if(iwin != 704)
		    OnGUI_btn_close(702);
    }
    
    /// <summary>
    /// Clears loading before the 0.1 s wait, then loads the scene at build index 1.
    /// </summary>
    IEnumerator Start_loading () {
        loading = false;
        yield return new WaitForSeconds (0.1f);
        Application.LoadLevel (1);
    }
    
    /// <summary>
    /// Uses the same rect, label and effect as the main-menu button in OnGUI_InGarage.
    /// </summary>
    void OnGUI_btn_close(int _iwin){
    	if(GUI.Button(new Rect(Screen.width / 2 - width_btn / 2,Screen.height - height_btn - height_btn_in*2,width_btn/2*0.99f, height_btn),(lg._GoToTheMainMenuAndBuyMoney_1+"\n"+lg._GoToTheMainMenuAndBuyMoney_2+"\n"+lg._GoToTheMainMenuAndBuyMoney_3).ToLower(),mgs.ao_btn_startmenu_nopic))
		{
			loading = true;
			PlayerPrefs.SetInt("InGarageBuy", 1);
			Set_iwin(705);
		}
	}
	
	/// <summary>
	/// Adds _amount to the money (negative values subtract), saves it, and recolours the price of the
	/// viewed aircraft. Needs _settAircraftModel to be a valid index, not -1.
	/// </summary>
	public void Update_userMoney(int _amount)
	{
		Debug.Log("Update Money + "+_amount);
		userMoney += _amount;
		PlayerPrefs.SetInt("userMoney",userMoney);
		
			usermoney.font.material.color = Color.yellow;
    		usermoney_meshrender.material.color = Color.yellow;
	    	usermoney.text = lg._YouHave+": $"+userMoney.ToString();
	    	
	    	// Only the price colours and text for the viewed model are redone here; Cost_craft and
	    	// SettAM's already-used case stay as they were.
	    	if(userMoney >= (int)gp.am_price_ht[_settAircraftModel])
	    	{
	    		cost.font.material.color = Color.green;
	    		cost_meshrender.material.color = Color.green;
		    	if((int)gp.am_price_ht[_settAircraftModel] == 0)
		    	{
		    		cost.text = lg._Cost+": "+lg._Free.ToLower();
		    	}
		    	else
		    	{
		    		cost.text = lg._Cost+" $"+gp.am_price_ht[_settAircraftModel];
		    	}
		    }
		    else
		    {
		    	cost.font.material.color = Color.red;
		    	cost_meshrender.material.color = Color.red;
		    	cost.text = lg._Cost+" $"+gp.am_price_ht[_settAircraftModel];
		    }
	}
    
    /// <summary>
    /// Every window change passes through here. iwin is zeroed at once and the new value is handed
    /// to SetTimeOut_iwin, so code that reads iwin right after this call, such as SettAM, sees 0.
    /// </summary>
    void Set_iwin(int _iwin)
    {
    	PlaySFXSelect();
    	iwin_prev = iwin;
    	iwin = 0;
    	// Camera setup runs only when coming from outside windows 702 to 704, so moving between
    	// garage windows keeps the camera where it is.
    	if((iwin_prev != 702)&&(iwin_prev != 703)&&(iwin_prev != 704))
    	{
	    	// Entering the garage starts at the held model's stop with the faster 0.1 step. If the
	    	// key is missing, GetInt returns 0, which gives slot 0.
	    	if(_iwin == 702)
	    	{
	    		camerapos_z_value_step = 0.1f;
	    		int settam = PlayerPrefs.GetInt("settAircraftModel");
    			camerapos_z = (float)z_ht_3[settam];
    			SettAM(settam);
    		}
    		else
    		{
	    		camerapos_z = -155;
	    	}
	    }
	    // Any window other than 702 and 703 empties the texts and turns off go_camera_guigarage.
	    // Coming from 704 turns it back on afterwards, whatever the new window.
	    if((_iwin != 702)&&(_iwin != 703))
	    {
		    	cost.text = string.Empty;
		    	usermoney.text = string.Empty;
	    		go_camera_guigarage.SetActiveRecursively(false);
    	}
    	if(iwin_prev == 704)
	    {
	    	go_camera_guigarage.SetActiveRecursively(true);
	    }
    	StartCoroutine(SetTimeOut_iwin(_iwin));
	}
	
	/// <summary>
	/// The frame is 1.1 button widths wide and 3.2 button heights tall, centred on the screen.
	/// Controls inside it use coordinates local to the area.
	/// </summary>
	void OnGUI_Menu_Garage_Window_Buy(){
		float _width = width_btn+width_btn*0.1f;
		float _height =   height_btn*0.1f + height_btn + height_btn + height_btn + height_btn*0.1f;
		Rect _rect = new Rect(Screen.width / 2 - _width / 2,Screen.height / 2 - _height / 2,_width,_height);
		
		GUILayout.BeginArea(_rect);
		
		GUI.DrawTexture (new Rect (0, 0, _width, _height), TextureMainWindow);
		// Example: with userMoney 500 and Cost_craft 300, the label shows 200. For a free model
		// the label shows all of the money.
		if(userMoney >= Cost_craft)
		{
			float _cost = userMoney - Cost_craft;
			GUI.Label(new Rect(_rect.width/2 - width_btn / 2,height_btn*0.1f,width_btn,height_btn*1.8f),lg._Mark_str_afterordering+" $ "+_cost.ToString(),mgs.ao_str_ingame_str_2);
	    	if(GUI.Button(new Rect(_rect.width/2 - width_btn / 2,_rect.height-height_btn*1.25f,width_btn/2*0.99f, height_btn),(lg._ConfirmPurchase).ToLower(),mgs.ao_btn_startmenu_nopic))
	    	{
	    		// settAircraftModel is set first because Fnc_Set_MaxValues_AmmoShield indexes by
	    		// it. Set_iwin(702) then comes from 703, so the camera stays put, and SettAM later
	    		// shows this model as already used because the two indexes now match.
	    		settAircraftModel = _settAircraftModel;
	    		PlayerPrefs.SetInt("settAircraftModel",settAircraftModel);
	    		userMoney -= Cost_craft;
	    		PlayerPrefs.SetInt("userMoney",userMoney);
	    		GetPrefAtt(1);
	    		Fnc_Set_MaxValues_AmmoShield();
	    		Set_iwin(702);
	    		ManagePlayerAircraftModelX(true);
	    	}
	    }
	    else
	    {
	    	GUI.Label(new Rect(_rect.width/2 - width_btn / 2,height_btn*0.1f,width_btn,height_btn*1.8f),lg._Mark_str_notenougnmoney,mgs.ao_str_ingame_str_2);
	    	// Without enough money, the confirm button is drawn inactive and its click is ignored.
	    	GUI.Button(new Rect(_rect.width/2 - width_btn / 2,_rect.height-height_btn*1.25f,width_btn/2*0.99f, height_btn),(lg._ConfirmPurchase).ToLower(),mgs.ao_btn_middle_nopic_unactive);
	    }
    	if(GUI.Button(new Rect(_rect.width/2 - width_btn / 2+width_btn/2*1.01f,_rect.height-height_btn*1.25f,width_btn/2*0.99f, height_btn),(lg._Cancel).ToLower(),mgs.ao_btn_startmenu_nopic))
    	{
    		Set_iwin(702);
   		}
		
		GUILayout.EndArea();
    }
	
	/// <summary>
	/// Fills the ammo of the chosen aircraft: gunnery ten times its ammo value, rockets equal to it.
	/// The prefs, the session copies and the live weapon counters are all set.
	/// </summary>
	public void Fnc_Set_MaxValues_AmmoShield()
	{
		// Example: an ammo value of 12 gives 120 gunnery rounds and 12 rockets.
		int maxAmmoGunnery = (int)gp.am_value_ammo_ht[settAircraftModel]*10;
		int maxAmmoRocket = (int)gp.am_value_ammo_ht[settAircraftModel];
		PlayerPrefs.SetInt("eqAmmoGunnery", maxAmmoGunnery);
		PlayerPrefs.SetInt("eqAmmoRocket", maxAmmoRocket);
		eqAmmoGunnery = maxAmmoGunnery;
		eqAmmoRocket = maxAmmoRocket;
		ma.bulletsLeft = eqAmmoGunnery;
		pmc.gm.eqAmmoRocket = eqAmmoRocket;
	}
	
    /// <summary>
    /// Uses the same frame as the buy window and shows the message over infoBackground, with one
    /// full-width Back button that returns to window 702.
    /// </summary>
    void OnGUI_Menu_Garage_Window_NeedBuy(){
		float _width = width_btn+width_btn*0.1f;
		float _height =   height_btn*0.1f + height_btn + height_btn + height_btn + height_btn*0.1f;
		Rect _rect = new Rect(Screen.width / 2 - _width / 2,Screen.height / 2 - _height / 2,_width,_height);
		
		GUILayout.BeginArea(_rect);
		
		GUI.DrawTexture (new Rect (0, 0, _width, _height), TextureMainWindow);
		GUI.DrawTexture (new Rect (_rect.width/2 - width_btn / 2, height_btn*0.1f,width_btn,height_btn*1.8f ), infoBackground);
    	GUI.Label(new Rect(_rect.width/2 - width_btn / 2,height_btn*0.1f,width_btn,height_btn*1.8f),lg._YourAircraftWasDestroyed+".\n"+lg._AtTheBeginningSelectTheNewAircraft+".",mgs.ao_str_ingame_str_2);
    	if(GUI.Button(new Rect(_rect.width/2 - width_btn / 2,_rect.height -height_btn*1.25f,width_btn,height_btn),(lg._Back).ToLower(),mgs.ao_btn_startmenu))
    	{
    		Set_iwin(702);
   		}
   		
		GUILayout.EndArea();
	}
}
