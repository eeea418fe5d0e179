/*
 * Keeps its object only in the Windows player or editor, and only when the reported OS string
 * contains "Windows 10" and none of "Windows 11", "Windows 12" or "Windows 13". It destroys the
 * object in every other case.
 */
using UnityEngine;

public class DestroyIfNotWin10 : MonoBehaviour
{
	public void Awake()
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{

			string os = SystemInfo.operatingSystem;

			if(!os.Contains("Windows 10")||os.Contains("Windows 11") || os.Contains("Windows 12") || os.Contains("Windows 13"))
			{
				Destroy(gameObject);
			}

		}
		else
		{
			Destroy(gameObject);
		}
	}
}
