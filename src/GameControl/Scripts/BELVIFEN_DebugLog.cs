using UnityEngine;

// The match's debug log; its instance always exists.
public class BELVIFEN_DebugLog
{
	public static BELVIFEN_DebugLog instance = new BELVIFEN_DebugLog ();

	public void Log (string msg)
	{
		Debug.Log (msg);
	}
}
