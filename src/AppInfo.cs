/*
 * Holds per-project settings as static strings: app name, Android package id, analytics and ads
 * ids, Android version values and store rating links for Google Play and Amazon.
 */
using UnityEngine;


public class AppInfo 
{
	//change this for each project
	public static string appName = "SlotCar Getaway";
	public static string android_name = "com.oblelor.slotcargetaway";
	
	public static string UnityAnalyticsProjectID  = "YOUR_UNITY_ANALYTICS_PROJECT_ID";

	public static string UnityAdsID_Android = "YOUR_UNITY_ADS_ID_ANDROID";
	public static string UnityAdsID_IOS = "YOUR_UNITY_ADS_ID_IOS";
	
	public static string Android_Bundle_Version = "1.01";
	public static string Android_Version_Code = "2";
	
	
	/// <summary>
	/// The Google Play link repeats the package id from android_name.
	/// </summary>
	public static string GooglePlay_Ratings_URL = "market://details?id=com.oblelor.slotcargetaway";
	public static string Amazon_Ratings_URL = "amzn://apps/android?asin=YOUR_AMAZON_ASIN";
	

}
