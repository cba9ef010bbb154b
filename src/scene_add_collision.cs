using UnityEngine;
using System.Collections;

public class scene_add_collision : MonoBehaviour {
	

	public bool _bool;
	
	private Transform myTransform;
	private BoxCollider bc;	
	
	void Start () {
		_bool = false;
		myTransform = transform;
	}
	
	void OnTriggerEnter(Collider other){	
		// Any entry sets _bool, also a re-entry while the MeshCollider still exists, which keeps it.
		if(other.name=="DamageControl") _bool = true;
		// Requires a BoxCollider on this object; it stays disabled while the MeshCollider exists.
		if(other.name=="DamageControl" && !GetComponent<MeshCollider>()){
			
			bc = myTransform.GetComponent<BoxCollider>();
			bc.enabled = false;
			myTransform.gameObject.AddComponent<MeshCollider>();
			
		}
	}

	void OnTriggerExit(Collider other){
		
		if(other.name=="DamageControl" ){
			_bool = false;
			
			// Removal waits 10 s from the last exit. If DamageControl re-enters first, _bool is
			// true and nothing is undone.
			StopCoroutine("SetTimeOutRemoveCollision");
			StartCoroutine("SetTimeOutRemoveCollision", 10.0f);
			
		}
	}
	IEnumerator SetTimeOutRemoveCollision(float delay){		
		yield return new WaitForSeconds(delay);
		if(!_bool){
			if (myTransform.GetComponent<BoxCollider>()){
				bc = myTransform.GetComponent<BoxCollider>();
				bc.enabled = true;
			}
			Destroy(GetComponent<MeshCollider>());
		}		
	}
}
