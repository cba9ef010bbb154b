/*
 * Drives one player's mission HUD and the state machine for each mission type. Every FixedUpdate
 * branches on typeMission and moves that mission's act counter forward. It projects the current
 * target into the viewport to place an on-screen marker, or an edge arrow plus a distance label,
 * and counts down timerdown. SelectInfoString runs first each step and turns the same type and act
 * values into the top banner that OnGUI draws. Short coroutines hold a temporary act for a few
 * seconds while bool_mission_act_exception suspends the HUD, then restore or end the mission; a
 * bool gates each one so only one runs at a time. Completion, timeout and abort all lead into the
 * Deselect methods, which clear targets, reset counters and post a main-screen message through
 * Fnc_Set_MissionTextName.
 */
using System.Collections;
using UnityEngine;

public class StartMission : MonoBehaviour
{
	/// <summary>
	/// 0 means no mission. 1, 2, 3, 4 and 5 each select a FixedUpdate and SelectInfoString branch.
	/// Types 2 and 3 share the mission2_* fields and differ in how the duel ends. Any other value
	/// makes FixedUpdate do nothing after hiding the banner.
	/// </summary>
	public int typeMission;

	/// <summary>
	/// Act states for type 1: 1 and 2 search, 3 tracks with a live timer, 4 target lost, 5
	/// completed, 6 abort, 7 shows the target-destroyed banner. Acts 4, 5 and 7 are held only while
	/// SetTimeOut_switch_actX waits.
	/// </summary>
	public int mission1_act;

	public int mission1_completed;

	/// <summary>
	/// 0 means the target count has not been rolled yet; FixedUpdate rolls it on the next step that
	/// has no target.
	/// </summary>
	public int mission1_completed_max;

	public Transform mission1_target_transform;

	public GameObject mission1_target_go;

	public int mission2_act;

	public string mission2_target_name;

	public string mission2_target_nick;

	public Transform mission2_target_transform;

	public GameObject mission2_target_go;

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so the key lies in 1..99999.
	/// </summary>
	public int mission2_randomKey;

	public int mission4_act;

	public int mission4_completed;

	public int mission4_completed_max;

	public Transform mission4_target_transform;

	public GameObject mission4_target_go;

	public int mission5_act;

	public int mission5_curscore;

	public int mission5_maxscore;

	public bool bool_mission_act1_exception;

	/// <summary>
	/// True while a SetTimeOut_switch_* coroutine holds a temporary act. FixedUpdate then hides all
	/// HUD pieces and returns early. The Deselect methods for types 1, 4 and 5 keep typeMission and
	/// the act while it is set, so the held banner survives.
	/// </summary>
	public bool bool_mission_act_exception;

	public GameObject Soldier;

	public GameObject leftArrow;

	public GameObject rightArrow;

	public GUITexture guiTMtargetForPlayer;

	private GUIText guitext_distance;

	private Vector3 targetDir;

	private int distance;

	public string str_distance;

	public MyGuiStyle mgs;

	public MainManager mm;

	public _PlayerMainClass pmc;

	public float timerSearchMission;

	private int dist1;

	private float dist2;

	private string dist3;

	private Rect Rect_Mission_TopString;

	private bool bool_mission_info_show;

	private string mission_info_string;

	private string mission_advinfo_string;

	/// <summary>
	/// Gate for the SetTimeOut coroutine. It is cleared when the coroutine starts and set again
	/// when it finishes, so only one target request is pending even though FixedUpdate reaches the
	/// start point every step.
	/// </summary>
	public bool b = true;

	/// <summary>
	/// Delay before SetTimeOut acts; set to 2 seconds before each start.
	/// </summary>
	private float timeout = 5f;

	/// <summary>
	/// Seconds left in the current mission. It holds 99 while no target is assigned and is replaced
	/// when tracking starts. RunTimer and RunTimerDuel lower it by Time.deltaTime on each
	/// FixedUpdate.
	/// </summary>
	public float timerdown = 99f;

	/// <summary>
	/// SetTimerSearchMissionDuel starts a search only when timerSearchMission equals exactly 15.
	/// After a reset to this default, a search therefore restarts only while the default stays 15.
	/// </summary>
	public float timerSearchMissionDefault = 15f;

	/// <summary>
	/// Each of these three gates lets only one matching switch coroutine run at a time; the
	/// coroutine sets its gate back to true at its end.
	/// </summary>
	public bool bool_switch_act1 = true;

	public bool bool_switch_act2 = true;

	public bool bool_switch_actX = true;

	/// <summary>
	/// Hides the marker and arrows, sizes them and resets every mission counter, so the component
	/// starts at typeMission 0. The scene needs an object named mission_Distance that carries a
	/// GUIText.
	/// </summary>
	private void Start()
	{
		leftArrow.active = false;
		rightArrow.active = false;
		guiTMtargetForPlayer.gameObject.active = false;
		ManageSize();
		guitext_distance = (GUIText)GameObject.Find("mission_Distance").GetComponent("GUIText");
		guitext_distance.text = string.Empty;
		typeMission = 0;
		mission1_act = 0;
		mission2_act = 0;
		mission1_completed = 0;
		mission1_completed_max = 0;
		mission2_target_name = null;
		mission2_target_nick = null;
		timerSearchMission = timerSearchMissionDefault;
		mission4_act = 0;
		mission4_completed = 0;
		mission4_completed_max = 0;
		mission5_act = 0;
		mission5_curscore = 0;
		mission5_maxscore = 0;
		bool_mission_act1_exception = false;
		bool_mission_act_exception = false;
	}

