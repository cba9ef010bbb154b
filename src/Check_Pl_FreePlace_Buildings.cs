/*
 * freeplace_buildings stays false while a "Building" collider overlaps the trigger. After an exit
 * it turns true 0.1 s later, unless a remaining overlap cleared the temp flag during the wait.
 */
using UnityEngine;
using System.Collections;

public class Check_Pl_FreePlace_Buildings : MonoBehaviour 
{	

	public Mark_Pl_FreePlace mplfp;
	public bool freeplace_buildings;
	public bool freeplace_buildings_temp;
	
	void Start () 
	{
		freeplace_buildings=true;
		freeplace_buildings_temp=true;
	}
	
	void OnTriggerStay (Collider other)
	{
	      if(other.tag=="Building")
		  {
		   freeplace_buildings_temp = false;
		   freeplace_buildings = false;
		  }
	}



    void OnTriggerExit (Collider other)
	{		   
	      if(other.tag=="Building")
		  {
		       freeplace_buildings_temp = true;
		       StartCoroutine( SetTimeOut(0.1f) );
		  }
	}	
	
	
	IEnumerator SetTimeOut(float delay) 
    {
     yield return new WaitForSeconds(delay);
	 
	 if(freeplace_buildings_temp) freeplace_buildings = true;
    }	
}
