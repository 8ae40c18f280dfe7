using UnityEngine;

public class SplineAnimatorCopy : MonoBehaviour
{
	// The train speed.
	public static float speed = 0;
}
