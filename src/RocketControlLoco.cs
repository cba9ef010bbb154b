using UnityEngine;

/// <summary>
/// Sits on the root of the rocket prefabs ("Loco_Rocket", "Remote_Loco_Rocket"). A prefab holds no
/// scene reference, so mm is found by tag on first use; RemoteRocketControl reads it in its Awake.
/// </summary>
public class RocketControlLoco : MonoBehaviour {

	private MainManager _mm;

	public MainManager mm {
		get {
			if (_mm == null) { _mm = GameObject.FindWithTag("MainManager").GetComponentInChildren<MainManager>(); }
			return _mm;
		}
	}
}
