// Stand-in for the Chartboost ad SDK: an interstitial request prints one line; no ad is shown.
namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { UnityEngine.Debug.Log("[ad] interstitial at " + location); }
	}
}
