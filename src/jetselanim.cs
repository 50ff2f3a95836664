/*
 * On start, plays the selection page intro: the title slides in, then the left and right buttons
 * stretch to 0.8 along x, followed by Home and More stretching to 1.8.
 */
using UnityEngine;

public class jetselanim : MonoBehaviour {
    public GameObject Home;
    public GameObject More;
    public GameObject left;
    public GameObject right;
    public GameObject tittle;

    // Use this for initialization
    void Start () {
        // Start times follow the delay values: title 0.4, left 0.7, right 1, Home 1.4 and More 1.8
        // seconds.
        iTween.ScaleTo(Home, iTween.Hash("x", 1.8, "time", 0.5f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(More, iTween.Hash("x", 1.8, "time", 0.5f, "delay", 1.8f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(left, iTween.Hash("x", .8, "time", 0.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(right, iTween.Hash("x", .8, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeInOutSine));
        // The title starts only 20 units off along x, a much shorter slide than -1500.
        iTween.MoveFrom(tittle, iTween.Hash("x", -20, "time", 0.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutSine));
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
