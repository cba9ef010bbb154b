/*
 * Spawns bot copies of a prefab at random points inside the room bounds held by MainManager, and
 * keeps their number under countAIMax. Start picks the prefab and the cap from the online and
 * aiCPU flags. FixedUpdate then polls on a timer: it recounts the live bots by tag and, while
 * under the cap, creates one more. Each new bot is set up only through SendMessage calls.
 */
using UnityEngine;
using System.Collections;

public class AIControlLocal : MonoBehaviour 
{
	public Transform tAIModel;
	public Transform tAImsModel;
	private Transform tAI;
	
	public GameObject Soldier;
	public Hashtable hashGO = new Hashtable();
	public int countAIMax = 8;
	/// <summary>
	/// nrAI only grows and numbers the spawned names; countAI is overwritten from a scene search
	/// before each cap check.
	/// </summary>
	private int nrAI,countAI;
	
	public MainManager mm;
	
	public usePhoton up;
	
	private float nextSpawnTime;
	
	void Start()
	{
		if(mm.online)
		{
			if(mm.aiCPU)
			{
				tAIModel = up.AiModelForCPU;
			}
			else
			{
				mm.aiCPU = false;
				countAIMax = 0;
			}
		}
		else
		{
			mm.aiCPU = true;
			countAIMax = mm.value_bot_room_count_max;	
		}
		
		// The first spawn check waits until Time.time passes 10 seconds.
		nextSpawnTime = 10;
	}
	
	/// <summary>
	/// Puts the component into offline mode: it forces local bot control and takes the cap from
	/// mm.value_bot_room_count_max.
	/// </summary>
	public void ActivateOffline(bool _bool)
	{
		mm.online = false;
		if(mm.online)
		{
			if(mm.aiCPU)
			{
			}
			else
			{
				mm.aiCPU = false;
				countAIMax = 0;
			}
		}
		else
		{
			mm.aiCPU = true;
			countAIMax = mm.value_bot_room_count_max;	
		}
	}
	
	void FixedUpdate()
	{
		if(mm.online)
		{
			if(mm.aiCPU && Time.time > nextSpawnTime)
			{
				SearchEnemyPlayer();
				
				if(countAI < countAIMax)
				{
					// Online, the timer moves only when a bot is spawned, so at the cap the count
					// is rechecked every physics step. Integer Random.Range excludes the upper
					// bound, so the delay is 1 to 5 whole seconds.
					nextSpawnTime = Time.time + Random.Range( 1, 6);
					CreateAIModel();	
				}
			}
		}
		else
		{
			// upravlenie count ai v offline
			if(Time.time > nextSpawnTime)
			{
				SearchEnemyPlayer();
				// Offline, the timer is reset on every check, even when the cap is reached.
				nextSpawnTime = Time.time + Random.Range( 1, 6);
				if(countAI < countAIMax)
				{
					CreateAIModel();
				}
			}
		}
	}
	
	private void SearchEnemyPlayer()
	{
		if(GameObject.FindGameObjectWithTag("AIEnemyPlayerLoco"))
		{
			GameObject[] bots;
			bots = GameObject.FindGameObjectsWithTag("AIEnemyPlayerLoco");
			countAI =  bots.Length;
		}
		else
		{
			countAI = 0;	
		}
	}
	
	private void CreateAIModel()
	{
		// Each coordinate is drawn on its own between the room's min and max values for that axis.
		tAI = (Transform)Instantiate( tAIModel, new Vector3(Random.Range(mm.value_coord_room_x_min,mm.value_coord_room_x_max),Random.Range(mm.value_coord_room_y_min,mm.value_coord_room_y_max),Random.Range(mm.value_coord_room_z_min,mm.value_coord_room_z_max)),Quaternion.identity );
		tAI.gameObject.active = true;
		// For example, the third bot becomes "SoilderAI(Clone)_2". AISender later uses this name
		// as the hashGO key.
		tAI.gameObject.name = "SoilderAI(Clone)_"+nrAI.ToString();
		
		Hashtable hashAI = new Hashtable();
		hashAI.Add("actorName", tAI.gameObject.name.ToString());
		hashAI.Add("playerName", "Bot AI");
		hashAI.Add("needInit", true);
		hashAI.Add("typeMission", 0);
		hashAI.Add("bool_parentPlayer", true);
		hashAI.Add("t_parentPlayer", up.Soldier.transform);
		hashAI.Add("s_parentName", up.userHashPrivate);
		hashAI.Add("diff", 3);
		// With DontRequireReceiver, a message that no script handles is dropped silently.
		tAI.gameObject.SendMessage("SetHashAI",hashAI, SendMessageOptions.DontRequireReceiver);
		tAI.gameObject.SendMessage("SetLocalCPU",true, SendMessageOptions.DontRequireReceiver);
		tAI.gameObject.SendMessage("HideSoilder",true, SendMessageOptions.DontRequireReceiver);
		nrAI++;
	}
}
