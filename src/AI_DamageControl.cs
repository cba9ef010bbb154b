/*
 * Tracks one AI soldier's life, draws its floating health bar, name and target marker, and runs
 * its death. HitSoldier turns a hit table into negative damage, and FixedUpdate adds 1 life every
 * 0.2 s. Both feed AddjustCurrentHealth, which clamps life and, online on the owning copy, reports
 * it to the "Player"-tagged object. When life reaches 0 it hides the bot, may spawn a bonus and
 * sends the kill reward. Parent is destroyed offline, or online only by the owning copy; other
 * copies are only hidden.
 */
using UnityEngine;
using System.Collections;

public class AI_DamageControl : MonoBehaviour
{

	/// <summary>
	/// life stays between 0 and maxlife; Awake sets both to 100, and AddjustCurrentHealth clamps
	/// every change it makes.
	/// </summary>
	public float life;
	public float maxlife;
	
    public Vector3[] Respawn;
    public GameObject Soldier;
	public GameObject Parent;
	Transform ParentTransform;
    Transform tBonus;
    public GameObject SoldierBody;
	public GameObject GOType;
	public GameObject GOWeapons;
	public GameObject My_gui;		
	public Texture2D blackTexture;
	public GUISkin Skin;
	
	public GameObject Soilder;
	public GameObject Gun;
	
	public int ActorNr;
	public string ActorName;
	public string sActorName;
	public string AtackerName;
	
	private float recoverTime;	
    public bool setShow;
   
    public GUITexture guiTHealthbarActor;
    public GUITexture guiTtargetForPlayer;
    public Transform target;
    public GUIText guiTNameActor;
	
	
	public float shieldDown;
	public float shieldTimer;
		
	public Transform explosion;
	public bool dead = false;
	
	
	public bool localCPU;
	
	GameObject locoDetonator;
	
	
	public Transform tDetModel;
	public Transform tDet;
	
	
	public Soilder_OnTrigger sot;
	
	public AISender ais;
	
	public AIMainClass aimc;
	
	/// <summary>
	/// While false, a death spawns a bonus and sends the kill reward; Start resets it to false.
	/// </summary>
	public bool remote = false;
	
	/// <summary>
	/// While true, a death gives neither bonus nor reward; SetTimeOutNormAI clears it after its
	/// delay.
	/// </summary>
	public bool bool_ShieldNullFromCollision = false;
	public bool bool_ShieldNull = false;
	
	/// <summary>
	/// Time.time after which the next regeneration tick may run; each tick pushes it 0.2 s ahead.
	/// </summary>
	private float nextRegenTime;
	
	
	private Hashtable Ht_hit;
	private float hitValue;
	
    private void Awake()
    {
        // The "Player"-tagged object receives every SendMessage this class sends: shield values,
        // hits, kill rewards and deaths.
        Soldier = GameObject.FindGameObjectWithTag("Player");
        ParentTransform = Parent.transform;
	    maxlife = 100f;
		life = maxlife;
		
		// The effect is added only if Parent has no child with that clone name, so a Parent that
		// already carries one gets no second; in that case tDet is not set here.
		if(!Parent.transform.FindChild("Loco_Detonator-Tiny 2(Clone)"))
		{
		  tDet = (Transform)Instantiate(tDetModel, new Vector3(0,0,0), Quaternion.identity);
		  tDet.parent=Parent.transform;
		  tDet.localPosition = new Vector3(0,0,0);
		}
		
		
    }

	void Start()
	{			
       setShow = true;
	   shieldDown = 0.2f;
       shieldTimer = 1.0f;
	   remote = false;
	   
	   bool_ShieldNullFromCollision=false;
	   bool_ShieldNull=false;
	   dead=false;
	}

    // Update is called once per frame
	void Update () 
	{
		// Nothing on screen is updated once life is 0; the death sequence hides the GUI itself.
		if(life>0)
		{
						  
			 // The bar is half the life wide in pixels: 100 life gives 50 px, 30 life gives 15 px.
			 guiTHealthbarActor.pixelInset = new Rect( -22, 25, life/2, 1 );
				
			 
		   Vector3 screenPos = Camera.main.WorldToViewportPoint(target.position);
			
		   guiTtargetForPlayer.pixelInset = new Rect( -28, -40, 60,60);
		   
	 	   Vector3 distPos = Camera.main.WorldToViewportPoint(target.position);
			
			// A viewport z above 0 means the target is in front of the camera; otherwise the bar,
			// name and marker are hidden.
			if(screenPos.z>0)
			{
             guiTHealthbarActor.transform.position = screenPos;
	         if(!guiTHealthbarActor.gameObject.active) 
			 {
	           guiTHealthbarActor.gameObject.active=true;
	           guiTNameActor.enabled=true;
			 }
			 
			 // The target marker shows only while sot.TargetForPlayer is set and the target is in
			 // front of the camera.
			 if(sot.TargetForPlayer)
			 {
			  if(distPos.z>0)
			  {
			   guiTtargetForPlayer.transform.position = distPos;
	           if(!guiTtargetForPlayer.gameObject.active) 
			   {
	            guiTtargetForPlayer.gameObject.active=true;
			   }
			  }
			  else
			  {
		      if(guiTtargetForPlayer.gameObject.active) 
			  {
		       guiTtargetForPlayer.gameObject.active=false;
			  }
			  }
			 }
			 else
			 {
		     if(guiTtargetForPlayer.gameObject.active) 
			 {
		       guiTtargetForPlayer.gameObject.active=false;
			 }
			 }
					  
              guiTNameActor.transform.position = screenPos;
			 } 
			 else
			 {
               if(guiTHealthbarActor.gameObject.active) 
			   {
                  guiTHealthbarActor.gameObject.active=false;
	              guiTNameActor.enabled=false;
			   }
			   if(guiTtargetForPlayer.gameObject.active) 
			   {
		          guiTtargetForPlayer.gameObject.active=false;
			   }
			 }					  
		}
	}
	
	
	void FixedUpdate()
	{
      // Regeneration is paced by Time.time, not by the number of physics steps, so at most one
      // tick runs per 0.2 s.
      if (Time.time > nextRegenTime) 
      {        
	   Delay_Emission_Shield();
      }
	}
	
