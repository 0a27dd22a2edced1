// Stand-in for the Umeng analytics plug-in: each call writes one log line.
using UnityEngine;

namespace Umeng
{
    /// <summary>
    /// Only logs; the real plug-in reports these events for analytics.
    /// </summary>
    public static class GA
    {
        public static void StartLevel(string level) { Debug.Log("[Umeng] StartLevel " + level); }
        public static void FinishLevel(string level) { Debug.Log("[Umeng] FinishLevel " + level); }
        public static void FailLevel(string level) { Debug.Log("[Umeng] FailLevel " + level); }
    }

    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Debug.Log("[Umeng] Start " + appKey + " " + channelId);
        }
    }
}
