using UnityEngine;
using System.Collections;

public class ZaltevikStatsManager : MonoBehaviour
{
	#region Static
	private static ZaltevikStatsManager an_Instance = null;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>
	/// The instance.
	/// </value>
	public static ZaltevikStatsManager instance
	{
		get
		{
			if(an_Instance == null)
			{
				an_Instance = FindObjectOfType(typeof (ZaltevikStatsManager)) as ZaltevikStatsManager;
				if (an_Instance == null)
				{
					ZaltevikUtil.showLog("Could not locate an ZaltevikStatsManager object. Creating one...");
					GameObject obj = GameObject.Find("UIManager");
					if (obj == null)
					{
						obj = new GameObject("ZaltevikStatsManager");
					}
					
					an_Instance = obj.AddComponent(typeof (ZaltevikStatsManager)) as ZaltevikStatsManager;
				}
			}
			return an_Instance;
		}
	}
	#endregion
	
	/// <summary>
	/// Sends the level data.
	/// </summary>
	/// <param name='_world'>
	/// The world
	/// </param>
	/// <param name='_level'>
	/// The level
	/// </param>
	/// <param name='_nbStar'>
	/// The number of stars
	/// </param>
	/// <param name='_time'>
	/// The time
	/// </param>
	/// <param name='_state'>
	/// The state
	/// </param>
	public void StartSendLevelData(int _world, int _level, int _nbStar, float _time, int _state)
	{
		if(_time <= 0) return;
		string statsUrl = "http://stats.example/update/game/level"
				+ "?world="+_world
				+ "&level="+_level
				+ "&star="+_nbStar
				+ "&time="+_time
				+ "&state="+_state
				+ "&udid="+zaltevik.ZaltevikWrapper.getInstance().getDeviceUDID()
				+ "&package="+zaltevik.ZaltevikWrapper.getInstance().getPackageName()
				+ "&version="+zaltevik.ZaltevikWrapper.getInstance().getVersionCode()
				+ "&date="+ZaltevikUtil.getTimestamp()
				+ "&dateOffset="+ZaltevikUtil.getTimezoneOffset()
				+ "&network="+zaltevik.ZaltevikWrapper.getInstance().isNetworkReachable();
		StartCoroutine(sendStatData(statsUrl, "SEND_LEVEL_STAT"));
	}
	
	/// <summary>
	/// Sends the application data.
	/// </summary>
	public void StartSendApplicationData()
	{
		string statsUrl = "http://stats.example/update/application/launch"
				+ "?package="+zaltevik.ZaltevikWrapper.getInstance().getPackageName()
				+ "&version="+zaltevik.ZaltevikWrapper.getInstance().getVersionCode()
				+ "&udid="+zaltevik.ZaltevikWrapper.getInstance().getDeviceUDID()
				+ "&date="+ZaltevikUtil.getTimestamp()
				+ "&dateOffset="+ZaltevikUtil.getTimezoneOffset()
				+ "&lang="+zaltevik.ZaltevikWrapper.getInstance().getLanguage()
				+ "&country="+zaltevik.ZaltevikWrapper.getInstance().getCountry()
				+ "&model="+zaltevik.ZaltevikWrapper.getInstance().getDeviceModel()
				+ "&network="+zaltevik.ZaltevikWrapper.getInstance().isNetworkReachable()
				+ "&installedFrom="+zaltevik.ZaltevikWrapper.getInstance().getInstallerPackageName();
		StartCoroutine(sendStatData(statsUrl, "SEND_APPLICATION_STAT"));
	}
	
	
	/// <summary>
	/// Sends the stat data to server
	/// </summary>
	/// <param name='_url'>
	/// The url with all the parameters
	/// </param>
	/// <param name='_prefKey'>
	/// The preference key.
	/// </param>
	private IEnumerator sendStatData(string _url, string _prefKey)
	{
		ZaltevikUtil.showLog("statsUrl:"+_url);
		yield return new WaitForSeconds(1);
		WWW www = new WWW(_url);
		
		yield return www;
		
		if(www.error == null)
		{
			ZaltevikUtil.showLog("Stat sent !");
		}
		else
		{
			ZaltevikUtil.showLog("Send stat to server failed ERROR: "+www.error, 2);
			if(www.error.Contains("(Could not contact DNS servers)") || www.error.Contains("UnknownHostException"))
			{
				PlayerPrefs.SetString(_prefKey, _url+";"+PlayerPrefs.GetString(_prefKey));
			}
			yield return null;
		}	
	}
	
	/// <summary>
	/// Sends all saved data to server
	/// </summary>
	public void sendAllSavedData()
	{
		sendSavedData("SEND_LEVEL_STAT");
		sendSavedData("SEND_APPLICATION_STAT");
		
	}
	
	/// <summary>
	/// Sends the saved preference including in the preference key
	/// </summary>
	/// <param name='_prefKey'>
	/// The preference key.
	/// </param>
	private void sendSavedData(string _prefKey)
	{
		string savedData = PlayerPrefs.GetString(_prefKey);
		/* The stats are separated with ;
		 * Every time a new stat is saved it is followed by ;
		 */
		string []listStats = savedData.Split(';');
		
		for(int p= 0; p<listStats.Length; p++)
		{
			if(listStats[p].Length > 0)
			{
				StartCoroutine(sendStatData(listStats[p].Replace(";", string.Empty), _prefKey));
				PlayerPrefs.SetString(_prefKey, PlayerPrefs.GetString(_prefKey).Replace(listStats[p]+";", string.Empty));
			}
		}
	}
}
