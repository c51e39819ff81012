// Stand-in for the Unity Ads service, not its code: no ad is fetched; a shown ad is only reported.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool isReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Engine.Log ("ad shown");
		}
	}
}
