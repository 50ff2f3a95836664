/*
 * On start, plays the store page intro: the title slides in from the left, then the four buttons
 * stretch along x one after another, 0.4 seconds apart.
 */
using UnityEngine;

public class StorePageAnims : MonoBehaviour {
    public GameObject UnlockAll;
    public GameObject NoAds;
    public GameObject Restore;
    public GameObject Home;
    public GameObject tittle;

    // Use this for initialization
    void Start () {

        // Start times follow the delay values, not the line order: title 0.4, UnlockAll 0.8,
        // Restore 1.2, Home 1.6 and NoAds 2 seconds.
        iTween.ScaleTo(UnlockAll, iTween.Hash("x", .3, "time", 0.5f, "delay", 0.8f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(NoAds, iTween.Hash("x", .9, "time", 0.5f, "delay", 2, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(Restore, iTween.Hash("x", .9, "time", 0.5f, "delay", 1.2f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(Home, iTween.Hash("x", .9, "time", 0.5f, "delay", 1.6f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.MoveFrom(tittle, iTween.Hash("x", -1500, "time", 0.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutSine));
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
