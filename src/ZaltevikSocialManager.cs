using UnityEngine;


public class ZaltevikSocialManager : MonoBehaviour
{
	public enum SOCIAL_NETWORK
	{
		FACEBOOK,
		TWITTER
	}
	
	#region Static
	private static ZaltevikSocialManager so_Instance = null;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>
	/// The instance.
	/// </value>
	public static ZaltevikSocialManager instance
	{
		get
		{
			if(so_Instance == null)
			{
				// The scene's component is reused first, so a second one is added only when none
				// is found.
				so_Instance = FindObjectOfType(typeof (ZaltevikSocialManager)) as ZaltevikSocialManager;
				if (so_Instance == null)
				{
					ZaltevikUtil.showLog("Could not locate an ZaltevikSocialManager object. Creating one...");
					// The component is attached to an existing "UIManager" object when one is
					// found, so it shares that object's lifetime. A new object is created only
					// when none exists.
					GameObject obj = GameObject.Find("UIManager");
					if (obj == null)
					{
						obj = new GameObject("ZaltevikSocialManager");
					}
					
					so_Instance = obj.AddComponent(typeof (ZaltevikSocialManager)) as ZaltevikSocialManager;
				}
			}
			return so_Instance;
		}
	}
	#endregion
	
	/// <summary>
	/// Posts a message when you win
	/// </summary>
	/// <param name='_socialNetwork'>
	/// The social network
	/// </param>
	public void PostMessageWin(SOCIAL_NETWORK _socialNetwork)
	{
		switch(_socialNetwork)
		{
			case SOCIAL_NETWORK.FACEBOOK:
				// The event is tracked before the share call, so it is still recorded if sharing
				// fails. Names differ per screen and network.
				ZaltevikAnalyticsManager.instance.TrackEvent("Santa Roll", "ShareFacebookPopupWin", "Launch", 0);
				shareOnFacebook(ZaltevikConstants.DESCRIPTION, getWinMessage());
				break;
			case SOCIAL_NETWORK.TWITTER:
				ZaltevikAnalyticsManager.instance.TrackEvent("Santa Roll", "ShareTwitterPopupWin", "Launch", 0);
				shareOnTwitter(getWinMessage());
				break;
			// Values outside the enum track nothing and post nothing.
			default:
				break;
		}
	}
	
	/// <summary>
	/// Posts a message when you lose
	/// </summary>
	/// <param name='_socialNetwork'>
	/// The social network
	/// </param>
	public void PostMessageLost(SOCIAL_NETWORK _socialNetwork)
	{
		switch(_socialNetwork)
		{
			case SOCIAL_NETWORK.FACEBOOK:
				ZaltevikAnalyticsManager.instance.TrackEvent("Santa Roll", "ShareFacebookPopupLost", "Launch", 0);
				shareOnFacebook(ZaltevikConstants.DESCRIPTION, getLostMessage());
				break;
			case SOCIAL_NETWORK.TWITTER:
				ZaltevikAnalyticsManager.instance.TrackEvent("Santa Roll", "ShareTwitterPopupLost", "Launch", 0);
				shareOnTwitter(getLostMessage());
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Posts a message for sharing
	/// </summary>
	/// <param name='_socialNetwork'>
	/// The social network
	/// </param>
	public void PostShare(SOCIAL_NETWORK _socialNetwork)
	{
		switch(_socialNetwork)
		{
			case SOCIAL_NETWORK.FACEBOOK:
				ZaltevikAnalyticsManager.instance.TrackEvent("Santa Roll", "ShareFacebookMenu", "Launch", 0);
				shareOnFacebook(ZaltevikConstants.DESCRIPTION, getShareMessage());
				break;
			case SOCIAL_NETWORK.TWITTER:
				ZaltevikAnalyticsManager.instance.TrackEvent("Santa Roll", "ShareTwitterMenu", "Launch", 0);
				shareOnTwitter(getShareMessage());
				break;
			default:
				break;
		}
	}

	
	/// <summary>
	/// Shares on facebook.
	/// </summary>
	/// <param name='_description'>
	/// The description.
	/// </param>
	/// <param name='_message'>
	/// The message.
	/// </param>
	private void shareOnFacebook(string _description, string _message)
	{
		zaltevik.ZaltevikWrapper.getInstance().shareOnFacebook(
			ZaltevikUtil.GetFacebookURLImage(),
			getLinkToShare()+"f",
			_description,
			_message		
		);
	}
	
	/// <summary>
	/// Shares on twitter.
	/// </summary>
	/// <param name='_message'>
	/// The message.
	/// </param>
	private void shareOnTwitter(string _message)
	{
		// Twitter takes one string, so the message and link are joined by a space. The link ends
		// in "at", where Facebook's ends in "af".
		zaltevik.ZaltevikWrapper.getInstance().shareOnTwitter(_message+" "+getLinkToShare()+"t");
	}
	
	/// <summary>
	/// Get the share link
	/// </summary>
	/// <returns>The link with information about tracking</returns>
	public string getLinkToShare()
	{
		// Callers append a per-network letter after this "a", so anything appended here must stay
		// before that letter.
		return ZaltevikConstants.URL_LINK_STORE+"a";
	}
	
	/// <summary>
	/// Get the message when the player lost a level
	/// </summary>
	/// <returns>
	/// The lost message
	/// </returns>
	private string getLostMessage()
	{
		return ZaltevikConstants.MESSAGE_LOST+" playing Santa Roll";
	}
	
	/// <summary>
	/// Get the message when the player won a level
	/// </summary>
	/// <returns>
	/// The win message
	/// </returns>
	private string getWinMessage()
	{
		return ZaltevikConstants.MESSAGE_WIN+" playing Santa Roll";
	}
	
	/// <summary>
	/// Get the message when the player shares the game
	/// </summary>
	/// <returns>The share message</returns>
	public string getShareMessage()
	{
		return "You should try Santa Roll on the Android Market!";
	}
}
