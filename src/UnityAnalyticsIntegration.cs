/*
 * Starts the Unity Analytics SDK at Start, using the project ID from AppInfo.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
 
public class UnityAnalyticsIntegration : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        UnityAnalytics.StartSDK(AppInfo.UnityAnalyticsProjectID);        
    }
}
