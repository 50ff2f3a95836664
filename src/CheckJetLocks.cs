using UnityEngine;

public class CheckJetLocks : MonoBehaviour {
	




	// Use this for initialization
	void Start () {
		
		if (!PlayerPrefs.HasKey ("TotalJetsUnlocked")) {
			PlayerPrefs.SetInt ("TotalJetsUnlocked", 1);
		}



		int tju = PlayerPrefs.GetInt ("TotalJetsUnlocked");

		// Jet 1 has no lock. Each jet from 2 to tju needs a "LockN" object in the scene for Find
		// to return.
		for (int i = 2; i <= tju; i++) {
			GameObject temp = GameObject.Find ("Lock"+i);

			temp.SetActive (false);
			
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
