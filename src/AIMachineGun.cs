using UnityEngine;
using System.Collections;

public class AIMachineGun : MonoBehaviour {

	public int range = 150;
    public float fireRate = 0.1f;
    public float force = 10.0f;
    public float damageC;
    public float damage = 0.5f;
    public float reloadTime = 0.5f;
    public int bulletsLeft;
    public Vector3 direction = new Vector3(0, 0, 0);
    public GameObject target;
    public float shootVolume = 0.4f;
    public AudioClip shootSound;
	// Local Audio Source used to play sound
    private AudioSource shootSoundSource;
    public GameObject Soldier;
    public Hashtable h;
	public Hashtable ht_hit;
    public bool fire;
    public bool fireP;
    public bool Local;
    public GameObject shotingEmitter;
	public float lastShootTime;
    public float shootEmitDelay;
    public Vector3 direction_position;

	public bool ai;

	public Game_Parameters gp;

	public MainManager mm;
	public _AIMainClassOFF aim;
	public AIMainClass aimc;
	public AISender ais;

	private Transform myTransform; 
	public float gpDamage;
	public bool bool_sfx;
	private GameObject hit_go;

	/// <summary>
	/// When gp or mm are not set in the inspector, they are looked up by tag. mm must be found
	/// before the sound lines below use it.
	/// </summary>
	private void Awake() {
		if (gp == null) {
			gp = GameObject.FindWithTag("Parameters").GetComponentInChildren<Game_Parameters>();
		}
		if (mm == null) {
			mm = GameObject.FindWithTag("MainManager").GetComponentInChildren<MainManager>();
		}

		shootSound = mm.mgun_shot;
		shootVolume = mm.mgun_shot_volume;
		// Uses the AudioSource on this object; a minimum distance of 25 keeps the shots at full
		// volume up to 25 units away.
		audio.minDistance = 25f;
		audio.volume = shootVolume;
	}

    // Use this for initialization
    void Start () {

		myTransform = transform;

		target = null;
        shootEmitDelay = 0.1f;

        bulletsLeft = 3;
    }
    
	private void FixedUpdate() {
		// Copied every physics step so that PlayShootSound follows the global sound-effects
		// toggle.
		bool_sfx = mm.bool_sfx;
	}

	// Update is called once per frame
	void Update () {
		if (!fire) { // Check if not firing
			if (shotingEmitter != null) {
				// shootEmitDelay is reset to 0.1 with every shot, so the emitter switches off 0.1
				// s after firing stops. After that it is told to switch off again every frame.
				if (shootEmitDelay < 0) {
					shotingEmitter.SendMessage("ChangeState", false, SendMessageOptions.DontRequireReceiver);
					ais.fire_machinegun_bool = fire;
				} else {
					shootEmitDelay -= Time.deltaTime;
				}
			}
		} else { // If firing

			// Only the local CPU copy checks the target and stops firing when it is gone. Other
			// copies keep firing for as long as startFire has set fire.
			if(ais.local_cpu) {
				if (aimc.target != null) {
					if(ais.local_cpu) {
						ais.fire_machinegun_bool = fire;
					}
					FireOneShot(direction);
				} else {
					fire = false;
				}
			} else {
				FireOneShot(direction);
			}
		}
	}

	// Check if need to fire  
	public void startFire(bool n_fire) {
		fire = n_fire;
		fireP = n_fire;
	}

	public void PlayShootSound() {
		if(bool_sfx) {
				audio.PlayOneShot(shootSound);
		}
	}

	// Weapon Fire Code  
	public void FireOneShot(Vector3 direction) {
		// Strict comparison with fireRate 0.1 allows at most 10 shots per second.
		if (Time.time > lastShootTime) // If time since last fire is greater than fire rate  
		{ 
			lastShootTime = Time.time + fireRate; // Last fire time equals plus firerate  

			// Check emitter  
			if (shotingEmitter != null) { // If emitter is not nothing  
				shootEmitDelay = 0.1f; // Set delay to 0.1 seconds  
				shotingEmitter.SendMessage("ChangeState", true, SendMessageOptions.DontRequireReceiver); // Say emitter is in use  
			}

			// Play Shoot Sound
			PlayShootSound();

			// Get direction
			direction = myTransform.forward;

			// Cast a ray from gun in direction of target
			RaycastHit hit = new RaycastHit(); 

			// Check collisions with ray  
			if (Physics.Raycast(myTransform.position, direction, out hit, range)) { 
				hit_go = hit.collider.gameObject;				
				// Damage lands 0.2 s after the shot. The hit object may be destroyed by then,
				// which is why ShotDelay checks for null.
				StartCoroutine(ShotDelay(hit_go, 0.2f));
			}

			bulletsLeft--; 
			if (bulletsLeft <= 0) { // If there is zero bullets left
				// ReloadAI clears fire at once, so Update fires nothing more until the reload is
				// over.
				StartCoroutine("ReloadAI");
			}
		}
	}

	public IEnumerator ShotDelay(GameObject hitObject, float delay) {
		yield return new WaitForSeconds(delay);
		ht_hit = new Hashtable();
		ht_hit.Add(0, "Bot");
		// Key 0 names the shooter type and key 1 carries gpDamage; the damage field is not used
		// here.
		ht_hit.Add(1, gpDamage);
		// Only the owner's copy deals the damage; the others only show the shots.
		if (hitObject != null && ais.local_cpu) { hitObject.SendMessage("HitSoldier", ht_hit, SendMessageOptions.DontRequireReceiver); }
	}
	
	public IEnumerator ReloadAI() {
		// The float Range includes both ends, so the pause is 0.4–1.2 s.
		reloadTime = Random.Range(0.4f, 1.2f);
		fire = false;
		yield return new WaitForSeconds(reloadTime);
		// The integer Range excludes the maximum, so each burst has 3 to 8 shots.
		bulletsLeft = Random.Range(3, 9);
		// Firing resumes only if no stop was asked for during the pause.
		fire = fireP;
	}

	public int GetBulletsLeft() {
		return bulletsLeft;
	}
}
