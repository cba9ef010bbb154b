/*
 * Drives a homing rocket. On start it takes the player's facing, detaches itself and its companion
 * loco object from their parents, sends the player a random 32-character rocket name, and looks
 * for a target. Each physics step moves it forward and steers it toward the selected target, or
 * searches again while it has none. Update runs a fuse: the rocket gets a hit collider late in its
 * flight and explodes when the fuse ends. Explosions also happen on contact, and drones hit by the
 * rocket get a damage message first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RocketControl: MonoBehaviour {
public GameObject loco, explosion,explosion_offSFX, soldier;
public float explosionTime;
public string nameRocket;
public RocketControlLoco rcl;
public Hashtable ht_hit;
private string resultHash;
public AudioClip shootSound;
    private bool canattack;
    Vector3 direction;
    Transform myTransform;
    public GameObject[] go;
    private float distance, direction_angle;
    public Transform selectedTarget;
    public List<Transform> targets;
    public PlayerRemote pr;
    void Awake(){

        }

    void Start() {
		audio.volume = rcl.mm.gp.sett_sfx_rocketstart_inscene_1_volume;
		PlayShootSound ();
		nameRocket = GenerateHash ();
        myTransform = transform;
        soldier = GameObject.FindGameObjectWithTag("Player");
        explosionTime = 2.0f;
        myTransform.rotation = soldier.transform.rotation;
        // Unparenting lets the rocket and loco move on their own after launch, not with the
        // shooter.
        loco.transform.parent = null;
        myTransform.parent = null;
        Hashtable roketInfo = new Hashtable();
        roketInfo.Add("roketHashName",nameRocket);
        roketInfo.Add("roketExplosion",false);
        // DontRequireReceiver means the send raises no error if the player has no SetRoket
        // handler.
        soldier.SendMessage("SetRoket",roketInfo, SendMessageOptions.DontRequireReceiver);
        TargetEnemy();
        }

		public void PlayShootSound() {
			if (rcl.mm.bool_sfx) {
				audio.PlayOneShot (shootSound);
			}
		}

    /// <summary>
    /// Packs the vector as x, y, z; GetRotation below packs x, y, z, w in that order.
    /// </summary>
    public static float[] GetPosition(Vector3 position) {
        float[] pos = new float[3];
        pos[0] = position.x;
        pos[1] = position.y;
        pos[2] = position.z;
        return pos;
    }

    public static float[] GetRotation(Quaternion rotation) {
        float[] rot = new float[4];
        rot[0] = rotation.x;
        rot[1] = rotation.y;
        rot[2] = rotation.z;
        rot[3] = rotation.w;
        return rot;
    }

    void Update() {
        // Start sets the fuse to 2 seconds, so a rocket that hits nothing explodes about 2 seconds
        // after launch.
        explosionTime -= Time.deltaTime;
        if (explosionTime <= 0) {
            Explode();
        }
        // The existence check adds the collider once, 1.25 seconds into flight. Direction 2 lays
        // the capsule along the local Z axis, the flight axis.
        if (explosionTime < .75f && !gameObject.GetComponent<CapsuleCollider>()) {
            gameObject.AddComponent<CapsuleCollider>();
            gameObject.GetComponent<CapsuleCollider>().center = Vector3.zero;
            gameObject.GetComponent<CapsuleCollider>().radius = .15f;
            gameObject.GetComponent<CapsuleCollider>().height = .59f;
            gameObject.GetComponent<CapsuleCollider>().direction = 2;
        }
    }

    void FixedUpdate() {
        // The speed is 80 units per second. With a 0.02 s fixed step, that is 1.6 units per step,
        // and about 160 units over the 2-second fuse.
        Vector3 movement = myTransform.forward * 80f * 1f * Time.deltaTime;
        rigidbody.MovePosition(myTransform.position + movement);
		if(canattack){
			if(selectedTarget != null){
				direction = selectedTarget.position - myTransform.position;
				myTransform.rotation = Quaternion.LookRotation(direction);
		
			}else{
					// A destroyed target clears canattack, so the next step runs TargetEnemy
					// again.
					canattack = false;
				}
		
			}else{
           		 TargetEnemy();
		        }


        }

    void OnTriggerEnter(Collider collision) {
        if (collision.gameObject.tag == "Plane" || collision.gameObject.tag == "Other" || collision.gameObject.name == "terrain") {
            Explode();
        }
    }

    void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag=="drone") {
        	ht_hit = new Hashtable();
        	// Key 0 holds the shooter's private user hash and key 1 holds the rocket damage.
        	// HitSoldier on the drone reads both.
        	ht_hit.Add(0,rcl.mm.pmc.userHashPrivate);
        	ht_hit.Add(1,rcl.mm.att_rocket_damage);
            collision.gameObject.SendMessage("HitSoldier",ht_hit,SendMessageOptions.DontRequireReceiver);
            Explode();
           	
			}
		  else if (collision.gameObject.tag=="Building" || collision.gameObject.tag == "Plane" || collision.gameObject.tag == "Other" || collision.gameObject.name=="terrain") {
            Explode();
        }

    }

    void Explode() {
    	GameObject newExplosion;
		if (rcl.mm.bool_sfx) {
			 newExplosion = (GameObject)Instantiate(explosion, myTransform.position, Quaternion.identity);
		} else {
			newExplosion = (GameObject)Instantiate(explosion_offSFX, myTransform.position, Quaternion.identity);
		}
        // The effect object is removed 4 seconds after it spawns.
        Destroy(newExplosion, 4f);
        Destroy(loco.gameObject);
        Destroy(myTransform.gameObject);
    }

    void TargetEnemy() {
        SortTargetByDistance();
        // TargetEnemy only runs while canattack is false. canattack is therefore true here only if
        // AddAllEnemies added a target in this call, so targets[0] exists.
        if (canattack) {
            selectedTarget = targets[0];
            // The player is told about the new target only when the target has a PlayerRemote
            // component.
            if (selectedTarget.GetComponent<PlayerRemote>()) {
                pr = selectedTarget.GetComponent<PlayerRemote>();
                Hashtable roketTargetInfo = new Hashtable();
                roketTargetInfo.Add("roketHashName",nameRocket);
                roketTargetInfo.Add("roketExplosion",false);
                soldier.SendMessage("SetRoketTarget",roketTargetInfo, SendMessageOptions.DontRequireReceiver);
            }
        }

    }
	void SortTargetByDistance() { 
		targets = new List<Transform>();
		AddAllEnemies(); 
			if(canattack){
			// Sorts descending by alignment with forward, so targets[0] is the in-cone enemy with
			// the largest dot product, the one nearest the rocket's axis.
			targets.Sort( 
				delegate(Transform t1, Transform t2) { 
					Vector3 dir1 = t1.position - myTransform.position; 
					float d1 = Vector3.Dot(dir1.normalized, myTransform.forward); 
					float d2 = Vector3.Dot((t2.position - myTransform.position).normalized, myTransform.forward); 
					return d2.CompareTo(d1); 
					} 
				); 
		} 
	} 
	


	public void AddAllEnemies() {
		// With no enemies at all, the target list stays empty and homing stays off.
		if(!GameObject.FindGameObjectWithTag("EnemyPlayer")){
			canattack = false;
			return;
		}
		go = GameObject.FindGameObjectsWithTag("EnemyPlayer"); 
		         
			foreach(GameObject enemy in go){ 
				   distance = Vector3.Distance(enemy.transform.position, myTransform.position);
				   direction_angle = Vector3.Dot((enemy.transform.position - transform.position).normalized,myTransform.forward);
				   // The enemy must be within about 32 degrees of forward and closer than 100
				   // units. For example, an enemy 50 ahead and 20 to the side gives 50/53.85 ≈
				   // 0.93, so it is kept.
				   if(direction_angle>0.85f && distance<100){ 
					canattack = true;
					AddTarget(enemy.transform);
					}
				} 
		
	} 

	public void AddTarget(Transform enemy) { 
		targets.Add(enemy); 
		}

    string GenerateHash() {
        string[] characters = new string[] {"a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t","u","v","w","x","y","z","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z","1","2","3","4","5","6","7","8","9"};
        // Random.Range with ints excludes the maximum, so indices 0 to 60 cover all 61 entries.
        // The loop adds one character at a time until there are 32.
        resultHash = characters[Random.Range (0,61)];
        while (resultHash.Length < 32) {
            resultHash = resultHash + characters[Random.Range (0,61)];
        }
        return resultHash;
        }

    }
