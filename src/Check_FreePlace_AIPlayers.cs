/*
 * Once maifp.mark_freeplace_init is set, any "Mark_AIPlayer" overlap clears freeplace_aiplayers.
 * An exit sets it back after 0.1 s, but only if no remaining overlap cleared the temp flag in that
 * time.
 */
using UnityEngine;
using System.Collections;

public class Check_FreePlace_AIPlayers : MonoBehaviour
{
	public Mark_AI_FreePlace maifp;

	public bool freeplace_aiplayers;
	public bool freeplace_aiplayers_temp;
	
	void Start () 
	{
		freeplace_aiplayers=true;
		freeplace_aiplayers_temp=true;
	}
	
	void OnTriggerStay (Collider other)
	{
		if(maifp.mark_freeplace_init)
		{
	      if(other.tag=="Mark_AIPlayer")
		  {
		   freeplace_aiplayers_temp = false;
		   freeplace_aiplayers = false;
		  }
		}
	}



    void OnTriggerExit (Collider other)
	{		   
		if(maifp.mark_freeplace_init)
		{
	      if(other.tag=="Mark_AIPlayer")
		  {
		       freeplace_aiplayers_temp = true;
		       StartCoroutine( SetTimeOut(0.1f) );
		  }
		}
	}	
	
	
	IEnumerator SetTimeOut(float delay) 
    {
     yield return new WaitForSeconds(delay);
	 
	 if(freeplace_aiplayers_temp) freeplace_aiplayers = true;
    }
}
