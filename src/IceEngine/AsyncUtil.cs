/*
 * Passes the level name to Application.LoadLevelAsync and returns its operation.
 */
using UnityEngine;

namespace IceEngine.Utils
{
	public class AsyncUtil
	{
		public static AsyncOperation AsyncLoadLevel(string level)
		{
			return Application.LoadLevelAsync(level);
		}
	}
}
