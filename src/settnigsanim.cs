/*
 * On start, plays this page's intro: the title slides in from the left, then home, music and more
 * stretch to 0.9 along x at 0.6, 1 and 1.4 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class settnigsanim : MonoBehaviour {
    public GameObject music;
    public GameObject home;
    public GameObject more;
    public GameObject tittle;

    // Use this for initialization

    void Start () {

        // The order in which these start comes from the delays, not from the line order.
        iTween.ScaleTo(music, iTween.Hash("x", .9, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(home, iTween.Hash("x", .9, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(more, iTween.Hash("x", .9, "time", 0.5f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutSine));
        iTween.MoveFrom(tittle, iTween.Hash("x", -1500, "time", 0.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutSine));
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
