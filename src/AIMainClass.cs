/*
 * Drives one bot toward its target, which is normally the object tagged Player. Movement runs in
 * FixedUpdate only while the linked AISender owns the bot (local_cpu). Every half second,
 * CheckMoveTime re-picks or drops the target, switches the AIMachineGun on or off, hides a bot
 * that is far away offline, and casts a ray to pick a heading. Speed changes in steps through a
 * coroutine, chosen by distance band. SafeDeactivate puts the bot back into its starting state and
 * hides the soldier model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AIMainClass : MonoBehaviour 
{
	public GameObject parent;
	public GameObject soilder;
	public GameObject gui;
	
	public Transform target;
	/// <summary>
	/// This is the parent object's transform, so rotation and movement apply to the whole parent.
	/// </summary>
	private Transform myTransform;
	public Transform temp_target;
	
	public float rotationSpeed = 1f;
	public float moveSpeed;
	
	public float targetenemyTimer;
	public float targetenemyDown = 2f;
	
	public float targetDistance;
	
	public Vector3 direction;
	public Vector3 direction_position;
	public List<Transform> targets;
	public bool updateTarget;
	
	public int fireDistance = 200;
	public int workDistance = 300;
	
	public float forward_distance;
	public float player_distance;
	
	public GameObject[] go;
	public GameObject player;
	
	public bool freeVector;
	
	private bool boolAcc = true;
	
	public string actorName;
	
	public MachineGunOFF ma;
	
	public bool localCPU;
	public bool fire;
	
	public Transform targetDead;
	private Player_DamageControl p_dc;
	
	public MainManager mm;
	private float distanceToPlayer;
	
	public AI_DamageControl ai_dc;
	
	public bool fire_machinegun_bool;
	
	public AIMachineGun aimg;
	
	public AISender ais;
	
	public int handle;
	public int handle_p = 1;
	
	private float nextCheckMoveTime;
	
	private bool boolHideACtor = true;
	
	void Awake()
	{
		// The player and the MainManager are looked up by tag only when they are not assigned in
		// the inspector.
		myTransform = parent.transform;
		if(player == null)
		{
			player = GameObject.FindWithTag("Player");
		}
		if(mm == null)
		{
			mm = GameObject.FindWithTag("MainManager").GetComponentInChildren<MainManager>();
		}
		
		
	}

	void Start () 
	{
		fire_machinegun_bool = false;
		target = null;
		updateTarget = true;
		moveSpeed = 0;
		fire = false;
		aimg.startFire(false);
		targetDead = null;
		gui.SetActiveRecursively(false);
		
		ai_dc.AtackerName = string.Empty;
		if(ai_dc.life == 0)
		{
			ai_dc.life = 100;	
		}
		ai_dc.remote = false;
		ai_dc.dead = false;
		ai_dc.bool_ShieldNullFromCollision = false;
		
		boolHideACtor = true;
		// The soldier model starts hidden unless the free-place marker reports a second_init.
		if(!ais.maifp.second_init)
		{
			soilder.SetActiveRecursively(false);	
		}
	}
	
	public void SafeStart()
	{
		handle = 4;
	}
	
	void FixedUpdate()
	{
		if(ais.local_cpu)
		{
			CheckMoveTime();
			if(target != null)
			{
				// Distance bands: beyond 240 the bot stops; from 100 to 240 it gains 0.4 per step
				// up to 20; from 60 to 100 it gains 0.1 up to 10; from 30 to 60 it loses 0.5 above
				// speed 10, else 0.1; at 30 or less it loses 5. For example, starting from 0 at
				// distance 150, it reaches about 20 after 50 physics steps.
				targetDistance = Vector3.Distance(target.position,myTransform.position);
				// The bot moves only after ChooseDirection has found an accepted heading.
				if(direction != Vector3.zero && freeVector)
				{
					if(targetDistance > 240)
					{
						moveSpeed=0;	
					}
					else if(targetDistance > 100 && targetDistance <= 240)
					{
						if(moveSpeed < 20)
						{
							StartCoroutine(SetTimeOutAcc(0.4f,0.05f));
						}
					}
					else if(targetDistance > 60 && targetDistance <= 100)
					{
						if(moveSpeed < 10)
						{
							StartCoroutine(SetTimeOutAcc(0.1f,0.05f));
						}
					}
					else if(targetDistance > 30)
					{
						if(moveSpeed > 10)
						{
							StartCoroutine(SetTimeOutAcc(-0.5f,0.05f));
						}
						else if(moveSpeed > 0)
						{
							StartCoroutine(SetTimeOutAcc(-0.1f,0.05f));
						}
					}
					else
					{
						if(moveSpeed > 0)
						{
							StartCoroutine(SetTimeOutAcc(-5f,0.05f));
						}
					}
					
					// The bot turns gradually toward the chosen direction but moves along its
					// current forward vector, so it travels in arcs.
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed*Time.deltaTime);
					myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
				}
			}
		}
	}
	
	private void CheckMoveTime()
	{
		// The check runs every 0.5 seconds; ChooseDirection can push the next one out to 1 second.
		if(Time.time > nextCheckMoveTime)
		{
			nextCheckMoveTime=Time.time+0.5f;
			
			distanceToPlayer = Vector3.Distance(player.transform.position,myTransform.position);
			
			// With no target, the bot takes the player. While the player is alive, firing starts
			// once inside fireDistance. After the player dies, firing stops and the target is
			// cleared.
			if(target == null)
			{
				SetTargetPlayer();
			}
			else
			if(!mm.pdm.dead)
			{
				if(targetDistance < fireDistance && !fire) 
				{
					aimg.startFire(true);
					fire = true;
				}
				
			}
			else
			{
				aimg.startFire(false);
				fire = false;
				target = null;
				temp_target = null;
	            updateTarget = true;
				gui.SetActiveRecursively(false);
			}
			
			// Offline, a bot more than 400 units away is hidden after 0.5 seconds. boolHideACtor
			// stops the coroutine from being queued again until SafeDeactivate resets it.
			if(distanceToPlayer > 400)
			{
				if(!mm.online)
				{
					if(boolHideACtor)
					{
						boolHideACtor = false;
						StartCoroutine(TimeOutHideActorAI(0.5f));
					}
				}
			}
			else
			if(distanceToPlayer > 300)
			{
				// From 300 to 400 units, a firing bot gives up its target; the next check assigns
				// the player again.
				if(fire)
				{
					aimg.startFire(false);
					fire = false;
					target = null;
					temp_target = null;
	            	updateTarget = true;
					gui.SetActiveRecursively(false);
				}
			}
			
			SearchFreeDirection();
		
			// The aim point and target reach the machine gun only after the heading search, so the
			// gun uses this tick's result.
			aimg.direction_position = direction_position;
			if(target != null)
			{
				aimg.target = target.gameObject;
			}
			else
			{
				aimg.target = null;	
			}
		}
	}
	
	private IEnumerator TimeOutHideActorAI(float waittime)
	{
		yield return new WaitForSeconds(waittime);
		SafeDeactivate();
	}
	
	/// <summary>
	/// Applies the same resets as Start, but always hides the soldier model.
	/// </summary>
	public void SafeDeactivate()
	{
		target = null;
		temp_target = null;
	    updateTarget = true;
		moveSpeed = 0;
		fire = false;
		aimg.startFire(false);
		targetDead = null;
		gui.SetActiveRecursively(false);
		
		ai_dc.AtackerName = string.Empty;
		if(ai_dc.life == 0)
		{
			ai_dc.life = 100;	
		}
		ai_dc.remote = false;
		ai_dc.bool_ShieldNullFromCollision = false;
		ai_dc.dead = false;
		
		boolHideACtor = true;
		
		soilder.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Offline only: a Player collider entering the trigger becomes the target, and its child named
	/// "Dead" is stored.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if(mm.online)
		{
			return;
		}
		if(other.tag == "Player")
		{
			temp_target = other.transform;
			target = temp_target;
			targetDead = temp_target.transform.FindChild("Dead");
			updateTarget = false;
		}
	}
	
	void SetTargetPlayer()
	{
		temp_target = player.transform;
		target = temp_target;
	}
	
	/// <summary>
	/// The speed change is applied at once and clamped at zero, so one call changes speed before
	/// any wait. boolAcc only marks the wait time.
	/// </summary>
	IEnumerator SetTimeOutAcc(float speedChange, float waitTime)
	{
		boolAcc = false;
		moveSpeed += speedChange;
		if(moveSpeed < 0) moveSpeed = 0;
		yield return new WaitForSeconds(waitTime);
		boolAcc = true;
	}
	
	/// <summary>
	/// freeVector is cleared first, so the bot stands still unless this search accepts a heading.
	/// </summary>
	void SearchFreeDirection()
	{
		freeVector = false;
			if(!freeVector)
			{
				ChooseDirection(1, 200, 0f);
			}
	}
	
	/// <summary>
	/// Casts _rays rays toward the target, each with its own random offset of up to ±_change_direct
	/// per axis. A ray that hits nothing within _range, or hits an object tagged "drone", sets the
	/// heading and ends the search; a drone hit also delays the next check to 1 second. A ray that
	/// hits anything else moves on to the next ray. If every ray is blocked, freeVector stays
	/// false.
	/// </summary>
	public void ChooseDirection(int _rays, int _range,float _change_direct)
	{
		for(int i = 0; i < _rays ; i++ )
		{
			if(target == null)
			{
				return;
			}
			
			float rndX = Random.Range(-1.0f * _change_direct, _change_direct); 
			float rndY = Random.Range(-1.0f * _change_direct, _change_direct);
			float rndZ = Random.Range(-1.0f * _change_direct, _change_direct);
						
			Vector3 pos = new Vector3(target.position.x+rndX,target.position.y+rndY,target.position.z+rndZ);
			Vector3 rayDirection = pos - myTransform.position;

	        Debug.DrawLine(pos, myTransform.position, Color.red);
			RaycastHit hit = new RaycastHit();
	
	        if(Physics.Raycast(myTransform.position,rayDirection, out hit, _range))
	        {
	            if( hit.collider.gameObject ) 
				{ 
					if(hit.collider.gameObject.tag == "drone")
					{
						if( _change_direct == 0 )
						{
							rndX = Random.Range(-1.0f * _change_direct, _change_direct); 
							rndY = Random.Range(-1.0f * _change_direct, _change_direct);
							rndZ = Random.Range(-1.0f * _change_direct, _change_direct);
							
							pos = new Vector3(target.position.x+rndX,target.position.y+rndY,target.position.z+rndZ);
							rayDirection = pos - myTransform.position;
						}
						
						freeVector = true;
						direction_position = pos;
						direction = rayDirection;
						nextCheckMoveTime = Time.time+1;
						return;
					}
				}
				else
				{
					// there is no gameObject
					freeVector = true;
					direction_position = pos;
					direction = rayDirection;
					return;
				}
	        }
			else
			{
				freeVector = true;
				direction_position = pos;
				direction = rayDirection;
				return;
			}
		}
	}
	
	public void AIRemoteFireMachineGun(bool n_fire)
	{
		aimg.startFire(n_fire);
	}
}