	/// <summary>
	/// Arrow sizes come from Screen.height with integer division: at 600 px high the left arrow
	/// sits at x 20, y 375 and is 60 by 30. The banner is Screen.width / 1.51 wide and centred, so
	/// at 1510 px wide it is 1000 px wide starting at x 255.
	/// </summary>
	public void ManageSize()
	{
		leftArrow.guiTexture.pixelInset = new Rect(Screen.height / 30, Screen.height / 2 + Screen.height / 8, Screen.height / 10, Screen.height / 20);
		rightArrow.guiTexture.pixelInset = new Rect(Screen.width - Screen.height / 30 - Screen.height / 10, Screen.height / 2 + Screen.height / 8, Screen.height / 10, Screen.height / 20);
		Rect_Mission_TopString = new Rect(Screen.width / 2 - (float)Screen.width / 1.51f / 2f, Screen.height / 240, (float)Screen.width / 1.51f, Screen.height / 20);
	}

	private void FixedUpdate()
	{
		// The banner is rebuilt before the branch runs. A coroutine it starts raises
		// bool_mission_act_exception at once, so the early returns below already apply in this
		// same step.
		SelectInfoString();
		if (typeMission == 0)
		{
			if (guiTMtargetForPlayer.gameObject.active)
			{
				guiTMtargetForPlayer.gameObject.active = false;
			}
			if (leftArrow.active)
			{
				leftArrow.active = false;
			}
			if (rightArrow.active)
			{
				rightArrow.active = false;
			}
			if (guitext_distance.gameObject.active)
			{
				guitext_distance.gameObject.active = false;
			}
		}
		else if (typeMission == 1)
		{
			// A held banner state suspends tracking. All HUD pieces are hidden and nothing else
			// runs, including the timer.
			if (bool_mission_act_exception)
			{
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = false;
				}
				return;
			}
			// No target is assigned, either because the tracked target vanished or because the
			// next one is still being requested.
			if (mission1_target_transform == null)
			{
				// Losing the target while tracking (act 3) moves to act 4. SelectInfoString shows
				// that banner and returns to act 1 after five seconds.
				if (mission1_act == 3)
				{
					mission1_act = 4;
				}
				if (mission1_act == 4)
				{
					if (guiTMtargetForPlayer.gameObject.active)
					{
						guiTMtargetForPlayer.gameObject.active = false;
					}
					if (leftArrow.active)
					{
						leftArrow.active = false;
					}
					if (rightArrow.active)
					{
						rightArrow.active = false;
					}
					if (guitext_distance.gameObject.active)
					{
						guitext_distance.gameObject.active = false;
					}
					return;
				}
				// With value_mission1_completed_max 4, the int roll gives 1, 2 or 3.
				if (mission1_completed_max == 0)
				{
					mission1_completed_max = Random.Range(1, mm.gp.value_mission1_completed_max);
				}
				// The count, reward and GetPrefAtt run on one step only. On the next step
				// SelectInfoString sees act 5, starts SetTimeOut_switch_actX (raising
				// bool_mission_act_exception), and DeselectMissionKiller zeroes the counters.
				if (mission1_completed >= mission1_completed_max)
				{
					mission1_act = 5;
					PlayerPrefs.SetInt("userMissionCompletedKiller", PlayerPrefs.GetInt("userMissionCompletedKiller") + 1);
					pmc.Fnc_PlusMoney(pmc.gp.value_money_mission_completed_1);
					mm.GetPrefAtt(0);
					return;
				}
				// Any later act falls back to search before a new target is requested.
				if (mission1_act > 1)
				{
					mission1_act = 1;
				}
				timeout = 2f;
				timerdown = 99f;
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = false;
				}
				// b keeps a single pending SetTimeOut. After 2 seconds it asks for the next
				// target, but only if the type is still 1.
				if (b)
				{
					b = false;
					StartCoroutine(SetTimeOut(timeout));
				}
				return;
			}
			// A newly assigned target moves search (1) to setup (2) within the same step.
			if (mission1_act == 1)
			{
				mission1_act = 2;
			}
			if (mission1_act == 2)
			{
				// Setup waits while mark_freeplace_init is set. The time budget is distance × 5 ×
				// the difficulty factor, where distance is the world distance / 6 in integer
				// division. For example, 125 units gives 20, and so 100 × factor seconds.
				if (!pmc.sot.mfp.mark_freeplace_init)
				{
					dist1 = Mathf.RoundToInt(Vector3.Distance(mission1_target_transform.position, Soldier.transform.position));
					distance = Mathf.RoundToInt(dist1 / 6);
					timerdown = distance * 5 * (float)mm.gp.miss_killer_time_ht[mm.miss_mx_level_difficult];
					mission1_act = 3;
				}
			}
			else if (mission1_act == 3)
			{
				// A negative z in viewport space means the target is behind the camera.
				targetDir = Camera.main.WorldToViewportPoint(mission1_target_transform.position);
				dist1 = Mathf.RoundToInt(Vector3.Distance(mission1_target_transform.position, Soldier.transform.position));
				distance = Mathf.RoundToInt(dist1 / 6);
				// While the player's dead flag is set, the HUD is hidden but the timer below keeps
				// running.
				if (pmc.sot.Pdc != null && pmc.sot.Pdc.dead)
				{
					if (guiTMtargetForPlayer.gameObject.active)
					{
						guiTMtargetForPlayer.gameObject.active = false;
					}
					if (leftArrow.active)
					{
						leftArrow.active = false;
					}
					if (rightArrow.active)
					{
						rightArrow.active = false;
					}
					if (guitext_distance.gameObject.active)
					{
						guitext_distance.gameObject.active = false;
					}
				}
				else
				{
					// Behind the camera an edge arrow replaces the marker. Because of the active
					// checks, the label moves only when the arrow side changes.
					if (targetDir.z < 0f)
					{
						if (targetDir.x > 0f)
						{
							if (!leftArrow.active)
							{
								leftArrow.active = true;
								rightArrow.active = false;
								guitext_distance.transform.position = new Vector3(0.01f, 0.57f, 0f);
							}
						}
						else if (!rightArrow.active)
						{
							leftArrow.active = false;
							rightArrow.active = true;
							guitext_distance.transform.position = new Vector3(0.9f, 0.57f, 0f);
						}
						if (guiTMtargetForPlayer.gameObject.active)
						{
							guiTMtargetForPlayer.gameObject.active = false;
						}
					}
					else
					{
						if (rightArrow.active)
						{
							rightArrow.active = false;
						}
						if (leftArrow.active)
						{
							leftArrow.active = false;
						}
						// In front of the camera the marker is clamped to x 0.01–0.95 and y
						// 0.01–0.9, lifted by 0.03 and given z −2. The label follows the same
						// point.
						if (targetDir.x < 0.01f)
						{
							targetDir.x = 0.01f;
						}
						else if (targetDir.x > 0.95f)
						{
							targetDir.x = 0.95f;
						}
						if (targetDir.y < 0.01f)
						{
							targetDir.y = 0.01f;
						}
						else if (targetDir.y > 0.9f)
						{
							targetDir.y = 0.9f;
						}
						targetDir.y += 0.03f;
						targetDir.z = -2f;
						guiTMtargetForPlayer.transform.position = targetDir;
						if (!guiTMtargetForPlayer.gameObject.active)
						{
							guiTMtargetForPlayer.gameObject.active = true;
						}
						guitext_distance.transform.position = targetDir;
					}
					// The label shows dist1 / 2 in integer division, so 121 units reads 60.
					dist2 = dist1 / 2;
					dist3 = dist2 + " " + mm.lg._Miss_str_metrov;
					guitext_distance.text = str_distance + " " + dist3;
					if (!guitext_distance.gameObject.active)
					{
						guitext_distance.gameObject.active = true;
					}
				}
				RunTimer();
			}
		}
		else if (typeMission == 2 || typeMission == 3)
		{
			if (bool_mission_act_exception)
			{
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = false;
				}
				return;
			}
			// With no duel target during an active duel (act 2), the disconnect state 4 is held
			// for five seconds. After that, type 3 ends at 0, and type 2 stays 2 and searches
			// again. In any other act the search timer advances.
			if (mission2_target_transform == null)
			{
				if (mission2_act == 2)
				{
					if (typeMission == 3)
					{
						SetTimeOut_switch_act2_ext(5f, 4, 0, 0, true);
					}
					else
					{
						SetTimeOut_switch_act2_ext(5f, 4, 0, typeMission, true);
					}
				}
				else
				{
					SetTimerSearchMissionDuel();
				}
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = false;
				}
				return;
			}
			targetDir = Camera.main.WorldToViewportPoint(mission2_target_transform.position);
			dist1 = Mathf.RoundToInt(Vector3.Distance(mission2_target_transform.position, Soldier.transform.position));
			distance = Mathf.RoundToInt(dist1 / 6);
			if (targetDir.z < 0f)
			{
				if (targetDir.x > 0f)
				{
					if (!leftArrow.active)
					{
						leftArrow.active = true;
						rightArrow.active = false;
						guitext_distance.transform.position = new Vector3(0.01f, 0.57f, 0f);
					}
				}
				else if (!rightArrow.active)
				{
					leftArrow.active = false;
					rightArrow.active = true;
					guitext_distance.transform.position = new Vector3(0.9f, 0.57f, 0f);
				}
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
			}
			else
			{
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				// The horizontal clamp here stops at 0.9, not at the 0.95 used by types 1 and 4.
				if (targetDir.x < 0.01f)
				{
					targetDir.x = 0.01f;
				}
				else if (targetDir.x > 0.9f)
				{
					targetDir.x = 0.9f;
				}
				if (targetDir.y < 0.01f)
				{
					targetDir.y = 0.01f;
				}
				else if (targetDir.y > 0.9f)
				{
					targetDir.y = 0.9f;
				}
				targetDir.y += 0.03f;
				targetDir.z = -2f;
				guiTMtargetForPlayer.transform.position = targetDir;
				if (!guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = true;
				}
				guitext_distance.transform.position = targetDir;
			}
			dist2 = dist1 / 2;
			dist3 = dist2 + " " + mm.lg._Miss_str_metrov;
			guitext_distance.text = str_distance + " " + dist3;
			if (!guitext_distance.gameObject.active)
			{
				guitext_distance.gameObject.active = true;
			}
			// RunTimerDuel ends the duel when time runs out.
			RunTimerDuel();
		}
		else if (typeMission == 4)
		{
			if (bool_mission_act_exception)
			{
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = false;
				}
				return;
			}
			// Same flow as type 1, without the lost-target state or the mark_freeplace_init wait.
			// The table value is cast to int, so a value of 5 rolls 1 to 4.
			if (mission4_target_transform == null)
			{
				if (mission4_completed_max == 0)
				{
					mission4_completed_max = Random.Range(1, (int)mm.gp.miss_M4_totarget_ht[mm.miss_mx_level_difficult]);
				}
				// The reward runs once, because on the next step SelectInfoString starts the held
				// banner for act 5 and DeselectMission_M4 zeroes the counters.
				if (mission4_completed >= mission4_completed_max)
				{
					mission4_act = 5;
					PlayerPrefs.SetInt("userMissionCompleted_M4", PlayerPrefs.GetInt("userMissionCompleted_M4") + 1);
					pmc.Fnc_PlusMoney(pmc.gp.value_money_mission_M4_completed);
					mm.GetPrefAtt(0);
					return;
				}
				if (mission4_act > 1)
				{
					mission4_act = 1;
				}
				timeout = 2f;
				timerdown = 99f;
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = false;
				}
				if (b)
				{
					b = false;
					StartCoroutine(SetTimeOut(timeout));
				}
				return;
			}
			if (mission4_act == 1)
			{
				mission4_act = 2;
			}
			if (mission4_act == 2)
			{
				// Setup happens on the step after assignment. It uses the same distance budget as
				// type 1 but the miss_M4_time_ht factor.
				dist1 = Mathf.RoundToInt(Vector3.Distance(mission4_target_transform.position, Soldier.transform.position));
				distance = Mathf.RoundToInt(dist1 / 6);
				timerdown = distance * 5 * (float)mm.gp.miss_M4_time_ht[mm.miss_mx_level_difficult];
				mission4_act = 3;
			}
			else if (mission4_act == 3)
			{
				targetDir = Camera.main.WorldToViewportPoint(mission4_target_transform.position);
				dist1 = Mathf.RoundToInt(Vector3.Distance(mission4_target_transform.position, Soldier.transform.position));
				distance = Mathf.RoundToInt(dist1 / 6);
				if (targetDir.z < 0f)
				{
					if (targetDir.x > 0f)
					{
						if (!leftArrow.active)
						{
							leftArrow.active = true;
							rightArrow.active = false;
							guitext_distance.transform.position = new Vector3(0.01f, 0.57f, 0f);
						}
					}
					else if (!rightArrow.active)
					{
						leftArrow.active = false;
						rightArrow.active = true;
						guitext_distance.transform.position = new Vector3(0.9f, 0.57f, 0f);
					}
					if (guiTMtargetForPlayer.gameObject.active)
					{
						guiTMtargetForPlayer.gameObject.active = false;
					}
				}
				else
				{
					if (rightArrow.active)
					{
						rightArrow.active = false;
					}
					if (leftArrow.active)
					{
						leftArrow.active = false;
					}
					if (targetDir.x < 0.01f)
					{
						targetDir.x = 0.01f;
					}
					else if (targetDir.x > 0.95f)
					{
						targetDir.x = 0.95f;
					}
					if (targetDir.y < 0.01f)
					{
						targetDir.y = 0.01f;
					}
					else if (targetDir.y > 0.9f)
					{
						targetDir.y = 0.9f;
					}
					targetDir.y += 0.03f;
					targetDir.z = -2f;
					guiTMtargetForPlayer.transform.position = targetDir;
					if (!guiTMtargetForPlayer.gameObject.active)
					{
						guiTMtargetForPlayer.gameObject.active = true;
					}
					guitext_distance.transform.position = targetDir;
				}
				dist2 = dist1 / 2;
				dist3 = dist2 + " " + mm.lg._Miss_str_metrov;
				guitext_distance.text = str_distance + " " + dist3;
				if (!guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = true;
				}
				RunTimer();
			}
		}
		else
		{
			// Only type 5 continues past this point.
			if (typeMission != 5)
			{
				return;
			}
			if (bool_mission_act_exception)
			{
				if (guiTMtargetForPlayer.gameObject.active)
				{
					guiTMtargetForPlayer.gameObject.active = false;
				}
				if (leftArrow.active)
				{
					leftArrow.active = false;
				}
				if (rightArrow.active)
				{
					rightArrow.active = false;
				}
				if (guitext_distance.gameObject.active)
				{
					guitext_distance.gameObject.active = false;
				}
			}
			else
			{
				// Setup scales the table goal by 1 + r/10 with r in [-1, 3), so a base of 1000
				// gives 900 up to just under 1300. The time is 90% of the table time.
				if (mission5_act == 1)
				{
					mission5_curscore = 0;
					mission5_maxscore = (int)mm.gp.miss_M5_totarget_ht[mm.miss_mx_level_difficult];
					mission5_maxscore = Mathf.RoundToInt((float)mission5_maxscore + (float)mission5_maxscore * Random.Range(-1f, 3f) / 10f);
					timeout = 2f;
					timerdown = (float)mm.gp.miss_M5_time_ht[mm.miss_mx_level_difficult] * 0.9f;
					// For type 5, SetTimeOut only sets mission5_curscore back to 0 after the
					// delay.
					if (b)
					{
						b = false;
						StartCoroutine(SetTimeOut(timeout));
					}
					mission5_act = 3;
				}
				else if (mission5_act == 3)
				{
					RunTimer();
					// A goal of 0 or less goes to act 4, which aborts with reason 2 on the next
					// step.
					if (mission5_maxscore > 0)
					{
						// Completion pays once: act 5 makes SelectInfoString start the held banner
						// and call DeselectMission_M5.
						if (mission5_curscore >= mission5_maxscore)
						{
							PlayerPrefs.SetInt("userMissionCompleted_M5", PlayerPrefs.GetInt("userMissionCompleted_M5") + 1);
							pmc.Fnc_PlusMoney(pmc.gp.value_money_mission_M5_completed);
							mm.GetPrefAtt(0);
							mission5_act = 5;
						}
					}
					else
					{
						mission5_act = 4;
					}
				}
				else if (mission5_act == 4)
				{
					AbortMissions(2);
				}
			}
		}
	}

	/// <summary>
	/// Maps type and act to the banner text. For the final acts it also starts the held-state
	/// coroutine, and bool_switch_actX makes that happen once per state even though this method
	/// runs every FixedUpdate.
	/// </summary>
	private void SelectInfoString()
	{
		if (typeMission == 1)
		{
			bool_mission_info_show = true;
			switch (mission1_act)
			{
			case 1:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			case 2:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			case 3:
				// One target shows the plain time left. Several targets show a counter starting at
				// 1: completed 0 with max 3 reads "1 target (of 3)".
				if (mission1_completed_max == 1)
				{
					mission_info_string = mm.lg._Mission_TargetFoundTimeLeft + ": " + Mathf.Round(timerdown) + " " + mm.lg._Mission_Seconds;
				}
				else
				{
					mission_info_string = mission1_completed + 1 + " " + mm.lg._Mission_str_target + " (" + mm.lg._Mission_str_of + " " + mission1_completed_max + ") " + mm.lg._Mission_str_foundtimeleft + ": " + Mathf.Round(timerdown) + " " + mm.lg._Mission_Seconds;
				}
				break;
			// Act 4 is held for five seconds, then returns to act 1 with type 1 kept, so a new
			// target gets requested.
			case 4:
				if (bool_switch_actX)
				{
					bool_switch_actX = false;
					mission_info_string = mm.lg._Mission_str_destroyingyourtarget;
					StartCoroutine(SetTimeOut_switch_actX(5f, 4, 1, 1, false, 1, 1));
				}
				break;
			// The coroutine raises bool_mission_act_exception before DeselectMissionKiller runs,
			// so type and act stay at 1 and 5 for the banner. After five seconds the timer is
			// cleared, the type drops to 0 and the act to 0.
			case 5:
				if (bool_switch_actX)
				{
					bool_switch_actX = false;
					mission_info_string = mm.lg._Mission_str_congratulations + "! " + mm.lg._Mission_str_missioncompleted + "!";
					StartCoroutine(SetTimeOut_switch_actX(5f, 5, 0, 0, true, 1, 1));
					DeselectMissionKiller(2);
				}
				break;
			// Act 6 aborts at once through AbortMissions(2), which for type 1 deselects with the
			// aborted message, and then posts a 15-second aborted message.
			case 6:
				if (bool_switch_actX)
				{
					bool_switch_actX = false;
					AbortMissions(2);
					mm.MissionTextMain_go(15f, 1, mm.lg._MissionAborted, 0);
					// No timed switch follows the abort, so the gate opens again at once.
					bool_switch_actX = true;
				}
				break;
			// Held for five seconds, then back to act 1 with type 1 kept.
			case 7:
				if (bool_switch_actX)
				{
					bool_switch_actX = false;
					mission_info_string = mm.lg._Mission_str_targetdestroyed;
					StartCoroutine(SetTimeOut_switch_actX(5f, 7, 1, 1, false, 1, 1));
				}
				break;
			default:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			}
		}
		else if (typeMission == 2)
		{
			bool_mission_info_show = true;
			// Duel texts; act 3 keeps whatever text was set before.
			switch (mission2_act)
			{
			case 1:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			case 2:
				mission_info_string = mm.lg._Mission_TargetFoundTimeLeft + ": " + Mathf.Round(timerdown) + " " + mm.lg._Mission_Seconds;
				break;
			case 3:
				break;
			case 4:
				mission_info_string = mm.lg._Mission_TargetDisconnect;
				break;
			case 5:
				mission_info_string = mm.lg._Mission_TargetCancel;
				break;
			case 6:
				mission_info_string = mm.lg._Mission_MissionNotStart;
				break;
			case 7:
				mission_info_string = mm.lg._Mission_str_congratulations + "! " + mm.lg._Mission_str_missioncompleted + "!";
				break;
			case 8:
				mission_info_string = mm.lg._Mission_PlayersNotFound;
				break;
			case 9:
				mission_info_string = mm.lg._Mission_str_destroyingyourtarget;
				break;
			default:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			}
		}
		else if (typeMission == 3)
		{
			bool_mission_info_show = true;
			// Type 3 has no act 8 text, so act 8 falls through to the search text.
			switch (mission2_act)
			{
			case 1:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			case 2:
				mission_info_string = mm.lg._Mission_TargetFoundTimeLeft + ": " + Mathf.Round(timerdown) + " " + mm.lg._Mission_Seconds;
				break;
			case 3:
				break;
			case 4:
				mission_info_string = mm.lg._Mission_TargetDisconnect;
				break;
			case 5:
				mission_info_string = mm.lg._Mission_TargetCancel;
				break;
			case 6:
				mission_info_string = mm.lg._Mission_MissionNotStart;
				break;
			case 7:
				mission_info_string = mm.lg._Mission_str_congratulations + "! " + mm.lg._Mission_str_missioncompleted + "!";
				break;
			case 9:
				mission_info_string = mm.lg._Mission_str_destroyingyourtarget;
				break;
			default:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			}
		}
		else if (typeMission == 4)
		{
			bool_mission_info_show = true;
			switch (mission4_act)
			{
			case 1:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			case 2:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			case 3:
				if (mission4_completed_max == 1)
				{
					mission_info_string = mm.lg._Mission_TargetFoundTimeLeft + ": " + Mathf.Round(timerdown) + " " + mm.lg._Mission_Seconds;
				}
				else
				{
					mission_info_string = mission4_completed + 1 + " " + mm.lg._Mission_str_target + " (" + mm.lg._Mission_str_of + " " + mission4_completed_max + ") " + mm.lg._Mission_str_foundtimeleft + ": " + Mathf.Round(timerdown) + " " + mm.lg._Mission_Seconds;
				}
				break;
			// Held for five seconds, after which the timer is cleared and type 4 ends at 0. Act 4
			// has no case here and shows the search text.
			case 5:
				if (bool_switch_actX)
				{
					bool_switch_actX = false;
					mission_info_string = mm.lg._Mission_str_congratulations + "! " + mm.lg._Mission_str_missioncompleted + "!";
					StartCoroutine(SetTimeOut_switch_actX(5f, 5, 0, 0, true, 4, 4));
					DeselectMission_M4(2);
				}
				break;
			default:
				mission_info_string = mm.lg._Mission_SearchTarget;
				break;
			}
		}
		else if (typeMission == 5)
		{
			bool_mission_info_show = true;
			switch (mission5_act)
			{
			case 1:
				mission_info_string = mm.lg._Miss_SelectionMissions;
				break;
			case 3:
				mission_info_string = mm.lg._Miss_M5_str_InTheDangerousRapprochementYouGet + " $" + mission5_curscore + " " + mm.lg._Miss_M5_str_from + " $" + mission5_maxscore + ". " + mm.lg._Miss_M5_str_timeleft + ": " + Mathf.Round(timerdown) + " " + mm.lg._Mission_Seconds;
				break;
			case 5:
				if (bool_switch_actX)
				{
					bool_switch_actX = false;
					mission_info_string = mm.lg._Mission_str_congratulations + "! " + mm.lg._Mission_str_missioncompleted + "!";
					StartCoroutine(SetTimeOut_switch_actX(5f, 5, 0, 0, true, 5, 5));
					DeselectMission_M5(2);
				}
				break;
			default:
				mission_info_string = mm.lg._Miss_SelectionMissions;
				break;
			}
		}
		else
		{
			mission_info_string = string.Empty;
			bool_mission_info_show = false;
		}
	}

	/// <summary>
	/// Draws only while bool_mission_info_show is set; SelectInfoString sets it every FixedUpdate.
	/// </summary>
	private void OnGUI()
	{
		if (bool_mission_info_show)
		{
			GUI.Label(Rect_Mission_TopString, mission_info_string, mgs.ao_str_ingame_missiontopstring);
		}
	}

	/// <summary>
	/// Holds act _inact of the mission chosen by _actMission (1, 4 or 5) for _timeout seconds, with
	/// the HUD suspended. The steps before the yield run as soon as StartCoroutine is called.
	/// Afterwards the type becomes _typemission only if it is still _old_typeMission and one of 1,
	/// 4 or 5. The act becomes _act only if nothing changed it during the wait, so a mission
	/// switched in the meantime is left alone.
	/// </summary>
	public IEnumerator SetTimeOut_switch_actX(float _timeout, int _inact, int _act, int _typemission, bool _clearTimer, int _old_typeMission, int _actMission)
	{
		bool_mission_act_exception = true;
		if (_actMission == 1)
		{
			mission1_act = _inact;
		}
		else if (_actMission == 4)
		{
			mission4_act = _inact;
		}
		else if (_actMission == 5)
		{
			mission5_act = _inact;
		}
		yield return new WaitForSeconds(_timeout);
		if ((typeMission == 1 || typeMission == 4 || typeMission == 5) && typeMission == _old_typeMission)
		{
			if (_clearTimer)
			{
				timerdown = 0f;
			}
			typeMission = _typemission;
		}
		if (_actMission == 1)
		{
			if (mission1_act == _inact)
			{
				mission1_act = _act;
			}
		}
		else if (_actMission == 4)
		{
			if (mission4_act == _inact)
			{
				mission4_act = _act;
			}
		}
		else if (_actMission == 5 && mission5_act == _inact)
		{
			mission5_act = _act;
		}
		bool_mission_act_exception = false;
		bool_switch_actX = true;
	}

	/// <summary>
	/// Same hold-and-restore as SetTimeOut_switch_actX, for type 1 only, gated by bool_switch_act1.
	/// </summary>
	public IEnumerator SetTimeOut_switch_act1(float _timeout, int _inact, int _act, int _typemission, bool _clearTimer, int _old_typeMission)
	{
		bool_mission_act_exception = true;
		mission1_act = _inact;
		yield return new WaitForSeconds(_timeout);
		if (typeMission == 1 && typeMission == _old_typeMission)
		{
			if (_clearTimer)
			{
				timerdown = 0f;
			}
			typeMission = _typemission;
		}
		if (mission1_act == _inact)
		{
			mission1_act = _act;
		}
		bool_mission_act_exception = false;
		bool_switch_act1 = true;
	}

	/// <summary>
	/// With _clearDuel set, the duel target and search timer are cleared silently before the wait.
	/// After the wait the timer is zeroed if the type is unchanged. If the held disconnect act (4)
	/// is still in place on type 2, a new search starts immediately, because the clear reset the
	/// search timer.
	/// </summary>
	public IEnumerator SetTimeOut_switch_act2(float _timeout, int _inact, int _act, int _typemission, bool _clearDuel, int _old_typeMission)
	{
		bool_mission_act_exception = true;
		if (_clearDuel)
		{
			DeselectMissionDuelClear(-1);
		}
		mission2_act = _inact;
		yield return new WaitForSeconds(_timeout);
		if ((typeMission == 2 || typeMission == 3) && typeMission == _old_typeMission)
		{
			timerdown = 0f;
			typeMission = _typemission;
		}
		if (mission2_act == _inact)
		{
			mission2_act = _act;
			if (_inact == 4 && typeMission == 2)
			{
				SetTimerSearchMissionDuel();
			}
		}
		bool_mission_act_exception = false;
		bool_switch_act2 = true;
	}

	/// <summary>
	/// Sets mission_advinfo_string for _timeout seconds and then empties it.
	/// </summary>
	public IEnumerator Mission_AdvInfo_timershow(float _timeout, string _text)
	{
		mission_advinfo_string = _text;
		yield return new WaitForSeconds(_timeout);
		mission_advinfo_string = string.Empty;
	}

	/// <summary>
	/// Needs mission2_target_transform to be set. The budget is the rounded distance / 6 (float
	/// division) × 0.5 + 160, so 600 units gives 100 and 210 seconds. It switches to type 3, which
	/// RunTimerDuel ends at type 0.
	/// </summary>
	public void StartMissionDuelSecondPlayer()
	{
		typeMission = 3;
		mission2_act = 2;
		distance = Mathf.RoundToInt(Vector3.Distance(mission2_target_transform.position, Soldier.transform.position) / 6f);
		timerdown = (float)distance * 0.5f + 160f;
		mm.MissionTextMain_go(3f, 2, mm.lg._MissionBegan, 0);
	}

	/// <summary>
	/// Leaves typeMission unchanged and computes the same budget as StartMissionDuelSecondPlayer.
	/// </summary>
	public void StartMissionDuelFirstPlayer()
	{
		timerdown = 180f;
		mission2_act = 2;
		distance = Mathf.RoundToInt(Vector3.Distance(mission2_target_transform.position, Soldier.transform.position) / 6f);
		timerdown = (float)distance * 0.5f + 160f;
		mm.MissionTextMain_go(3f, 2, mm.lg._MissionBegan, 0);
	}

	/// <summary>
	/// After the delay it requests the next target for type 1 or 4, or zeroes the score for type 5.
	/// If the type changed meanwhile, nothing is requested; b is reopened either way.
	/// </summary>
	public IEnumerator SetTimeOut(float _timeout)
	{
		yield return new WaitForSeconds(_timeout);
		if (typeMission == 1)
		{
			SendSetMissionTarget_Killer_online();
			timeout = _timeout;
		}
		else if (typeMission == 4)
		{
			SendSetMissionTarget_M4();
			timeout = _timeout;
		}
		else if (typeMission == 5)
		{
			mission5_curscore = 0;
			timeout = _timeout;
		}
		b = true;
	}

	/// <summary>
	/// Runs every FixedUpdate while a duel has no target. The first call after a reset (timer
	/// exactly 15) starts a search and moves the timer off 15. Later calls count down, and at 0
	/// DeselectMissionDuelClear restores the default, so with the default 15 a new search starts
	/// about every 15 seconds.
	/// </summary>
	public void SetTimerSearchMissionDuel()
	{
		if (timerSearchMission == 15f)
		{
			mission2_act = 1;
			mission2_randomKey = Random.Range(1, 100000);
			pmc.SearchMissionTargetDuel();
			timerSearchMission -= Time.deltaTime;
		}
		else
		{
			timerSearchMission -= Time.deltaTime;
			if (timerSearchMission <= 0f)
			{
				DeselectMissionDuelClear(-1);
			}
		}
	}

	/// <summary>
	/// Shared countdown for types 1, 4 and 5, called once per FixedUpdate. On expiry it deselects
	/// with message 3 (time-out plus aborted) and hides the HUD.
	/// </summary>
	private void RunTimer()
	{
		timerdown -= Time.deltaTime;
		if (timerdown <= 0f)
		{
			timerdown = 0f;
			if (typeMission == 1)
			{
				DeselectMissionKiller(3);
			}
			else if (typeMission == 4)
			{
				DeselectMission_M4(3);
			}
			else if (typeMission == 5)
			{
				DeselectMission_M5(3);
			}
			if (guiTMtargetForPlayer.gameObject.active)
			{
				guiTMtargetForPlayer.gameObject.active = false;
			}
			if (leftArrow.active)
			{
				leftArrow.active = false;
			}
			if (rightArrow.active)
			{
				rightArrow.active = false;
			}
			if (guitext_distance.gameObject.active)
			{
				guitext_distance.gameObject.active = false;
			}
		}
	}

	/// <summary>
	/// Starts SetTimeOut_switch_act1 only if none is pending, passing the current type as the one
	/// to check after the wait. The clear-timer flag passed on is always true.
	/// </summary>
	public void SetTimeOut_switch_act1_ext(float _timeout, int _inact, int _act, int _typemission, bool _clearTimer)
	{
		if (bool_switch_act1)
		{
			bool_switch_act1 = false;
			StartCoroutine(SetTimeOut_switch_act1(_timeout, _inact, _act, _typemission, true, typeMission));
		}
	}

	/// <summary>
	/// Starts SetTimeOut_switch_act2 only if none is pending, passing the current type for the
	/// later check. The clear-duel flag passed on is always true.
	/// </summary>
	public void SetTimeOut_switch_act2_ext(float _timeout, int _inact, int _act, int _typemission, bool _clearDuel)
	{
		if (bool_switch_act2)
		{
			bool_switch_act2 = false;
			StartCoroutine(SetTimeOut_switch_act2(_timeout, _inact, _act, _typemission, true, typeMission));
		}
	}

	/// <summary>
	/// On expiry, type 3 ends at 0, while type 2 stays 2 with act 0 so the next step searches
	/// again. Both cases clear with message 3 and tell the soldier to drop its target.
	/// </summary>
	private void RunTimerDuel()
	{
		timerdown -= Time.deltaTime;
		if (timerdown <= 0f)
		{
			timerdown = 0f;
			if (typeMission == 3)
			{
				typeMission = 0;
			}
			mission2_act = 0;
			DeselectMissionDuelClear(3);
			Soldier.SendMessage("DeSelectMissionTarget", true, SendMessageOptions.DontRequireReceiver);
		}
		else if (mission2_target_transform == null)
		{
			if (typeMission == 3)
			{
				SetTimeOut_switch_act2_ext(5f, 4, 0, 0, true);
			}
			else
			{
				SetTimeOut_switch_act2_ext(5f, 4, 0, typeMission, true);
			}
			Soldier.SendMessage("DeSelectMissionTarget", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Ends any mission without conditions: zeroes the timer, tells the soldier to drop its target
	/// and sets type 0. The act counters are left as they are.
	/// </summary>
	public void DeselectMission()
	{
		timerdown = 0f;
		Soldier.SendMessage("DeSelectMissionTarget", true, SendMessageOptions.DontRequireReceiver);
		typeMission = 0;
	}

	public void DeselectMissionKiller(int _message)
	{
		timerdown = 0f;
		// Online only, and only with a target still assigned: the target is removed from
		// mm.aictrl.hashGO by name, and a SetDeadAi message with that name and localdestroy set is
		// sent to the soldier.
		if (mission1_target_transform != null && mm.online)
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("ainame", mission1_target_transform.name);
			hashtable.Add("shlvalue", 0);
			hashtable.Add("atackername", string.Empty);
			hashtable.Add("localdestroy", true);
			mm.aictrl.hashGO.Remove(mission1_target_transform.name);
			Soldier.SendMessage("SetDeadAi", hashtable, SendMessageOptions.DontRequireReceiver);
		}
		if (pmc.sot != null)
		{
			pmc.sot.ais.local_destroy = true;
		}
		Soldier.SendMessage("DeSelectMissionTarget", true, SendMessageOptions.DontRequireReceiver);
		// While a held banner runs, type and act are kept so the banner stays. The counters are
		// still zeroed, so the next mission rolls a new count.
		if (!bool_mission_act_exception)
		{
			typeMission = 0;
			mission1_act = 0;
		}
		mission1_target_go = null;
		mission1_target_transform = null;
		mission1_completed = 0;
		mission1_completed_max = 0;
		Fnc_Set_MissionTextName(_message);
	}

	/// <summary>
	/// Message codes: 0 aborted, 2 completed, 3 time-out, 5 failed. Code 4, and any other code
	/// including -1, posts nothing.
	/// </summary>
	public void Fnc_Set_MissionTextName(int _message)
	{
		switch (_message)
		{
		case 0:
			mm.MissionTextMain_go(5f, 1, mm.lg._MissionAborted, 0);
			break;
		case 2:
			mm.MissionTextMain_go(5f, 2, mm.lg._Mission_str_missioncompleted, 1);
			break;
		case 3:
			mm.MissionTextMain_go(5f, 3, mm.lg._Mission_TimeOut + ". " + mm.lg._MissionAborted, 1);
			break;
		case 4:
			break;
		case 5:
			mm.MissionTextMain_go(5f, 5, mm.lg._Mission_str_missionfailed, 1);
			break;
		}
	}

	/// <summary>
	/// The target object receives FncDestroy before the references are dropped.
	/// </summary>
	public void DeselectMission_M4(int _message)
	{
		timerdown = 0f;
		if (mission4_target_transform != null)
		{
			mission4_target_transform.SendMessage("FncDestroy", true, SendMessageOptions.DontRequireReceiver);
		}
		Soldier.SendMessage("DeSelectMissionTarget", true, SendMessageOptions.DontRequireReceiver);
		if (!bool_mission_act_exception)
		{
			typeMission = 0;
			mission4_act = 0;
		}
		mission4_target_go = null;
		mission4_completed = 0;
		mission4_completed_max = 0;
		mission4_target_transform = null;
		Fnc_Set_MissionTextName(_message);
	}

	public void DeselectMission_M5(int _message)
	{
		timerdown = 0f;
		if (!bool_mission_act_exception)
		{
			typeMission = 0;
			mission5_act = 0;
		}
		mission5_curscore = 0;
		mission5_maxscore = 0;
		Fnc_Set_MissionTextName(_message);
	}

	private void SendSetMissionTarget_Killer_online()
	{
		pmc.SetMissionTarget_online();
	}

	private void SendSetMissionTarget_M4()
	{
		pmc.SetMission_M4_Target();
	}

	private void SendSetMissionTarget()
	{
		Soldier.SendMessage("SetMissionTarget", true, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Drops all duel target references and resets the search timer. A value of -1 suppresses the
	/// message; the search restart and the held disconnect state use it.
	/// </summary>
	public void DeselectMissionDuelClear(int _message)
	{
		mission2_target_name = null;
		mission2_target_nick = null;
		mission2_target_transform = null;
		mission2_target_go = null;
		pmc.infoTimerLeft = 0f;
		timerSearchMission = timerSearchMissionDefault;
		if (_message != -1)
		{
			Fnc_Set_MissionTextName(_message);
		}
	}

	public void DeselectMissionDuelClear_net(string _fromPlayer, string _toPlayer, int _mode)
	{
		pmc.DeselectMissionDuelClear_net_start(_fromPlayer, _toPlayer, _mode);
	}

	public void MissionDuelTargetDeselect_net(string _fromPlayer, string _toPlayer, int _mode)
	{
		pmc.MissionTargetDuelStartDeselect(_fromPlayer, _toPlayer, _mode);
	}

	/// <summary>
	/// Ends whichever mission is active and always finishes with DeselectMission, so the type
	/// becomes 0 for any reason. For duels, reason 1 notifies the opponent with mode 2 and reason 2
	/// with mode 6. Any other reason skips the duel cleanup and runs only DeselectMission.
	/// </summary>
	public void AbortMissions(int _reason)
	{
		if (typeMission == 1)
		{
			DeselectMissionKiller(0);
		}
		else if (typeMission == 2 || typeMission == 3)
		{
			if (_reason == 1)
			{
				DeselectMissionDuelClear_net(mm.up.userHashPrivate, mission2_target_name, 2);
				DeselectMissionDuelClear(0);
				mission2_act = 0;
			}
			else if (_reason == 2)
			{
				DeselectMissionDuelClear_net(mm.up.userHashPrivate, mission2_target_name, 6);
				DeselectMissionDuelClear(0);
				mission2_act = 0;
			}
		}
		else if (typeMission == 4)
		{
			DeselectMission_M4(0);
		}
		else if (typeMission == 5)
		{
			DeselectMission_M5(0);
		}
		DeselectMission();
	}

	/// <summary>
	/// Always aborts the current mission with reason 1 first.
	/// </summary>
	public void Fnc_Switch_typeMission(int _missionType)
	{
		AbortMissions(1);
		if (_missionType == 1)
		{
			typeMission = _missionType;
		}
		else if (_missionType == 2)
		{
			// AbortMissions zeroes mission2_act when it leaves a duel type. Act 1 here therefore
			// means it was set while the type was not 2 or 3, and the player joins the duel as the
			// second party in type 3. Otherwise type 2 starts and the next FixedUpdate begins
			// searching. Type 3 and any other value leave type 0.
			if (mission2_act == 1)
			{
				StartMissionDuelSecondPlayer();
				pmc.StartMissionTargetDuel();
			}
			else
			{
				DeselectMission();
				typeMission = 2;
			}
		}
		else if (_missionType == 4)
		{
			typeMission = _missionType;
		}
		else if (_missionType == 5)
		{
			mission5_act = 1;
			typeMission = _missionType;
		}
	}

	/// <summary>
	/// Returns the type while its act is a running state, and 0 otherwise. For example, type 1 at
	/// act 5, 6 or 7, a duel at act 3, 7 or 9, type 4 at act 4 or 5, and type 5 at act 4 or 5 all
	/// report 0.
	/// </summary>
	public int CurrentMissionActive()
	{
		int result = 0;
		if (typeMission == 1 && (mission1_act == 0 || mission1_act == 1 || mission1_act == 2 || mission1_act == 3 || mission1_act == 4))
		{
			result = 1;
		}
		else if (typeMission == 2 && (mission2_act == 0 || mission2_act == 1 || mission2_act == 2 || (mission2_act == 4 || mission2_act == 5) || mission2_act == 6 || mission2_act == 8))
		{
			result = 2;
		}
		else if (typeMission == 3 && (mission2_act == 0 || mission2_act == 1 || mission2_act == 2 || (mission2_act == 4 || mission2_act == 5) || mission2_act == 6 || mission2_act == 8))
		{
			result = 3;
		}
		else if (typeMission == 4 && (mission4_act == 0 || mission4_act == 1 || mission4_act == 2 || mission4_act == 3))
		{
			result = 4;
		}
		else if (typeMission == 5 && (mission5_act == 0 || mission5_act == 1 || mission5_act == 3))
		{
			result = 5;
		}
		return result;
	}
}
