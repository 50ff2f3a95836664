/*
 * Staggers the menu intro with iTween. The title slides in from x = -1500, and play, store and
 * more scale x to 0.9.
 */
using UnityEngine;

public class MenuAnims : MonoBehaviour {
	public GameObject play,store,more,tittle;

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(play, iTween.Hash("x",0.9,"time",0.5,"delay",0.6,"easetype",iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(store, iTween.Hash("x",0.9,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(more, iTween.Hash("x",0.9,"time",0.5,"delay",1.4,"easetype",iTween.EaseType.easeInOutSine));
		iTween.MoveFrom(tittle, iTween.Hash("x",-1500,"time",0.5,"delay",0.4,"easetype",iTween.EaseType.easeInOutSine));
		// Needs GameConfigs.mee, set in GameConfigs.Awake, and requests an ad on every menu start.
		GameConfigs.mee.ShowAd ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
