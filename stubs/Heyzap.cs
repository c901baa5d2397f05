// Stand-in for the Heyzap ad SDK: it shows no ads and prints a line for what it would do.
using System;

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int flags) => Console.WriteLine("[Heyzap] start for publisher " + publisherId);
	}

	public static class HZInterstitialAd {
		public static void Fetch () => Console.WriteLine("[Heyzap] fetch an interstitial ad");
		public static void show () => Console.WriteLine("[Heyzap] show an interstitial ad");
	}

	public static class HZVideoAd {
		public static void Fetch () => Console.WriteLine("[Heyzap] fetch a video ad");
	}
}
