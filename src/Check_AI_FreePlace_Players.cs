/*
 * Wakes an AI soldier when a player, actor or enemy marker enters its trigger, and puts it back to
 * rest once no marker has been inside for 0.4 s. Waking activates soilder and calls
 * aimc.SafeStart. It does so only after maifp.second_init, or after maifp.first_init when the AI
 * has no parent player. Resting calls SafeDeactivate, preceded online by Recovery_CPU.
 */
using UnityEngine;
using System.Collections;

public class Check_AI_FreePlace_Players : MonoBehaviour
{
	public Mark_Pl_FreePlace mfp;
	public Mark_AI_FreePlace maifp;
	public bool freeplace_players;
	public bool freeplace_players_temp;
	public bool delay_exit;
	
	public GameObject soilder;
	
	public AIMainClass aimc;
	
	
	void Start () 
	{
		freeplace_players=true;
		freeplace_players_temp=true;
		delay_exit=false;
	}
	
 	void OnTriggerEnter (Collider other)
	{
		// delay_exit lets a marker that returns during the 0.4 s wait wake the soldier again.
		// Leaving at 0 s and re-entering at 0.2 s clears the temp flag, so the timer at 0.4 s only
		// resets delay_exit.
		if(freeplace_players || delay_exit)
		{
	      if(other.tag=="Mark_Player" || other.tag=="Mark_Actor" || other.tag=="EnemyPlayerLoco")
		  {
		   freeplace_players_temp = false;
		   freeplace_players = false;
		   
		   if(maifp.second_init)
		   {
		    soilder.SetActiveRecursively(true);
		    aimc.SafeStart();
		   }
		   else if(maifp.first_init && !maifp.ais.bool_parent_player)
		   {
		    soilder.SetActiveRecursively(true);
		    aimc.SafeStart();
		   }
		    
		  }
		}	
	}
	
    void OnTriggerExit (Collider other)
	{		   
	      if(other.tag=="Mark_Player" || other.tag=="Mark_Actor" || other.tag=="EnemyPlayerLoco")
		  {
		       freeplace_players_temp = true;
		       
		       delay_exit=true;
		       // Only the last exit's timer runs, so the zone must stay empty for the whole 0.4 s.
		       StopCoroutine("SetTimeOut");
		       StartCoroutine("SetTimeOut", 0.4f);
		  }
	}	
	
	// A marker still inside after another one left keeps the zone occupied.
	void OnTriggerStay (Collider other)
	{
	      if(other.tag=="Mark_Player" || other.tag=="Mark_Actor" || other.tag=="EnemyPlayerLoco")
		  {
		       freeplace_players_temp = false;
		  }
	}
	
 	IEnumerator SetTimeOut(float delay) 
    {
     yield return new WaitForSeconds(delay);
	 
	 if(freeplace_players_temp) 
	 {
	   freeplace_players = true;
		   
	   if(aimc.mm.online) 
	   {
	    maifp.ais.sot.Recovery_CPU();						   
	   }
	   aimc.SafeDeactivate();
	   
	 }
	 
	 delay_exit=false;
	 
    }
}
