/*
 * Animates the level-select screen with iTween. The title slides in from x = -1500. China and
 * forest scale x to 0.5, and Home and More scale x to 0.9. These start at delays of 0.4, 0.7, 1,
 * 1.4 and 1.8 s and ease over 0.5 s.
 */
using UnityEngine;

public class LvlSelAnims : MonoBehaviour {
	public GameObject Home, More, china, forest, tittle;
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(Home, iTween.Hash("x",0.9,"time",0.5,"delay",1.4,"easetype",iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(More, iTween.Hash("x",0.9,"time",0.5,"delay",1.8,"easetype",iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(china, iTween.Hash("x",0.5,"time",0.5,"delay",0.7,"easetype",iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(forest, iTween.Hash("x",0.5,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeInOutSine));
		iTween.MoveFrom(tittle, iTween.Hash("x",-1500,"time",0.5,"delay",0.4,"easetype",iTween.EaseType.easeInOutSine));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
