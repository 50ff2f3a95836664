/*
 * Store page button handlers: Home returns to the Menu scene, and Noads and unlockall start in-app
 * purchases through GoogleIAB by product id.
 */
using UnityEngine;
using Prime31;

public class storebtns : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Restore()
	{
		Debug.Log ("Restore.....");


	}
	public void Home()
	{
		// The scene load takes effect after this frame, so the log line below still runs.
		Application.LoadLevel("Menu");
		Debug.Log ("home.....");

	}
	public void Noads()
	{
		GoogleIAB.purchaseProduct("com.jetski.extreme.racing.noads");
		Debug.Log ("Noads.....");
	
	}
	public void unlockall()
	{
		GoogleIAB.purchaseProduct("com.jetski.extreme.racing.unlockjet");

		Debug.Log ("unlockall.....");

	}
}
