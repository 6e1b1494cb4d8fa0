// Stand-in for the i-mobile ad SDK, not the SDK: each call prints one line naming the spot, as there is no
// screen to show the ad on.
using UnityEngine;

public class IMobileSdkAdsUnityPlugin
{
    public static void registerFullScreen(string partnerId, string mediaId, string spotId)
    {
        Debug.Log("[ad] i-mobile registered full-screen spot " + spotId + " (partner " + partnerId + ", media " + mediaId + ")");
    }

    /// The object that receives the SDK's messages.
    public static void addObserver(string gameObjectName)
    {
        Debug.Log("[ad] i-mobile observer " + gameObjectName);
    }

    public static void start(string spotId)
    {
        Debug.Log("[ad] i-mobile started spot " + spotId);
    }

    public static void show(string spotId)
    {
        Debug.Log("[ad] i-mobile shown: full-screen spot " + spotId);
    }
}
