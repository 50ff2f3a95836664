/*
 * One static game state shared by all scripts, set through SetCurrentStateTO.
 */
using UnityEngine;

public class GameStates {

	public static GAME_STATE currentState;

	public static void SetCurrentStateTO (GAME_STATE state) {
		currentState = state;
	}
}
