/*
 * Reports two custom analytics events: saveMe carries the stored orbsSpent count (0 if never
 * saved), and saveMeAd carries no data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour {

    public void SendAnalyticsSaveMe()
    {
        Analytics.CustomEvent("saveMe", new Dictionary<string, object>
        {
            { "orbsSpent", PlayerPrefs.GetInt("orbsSpent") }
        });
    }

    public void SendAnalyticsSaveMeAd()
    {
        Analytics.CustomEvent("saveMeAd", new Dictionary<string, object>());
    }
}
