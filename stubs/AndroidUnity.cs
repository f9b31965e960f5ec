// Stand-in for AndroidUnity, the bridge to the Android ads: no device; each ad asked for is logged and counted.
using UnityEngine;

public class AndroidUnity
{
    public static readonly AndroidUnity Instance = new();
    public int adsAsked;

    public void ShowAd()
    {
        adsAsked++;
        Debug.Log("AndroidUnity: ad " + adsAsked + " asked for");
    }
}
