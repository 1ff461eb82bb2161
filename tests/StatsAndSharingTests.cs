using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using zaltevik;

public class StatsAndSharingTests
{
	// a stats server on this machine, reached as the proxy of the stats address; it keeps each request line
	private static List<string> startStatsServer(out int _port)
	{
		List<string> requests = new List<string>();
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		_port = ((IPEndPoint)server.LocalEndpoint).Port;
		// The loop serves one connection at a time and never stops. Each answer closes its
		// connection.
		Task.Run(() =>
		{
			while(true)
				using(TcpClient client = server.AcceptTcpClient())
				using(StreamReader reader = new StreamReader(client.GetStream()))
				{
					string line = reader.ReadLine();
					// This skips the headers, up to the blank line that ends them.
					while(reader.ReadLine().Length > 0) {}
					lock(requests) requests.Add(line);
					byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
					client.GetStream().Write(answer, 0, answer.Length);
				}
		});
		return requests;
	}

	private static void frames(int _count)
	{
		for(int i = 0; i < _count; i++)
			EngineHost.Frame();
	}

	[Fact]
	public void StatsAreKeptWhenTheHostIsUnknownAndSentAtTheNextStart()
	{
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		// DefaultProxy is process-wide, so it is restored in finally even when an assert fails.
		IWebProxy proxy = HttpClient.DefaultProxy;
		try
		{
			// With this address-less proxy the send is expected to fail, so the stat stays saved.
			HttpClient.DefaultProxy = new WebProxy();
			Program.buildScene("World1Level1");
			frames(10);
			ZaltevikGameManager.instance.finishGameAndLose();
			frames(60);
			Assert.Contains("/update/game/level?world=1&level=1&star=0&time=", PlayerPrefs.GetString("SEND_LEVEL_STAT"));

			int port;
			List<string> requests = startStatsServer(out port);
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
			ZaltevikStatsManager.instance.StartSendApplicationData();
			ZaltevikStatsManager.instance.sendAllSavedData();
			frames(60);
			Assert.Equal("", PlayerPrefs.GetString("SEND_LEVEL_STAT"));
			// The state is sent as the enum's integer value.
			Assert.Contains(requests, r => r.StartsWith("GET http://stats.example/update/game/level?world=1&level=1&star=0&time=") && r.Contains("&state=" + (int)ZaltevikGameManager.GAME_STATE.LOST + "&udid=") && r.Contains("&network="));
			Assert.Contains(requests, r => r.StartsWith("GET http://stats.example/update/application/launch?package=com.zaltevik.santaroll&version=1&udid=") && r.Contains("&lang=") && r.Contains("&model=") && r.Contains("&installedFrom=none"));
		}
		finally
		{
			HttpClient.DefaultProxy = proxy;
		}
	}

	[Fact]
	public void SharesHandTheWrapperTheMessageAndAreTracked()
	{
		EngineHost.Reset();
		// Fixed constants make the messages predictable. Each network appends its own suffix to
		// the store link, "af" or "at".
		ZaltevikConstants.DESCRIPTION = "Help santa";
		ZaltevikConstants.URL_LINK_STORE = "http://store.example/sr";
		ZaltevikWrapper wrapper = ZaltevikWrapper.getInstance();
		List<string> events = ZaltevikAnalyticsManager.instance.events;

		ZaltevikSocialManager.instance.PostMessageWin(ZaltevikSocialManager.SOCIAL_NETWORK.FACEBOOK);
		Assert.Equal("Facebook: " + ZaltevikConstants.MESSAGE_WIN + " playing Santa Roll | Help santa | http://store.example/sraf | " + ZaltevikUtil.GetFacebookURLImage(), wrapper.lastShare);
		Assert.Equal("ShareFacebookPopupWin", events[events.Count - 1]);

		ZaltevikSocialManager.instance.PostMessageLost(ZaltevikSocialManager.SOCIAL_NETWORK.TWITTER);
		Assert.Equal("Twitter: " + ZaltevikConstants.MESSAGE_LOST + " playing Santa Roll http://store.example/srat", wrapper.lastShare);
		Assert.Equal("ShareTwitterPopupLost", events[events.Count - 1]);

		ZaltevikSocialManager.instance.PostShare(ZaltevikSocialManager.SOCIAL_NETWORK.TWITTER);
		// A menu share uses fixed text with neither description nor image.
		Assert.Equal("Twitter: You should try Santa Roll on the Android Market! http://store.example/srat", wrapper.lastShare);
		Assert.Equal("ShareTwitterMenu", events[events.Count - 1]);
	}
}
