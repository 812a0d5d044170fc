// Stand-ins for the ad and analytics services: Unity Ads (UnityEngine.Advertisements), Unity
// Analytics (UnityEngine.Analytics) and the Google Mobile Ads plugin's classes that
// src/GoogleMobileAds lacks. No network: they print what they are given.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool m_Ready;
        // What a shown video ends with; a test may set Skipped or Failed.
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode)
        {
            // Ready at once and testMode is ignored, while real Unity Ads becomes ready only after
            // it has fetched an ad.
            m_Ready = true;
            Console.WriteLine("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady() { return m_Ready; }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Advertisement.Show: " + result);
            // The callback runs before Show returns and readiness is not checked, while the real
            // service reports the result only when the video ends.
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum Gender { Male, Female, Unknown }

    public static class Analytics
    {
        // The last custom event, for a test to read.
        public static string lastEventName;
        public static IDictionary<string, object> lastEventData;

        public static void SetUserGender(Gender gender) { Console.WriteLine("Analytics gender " + gender); }
        public static void SetUserBirthYear(int year) { Console.WriteLine("Analytics birth year " + year); }
        public static void SetUserId(string id) { Console.WriteLine("Analytics user " + id); }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            lastEventName = customEventName;
            lastEventData = eventData;
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, object> p in eventData) parts.Add(p.Key + "=" + p.Value);
            Console.WriteLine("Analytics " + customEventName + " " + string.Join(" ", parts));
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    // Loads at once when asked; Show opens and closes the ad and uses it up.
    public class InterstitialAd
    {
        readonly string m_AdUnitId;
        bool m_Loaded;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public InterstitialAd(string adUnitId) { m_AdUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            m_Loaded = true;
            if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return m_Loaded; }

        public void Show()
        {
            if (!m_Loaded) return;
            m_Loaded = false;
            Console.WriteLine("Interstitial shown: " + m_AdUnitId);
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            if (AdClosing != null) AdClosing(this, EventArgs.Empty);
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
    }
}
