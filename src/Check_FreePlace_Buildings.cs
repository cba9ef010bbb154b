/*
 * Once mfp.mark_freeplace_init is set, "Untagged" overlaps keep freeplace_buildings false. If one
 * collider leaves at 0 s while another stays inside, the stay clears the temp flag, so the flag is
 * still false when the 0.2 s check runs.
 */
using UnityEngine;
using System.Collections;

public class Check_FreePlace_Buildings : MonoBehaviour 
{	
	public Mark_FreePlace mfp;
	public bool freeplace_buildings;
	public bool freeplace_buildings_temp;
	
	void Start () 
	{
		freeplace_buildings=true;
		freeplace_buildings_temp=true;
	}
	
	void OnTriggerStay (Collider other)
	{
		if(mfp.mark_freeplace_init)
		{
	      if(other.tag=="Untagged")
		  {
		   freeplace_buildings_temp = false;
		   freeplace_buildings = false;
		  }
		}
	}



    void OnTriggerExit (Collider other)
	{		   
		if(mfp.mark_freeplace_init)
		{
		   if(other.tag=="Untagged")
		   {
		       freeplace_buildings_temp = true;
		       StartCoroutine( SetTimeOut(0.2f) );
		   }
		}
	}	
	
	
	IEnumerator SetTimeOut(float delay) 
    {
     yield return new WaitForSeconds(delay);
	 
	 if(freeplace_buildings_temp) freeplace_buildings = true;
    }	
}
