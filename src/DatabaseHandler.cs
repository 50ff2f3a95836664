using UnityEngine;

public class DatabaseHandler : MonoBehaviour {

	// Column: the goal kind by level % 5, as InGameHandler reads it (1 distance, 2 coins, 3 jumps,
	// 4 distance and coins, 0 distance and jumps). Row 0: the distance, coins or jumps; row 1: the
	// second target of the two-part goals.
	public double[,] targetValDouble = new double[2, 5];

	private static DatabaseHandler _instance = null;
	public static DatabaseHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(DatabaseHandler)) as DatabaseHandler;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	// The targets grow with the level.
	public string GetTargetVal (int level) {
		int distance = 100 + 50 * level;
		int coins = 3 + level;
		int jumps = 2 + level / 5;
		targetValDouble [0, 0] = distance;
		targetValDouble [0, 1] = coins;
		targetValDouble [0, 2] = jumps;
		targetValDouble [0, 3] = distance;
		targetValDouble [1, 3] = coins;
		targetValDouble [0, 4] = distance;
		targetValDouble [1, 4] = jumps;
		switch (level % 5) {
		case 1:
			return "Cover " + distance + " m";
		case 2:
			return "Collect " + coins + " coins";
		case 3:
			return "Do " + jumps + " jumps";
		case 4:
			return "Cover " + distance + " m and collect " + coins + " coins";
		default:
			return "Cover " + distance + " m and do " + jumps + " jumps";
		}
	}
}
