/*
 * freeplace_players stays false while a "Mark_Player" or "EnemyPlayerLoco" collider overlaps the
 * trigger, with no init flag gating it. It turns true 0.2 s after an exit, unless an overlap
 * during that wait cleared the temp flag.
 */
using UnityEngine;
using System.Collections;

public class Check_FreePlace_Players : MonoBehaviour
{
	public Mark_Pl_FreePlace mfp;
	
	public bool freeplace_players;
	public bool freeplace_players_temp;
	
	void Start () 
	{
		freeplace_players=true;
		freeplace_players_temp=true;
	}
	
	void OnTriggerStay (Collider other)
	{
	      if(other.tag=="Mark_Player" || other.tag=="EnemyPlayerLoco")
		  {
		   freeplace_players_temp = false;
		   freeplace_players = false;
		  }
	}
	
    void OnTriggerExit (Collider other)
	{
	      if(other.tag=="Mark_Player"  || other.tag=="EnemyPlayerLoco")
		  {
		       freeplace_players_temp = true;
		       StartCoroutine( SetTimeOut(0.2f) );
		  }
	}	
	
	
	IEnumerator SetTimeOut(float delay) 
    {
     yield return new WaitForSeconds(delay);
	 
	 if(freeplace_players_temp) freeplace_players = true;
    }
}
