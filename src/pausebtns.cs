using UnityEngine;

public class pausebtns : MonoBehaviour {

	public void Resume()
	{
		// BTN_PAUSE froze scaled time; the race goes on from here.
		Time.timeScale = 1;
		InGameHandler.Instance._UIPanel[0].SetActive(true);
		InGameHandler.Instance._UIPanel[2].SetActive(false);
		GameStates.SetCurrentStateTO(GAME_STATE.INGAME);
	}
}
