// Stand-in for the phone plug-in (Android/iOS wrapper): device facts come from this machine, shares and sign-in
// are printed, and the store answers "not paid" (only a test's own call to markNoMoreAdsPaid changes that).
using System;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace zaltevik
{
	public class ZaltevikWrapper
	{
		public static bool compileWithoutWrapper;
		private static ZaltevikWrapper sInstance;
		private bool mNoMoreAdsPaid;
		public string lastShare;

		public static ZaltevikWrapper getInstance() { return sInstance ?? (sInstance = new ZaltevikWrapper()); }

		public string getDeviceUDID() { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		public string getPackageName() { return "com.zaltevik.santaroll"; }
		public int getVersionCode() { return 1; }
		public bool isNetworkReachable() { return NetworkInterface.GetIsNetworkAvailable(); }
		public string getLanguage() { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }
		public string getCountry() { return RegionInfo.CurrentRegion.TwoLetterISORegionName; }
		public string getDeviceModel() { return Environment.OSVersion.Platform + "-" + RuntimeInformation.OSArchitecture; }
		public string getInstallerPackageName() { return "none"; }

		public void shareOnFacebook(string _image, string _link, string _description, string _message)
		{
			share("Facebook: " + _message + " | " + _description + " | " + _link + " | " + _image);
		}

		public void shareOnTwitter(string _message) { share("Twitter: " + _message); }

		private void share(string _post)
		{
			lastShare = _post;
			Console.WriteLine("share " + _post);
		}

		public void signIn() { Console.WriteLine("sign-in: no account service on this machine"); }
		public void showMoreGames() { Console.WriteLine("more games: no store on this machine"); }
		public void buyNoMoreAds() { Console.WriteLine("store: no more ads not paid"); }
		public bool isNoMoreAdsPurchased() { return mNoMoreAdsPaid; }
		public void markNoMoreAdsPaid(bool _paid) { mNoMoreAdsPaid = _paid; }
	}
}
