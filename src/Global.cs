using UnityEngine;

public class Global
{
	public static bool m_gamePause = false;
	// z is the train speed that GameUI.Reset and StartGame accelerate to; the fast and slow buttons
	// keep the speed between 0 and 0.004.
	public static Vector3 START_CAR_SPEED = new Vector3(0, 0, 0.0012f);
}
