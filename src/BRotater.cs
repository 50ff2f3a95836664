/*
 * On start, slides this object along x to 0 over one second with sine easing.
 */
using UnityEngine;

public class BRotater : MonoBehaviour {
   
    // Use this for initialization
    void Start () {
        RotTo();

	}
	
	
    void RotTo()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", 0, "easeType", iTween.EaseType.easeInOutSine, "time", 1f, "onComplete", "RotFrm"));
    }
}
