using UnityEngine;
using System.Collections;

public class Mark_Pl_FreePlace : MonoBehaviour {
	
	public MainManager mm;
	public Check_Pl_FreePlace_Buildings cplfb;
	public Check_Pl_FreePlace_Players cplfp;
	public Check_Pl_FreePlace_AIPlayers cplfaip;
	public bool mark_freeplace;
	public GameObject SoldierLoco;
	public GameObject FreePlaceBuildings;
	public GameObject FreePlacePlayers;
	public bool start_init;
	public float timeout;
	private bool searchInProcess;

	void Awake (){
		start_init = false;

		if (mm == null && GameObject.Find("MainManager").GetComponentInChildren<MainManager>()){
			mm = GameObject.Find("MainManager").GetComponentInChildren<MainManager>();
		}
		timeout = 0.15f;
		searchInProcess = false;
	}
	// Deactivating the marker (at each spawn) stops a search that is waiting, so a new one may
	// start when it is shown again.
	void OnEnable (){
		searchInProcess = false;
	}
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate(){
		// searchInProcess lets only one search run at a time, so the checks are polled once per timeout
		// (0.15 s).
		if (!searchInProcess){
			StartCoroutine(SearchInProcess(timeout));
		}
	}
	private IEnumerator SearchInProcess(float delay){
		searchInProcess = true;
		yield return new WaitForSeconds(delay);
		mark_freeplace = cplfb.freeplace_buildings && cplfp.freeplace_players && cplfaip.freeplace_aiplayers;
		searchInProcess = false;
	}
}
