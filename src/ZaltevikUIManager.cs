/*
 * A helper found or created on demand through instance. Its Start sends the application stats and
 * saved data at most once per run, because statsSent is static and survives scene loads.
 */
using UnityEngine;

public class ZaltevikUIManager : MonoBehaviour
{
	private static ZaltevikUIManager so_Instance;
	public static bool statsSent;

	public static ZaltevikUIManager instance
	{
		get
		{
			// The lookup uses the cached instance first, then one found in the scene, then a new
			// object.
			if(so_Instance == null)
				so_Instance = (FindObjectOfType(typeof(ZaltevikUIManager)) as ZaltevikUIManager) ?? new GameObject("ZaltevikUIManager").AddComponent<ZaltevikUIManager>();
			return so_Instance;
		}
	}

	/// <summary>
	/// For example, 1920 by 1080 gives about 1.78.
	/// </summary>
	public float realScreenRatio { get { return Screen.width / (float)Screen.height; } }

	void Start()
	{
		if(statsSent) return;
		statsSent = true;
		ZaltevikStatsManager.instance.StartSendApplicationData();
		ZaltevikStatsManager.instance.sendAllSavedData();
	}

	public Rect getFullScreenRect()
	{
		return new Rect(0, 0, Screen.width, Screen.height);
	}

	public void startLoadLevel(string _name)
	{
		Application.LoadLevel(_name);
	}
}
