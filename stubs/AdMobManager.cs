// Stand-in for the ad service: no ads are shown. Each call is kept in SceneHost.Events, and an
// interstitial closes on the next frame, as if the player closed it. A skip asked for by then
// reveals a word.
using System.Collections;
using UnityEngine;

public class AdMobManager : MonoBehaviour
{
    public bool skip;

    public void showBannerAd() { SceneHost.Events.Add("ad: banner shown"); }

    public void hideBannerAd() { SceneHost.Events.Add("ad: banner hidden"); }

    public void showInterstitial()
    {
        SceneHost.Events.Add("ad: interstitial shown");
        StartCoroutine(CloseInterstitial());
    }

    IEnumerator CloseInterstitial()
    {
        yield return null;
        SceneHost.Events.Add("ad: interstitial closed");
        if (skip)
        {
            skip = false;
            FindObjectOfType<GameManager>().skb();
        }
    }
}
