// Stand-in for the Heyzap ad service: one rewarded video that Fetch makes ready and Show plays
// at once to the end. No ad network is reached.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options) { }

        public static void ShowMediationTestSuite() { Console.WriteLine("[ad] mediation test suite"); }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;
        static bool ready;

        public static void Fetch() { ready = true; }

        public static bool IsAvailable() { return ready; }

        /// <summary>Plays the ready video and tells the listener it was watched; with none ready, does nothing.</summary>
        public static void Show()
        {
            if (!ready) return;
            ready = false;
            Console.WriteLine("[ad] rewarded video");
            if (listener != null) listener("incentivized_result_complete", "");
        }

        public static void SetDisplayListener(AdDisplayListener listener) { HZIncentivizedAd.listener = listener; }
    }
}