	void Delay_Emission_Shield()
	{
      nextRegenTime = Time.time + 0.2f;		
	  // Only the owning copy heals, by 1 per tick while alive and below max: from 60 to 100 takes
	  // 40 ticks, about 8 s. Each heal starts from life above 0, so it never reaches the death
	  // branch that reads the hit table.
	  if(ais.local_cpu && life>0 && life<maxlife) AddjustCurrentHealth(1.0f,Ht_hit);
	}
	
	IEnumerator SetTimeOutNormAI(float delay) 
  {
   yield return new WaitForSeconds(delay);
   bool_ShieldNullFromCollision = false;
  }
	
	 void SetActorNr(Hashtable DataActor)
    {
        // "actornr" must hold a boxed int or the cast throws; a missing "actorname" leaves
        // ActorName null.
        ActorNr =(int) DataActor[ "actornr" ];
        ActorName = (string)DataActor[ "actorname" ];
    }
	
	
	public void HitSoldier(Hashtable _ht_hit)
	{
		// A bot that is already dead takes no more hits, so its death is paid for once.
		if(dead) return;
		
		// Key 1 holds the damage as a positive float and is negated here, so 25 damage takes life
		// from 100 to 75.
		hitValue = (float)_ht_hit[1];
		hitValue = -1.0f*hitValue;
		AddjustCurrentHealth(hitValue,_ht_hit);
		
		// The owner has already sent the new shield value; only the other copies send their hit.
		if(aimc.mm.online && !ais.local_cpu)
		{
              Hashtable _hashtable = new Hashtable();
              _hashtable.Add("ainame", Parent.name);
              _hashtable.Add("hitvalue", hitValue);
              
			  Soldier.SendMessage("AIDownShield", _hashtable, SendMessageOptions.DontRequireReceiver);
			  
		}
	}
	
	void CheckMissionKiller(string _collisiontag)
	{
		
	  // Online or offline, the mission changes only when ais.bool_parent_player is set and
	  // ais.type_mission is 1: a "Player" tag sets mission1_act to 6, any other tag sets it to 4.
	  if(aimc.mm.online)
	  {	
	   if(ais.bool_parent_player)
	   {
	    if(ais.type_mission==1)
		{
		 if(_collisiontag=="Player")
		 {
		   aimc.mm.sm.mission1_act=6;
		 }
		 else
		 {
		   aimc.mm.sm.mission1_act=4;
		 }
		}
	   }
	  }
	  else
	  {
	   if(ais.bool_parent_player)
	   {
	    if(ais.type_mission==1)
		{
		 if(_collisiontag=="Player")
		 {
		   aimc.mm.sm.mission1_act=6;
		 }
		 else
		 {
		   aimc.mm.sm.mission1_act=4;
		 }
		}
	   }	  
	  }
	}
	

	void SetHealthActor(float health)
    {						
		// Sets life without clamping or death handling, so a value of 0 or below kills the bot
		// only on the next AddjustCurrentHealth call.
		life = health;	
    }
	
	IEnumerator StartDeadAI(float waittime)
	{    
			life = maxlife;
		
		yield return new WaitForSeconds(waittime);
	}
	
