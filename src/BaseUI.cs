/*
 * One static list is shared by all BaseUI instances, and ClearShowList empties it for each.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseUI : MonoBehaviour
{
	// The UIs on screen.
	protected static List<BaseUI> showList = new List<BaseUI>();

	public void ClearShowList()
	{
		showList.Clear();
	}
}
