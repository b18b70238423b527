/*
 * Exposes a signal-marked Activate method that calls SaveSystem.UnlockAll.
 */
using UnityEngine;

public class UnlockAllButton : MonoBehaviour 
{
	[SignalAttribute]
	public void Activate()
	{
		SaveSystem.UnlockAll();
	}
}
