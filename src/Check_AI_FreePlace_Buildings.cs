/*
 * Keeps freeplace_buildings false while any "Untagged" collider overlaps the trigger, but only
 * once maifp.third_init is set. An exit only resets the temp flag. 0.02 s later the main flag
 * turns true, unless an OnTriggerStay from another overlap cleared the temp flag in the meantime.
 */
using UnityEngine;
using System.Collections;

public class Check_AI_FreePlace_Buildings : MonoBehaviour 
{	
	public Mark_AI_FreePlace maifp;
	public bool freeplace_buildings;
	public bool freeplace_buildings_temp;
	
	void Start () 
	{
		freeplace_buildings=true;
		freeplace_buildings_temp=true;
	}
	
	void OnTriggerStay (Collider other)
	{
		if(maifp.third_init)
		{
	      if(other.tag != "IgnoreGliding")
		  {
		    if(other.tag=="Untagged")
		    {
		     freeplace_buildings_temp = false;
		     freeplace_buildings = false;
		    }
		  }			
		}
	}



    void OnTriggerExit (Collider other)
	{
	    if(maifp.third_init)
		{
		   if(other.tag != "IgnoreGliding")
		   {
		     if(other.tag=="Untagged")
		     {
		       freeplace_buildings_temp = true;
		       StartCoroutine( SetTimeOut(0.02f) );
		     }
		   }
		}
	}	
	
	
	IEnumerator SetTimeOut(float delay) 
    {
     yield return new WaitForSeconds(delay);
	 
	 if(freeplace_buildings_temp) freeplace_buildings = true;
    }	
}
