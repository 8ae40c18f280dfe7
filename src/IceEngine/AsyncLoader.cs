using UnityEngine;

namespace IceEngine.Utils
{
	// The component that a scene loading asynchronously keeps, required by SplashScript.
	public class AsyncLoader : MonoBehaviour
	{
	}
}