	void AddjustCurrentHealth(float adj, Hashtable _ht_hit)
	{
          string collisiontag;
          bool bool_respawn=false;
		  
		  life += adj;
		
		// Only the upper bound is clamped here; the death branch below sets the lower bound to 0.
		if (life > maxlife)
			life = maxlife;
		
		// Without aimc or its mm, the life change is kept, but nothing is reported and no death is
		// handled.
		if(aimc==null || aimc.mm==null) return;
		
		// Online, only the owning copy reports its new life, keyed by Parent.name.
		if(aimc.mm.online && ais.local_cpu)
		{
          Hashtable _hashtable = new Hashtable();
          _hashtable.Add("ainame", Parent.name);
          _hashtable.Add("shlvalue", life);
						  
	      Soldier.SendMessage("SetShieldAi", _hashtable, SendMessageOptions.DontRequireReceiver);
		  
		}
		
		if (life <= 0)
		{ 
		 life = 0;
		 
		 // Set first, so every later HitSoldier call returns before touching life.
		 dead=true;
		 bool_ShieldNull = true;
         // The hit table must hold attacker name at 0 and collision tag at 2; index 3 (respawn
         // flag) is read only when more than three entries exist.
         AtackerName = (string)_ht_hit[0];
		 collisiontag = (string)_ht_hit[2];
		 // Without key 3, bool_respawn stays false and the mission check below is skipped.
		 if(_ht_hit.Count>3) bool_respawn = (bool)_ht_hit[3];
		 
		 bool_ShieldNull = false;
		 
 
		 
		   if(tDet!=null)
		   {
		    // Detached so the explosion effect survives; destroying Parent also destroys all of
		    // its children.
		    tDet.parent=null;
		    tDet.gameObject.SetActiveRecursively(true);
			
			if(aimc.mm.bool_sfx)
			{
			 tDet.transform.SendMessage("PlayShootSound",aimc.mm.gp.sett_sfx_soldierexplosion_inscene_1_volume,SendMessageOptions.DontRequireReceiver);
			}			
		   }

  guiTHealthbarActor.gameObject.active=false;
  guiTtargetForPlayer.gameObject.active=false;
			
		if(remote==false && bool_ShieldNullFromCollision==false)
		{
			// The bonus prefab is looked up in prefab_bonus_model_ht by the type SelectBonusType
			// returns and is spawned where the bot stood.
			int bonusType = aimc.mm.SelectBonusType();
			tBonus = (Transform) Instantiate((Transform)aimc.mm.gp.prefab_bonus_model_ht[bonusType], ParentTransform.position, Quaternion.identity); 
		}
		
		// The AI stops: its target is cleared with a request to pick a new one, speed drops to 0
		// and firing is switched off.
		aimc.target = null;
        aimc.updateTarget = true;
						
		aimc.moveSpeed = 0f;
		
		aimc.fire = false;
		aimc.aimg.startFire(false);

 // Online and offline deaths send the same reward table under different message names.
 if(aimc.mm.online)
 {
			
  if(remote==false && bool_ShieldNullFromCollision==false)
  {
    Hashtable _hashtable = new Hashtable();
    _hashtable.Add("AtackerName", AtackerName);
    _hashtable.Add("ActorName", Parent.name);
    _hashtable.Add("moneyplus", aimc.mm.gp.value_moneyplus);	
    _hashtable.Add("scoreplus", aimc.mm.gp.value_scoreplus);

    _hashtable.Add("modeplayer", "Ai");			
    
	Soldier.SendMessage("Plus_MoneyScore",_hashtable, SendMessageOptions.DontRequireReceiver);
  }
 }
 else
 {
  if(remote==false && bool_ShieldNullFromCollision==false)
  {
	    Hashtable _hashtable = new Hashtable();
    _hashtable.Add("AtackerName", AtackerName);
    _hashtable.Add("ActorName", Parent.name);
    _hashtable.Add("moneyplus", aimc.mm.gp.value_moneyplus);
    _hashtable.Add("scoreplus", aimc.mm.gp.value_scoreplus);
  	
    _hashtable.Add("modeplayer", "Ai");	
    
	Soldier.SendMessage("Plus_MoneyScore_offline",_hashtable, SendMessageOptions.DontRequireReceiver);
  }
 }
					
  sot.TargetForPlayer=false;
		
  guiTHealthbarActor.gameObject.active=false;
  guiTtargetForPlayer.gameObject.active=false;
		
  // Everything visible is switched off, so a copy that is not destroyed below stays invisible.
  My_gui.SetActiveRecursively(false);		
  sot.Mark_Radar.SetActiveRecursively(false);		
		
  SoldierBody.SetActiveRecursively(false);
  
  GOType.SetActiveRecursively(false);
  GOWeapons.SetActiveRecursively(false);
  
  if(bool_respawn) CheckMissionKiller(collisiontag);


		
  // Removed from the AI registry before destruction so no lookup returns a destroyed object.
  // A copy that is not destroyed here stays listed, so the owner's death report reaches it.
  if(!aimc.mm.online || ais.local_cpu) aimc.mm.aictrl.hashGO.Remove(Parent.name);


  // Online, every copy reports the death with life 0, an empty attacker name and localdestroy
  // false.
  if(aimc.mm.online)
  {
        Hashtable _hashtable = new Hashtable();
        _hashtable.Add("ainame", Parent.name);
        _hashtable.Add("shlvalue", 0);
        _hashtable.Add("atackername", string.Empty);
        _hashtable.Add("localdestroy", false);
		
	    Soldier.SendMessage("SetDeadAi", _hashtable, SendMessageOptions.DontRequireReceiver);
  }

  // Online, only the owning copy destroys Parent; the other copies stay hidden.
  if(aimc.mm.online)
  {
   if(ais.local_cpu)
   {
    Destroy(Parent);
   }
   else
   {
   }
  }
  else
  {
   Destroy(Parent);
  }
		}
	}	
	
}
