/*
 * Holds build and ad network settings as public static strings that last for the app's whole run.
 * They cover an analytics build number, a config file name, a platform name, and the app, unit and
 * zone identifiers for each ad network. Nothing in this class reads them.
 */
using UnityEngine;

public class AdsSettings
{
    //STATISTIC/ANALYTIC
    public static string analitycsBuildNumber = "1.1";
    public static string configFile = string.Empty;

    //ADS
    public static  string platform = "Android";

    public static string interstitialAdmob = "ADMOB_INTERSTITIAL_UNIT_ID";
    public static string unityAdsId = "UNITY_ADS_GAME_ID";
    public static string chartboostAppId = "CHARTBOOST_APP_ID";

    public static string chartboostAppSignature = "CHARTBOOST_APP_SIGNATURE";
    public static string revmobAppId = "REVMOB_APP_ID";
    public static string vungleAppId = "VUNGLE_APP_ID";

    //AdColony
    public static string adColonyAppVersion = "1.0";
    public static string adColonyAppId = "ADCOLONY_APP_ID";
    public static string adColonyInterstitialZoneString = "ADCOLONY_INTERSTITIAL_ZONE_ID";
    public static string adColonyRewardedZoneString = "ADCOLONY_REWARDED_ZONE_ID"; 
}
