/*
 * freeplace_players stays false while a "Mark_Actor" collider overlaps the trigger. An exit sets
 * it back after 0.1 s, but only if no overlap cleared the temp flag in the meantime.
 */
using UnityEngine;
using System.Collections;

public class Check_Pl_FreePlace_Players : MonoBehaviour
{
 	public Mark_Pl_FreePlace mplfp;
	public bool freeplace_players;
	public bool freeplace_players_temp;
	
	void Start () 
	{
		freeplace_players=true;
		freeplace_players_temp=true;
	}
	
	void OnTriggerStay (Collider other)
	{
	      if(other.tag=="Mark_Actor")
		  {
		   freeplace_players_temp = false;
		   freeplace_players = false;
		  }
	}
	
    void OnTriggerExit (Collider other)
	{
	      if(other.tag=="Mark_Actor")
		  {
		       freeplace_players_temp = true;
		       StartCoroutine( SetTimeOut(0.1f) );
		  }
	}	
	
	
	IEnumerator SetTimeOut(float delay) 
    {
     yield return new WaitForSeconds(delay);
	 
	 if(freeplace_players_temp) freeplace_players = true;
    }
}
