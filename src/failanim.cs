/*
 * On start, plays this page's intro: the title slides in from the left, then retry, more and home
 * stretch to 1.4 along x at 0.6, 1 and 1.4 seconds.
 */
using UnityEngine;

public class failanim : MonoBehaviour {
    public GameObject retry;
    public GameObject home;
    public GameObject more;
    public GameObject tittle;

    // Use this for initialization
    void Start () {

        iTween.ScaleTo(retry, iTween.Hash("x", 1.4, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(home, iTween.Hash("x", 1.4, "time", 0.5f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(more, iTween.Hash("x", 1.4, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeInOutSine));
        // MoveFrom tweens the title from x -1500 back to where it was placed.
        iTween.MoveFrom(tittle, iTween.Hash("x", -1500, "time", 0.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutSine));
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
