/*
 * Builds the Play Store page link from the application identifier. RateUs opens the link, and the
 * share method sends it in a plain text through an Android send intent started on the Unity
 * activity.
 */
using UnityEngine;

public class ShareAndRate : MonoBehaviour
{
    string StoreUrl()
    {
        return "https://play.google.com/store/apps/details?id=" + Application.identifier;
    }

    public void RateUs()
    {
        Application.OpenURL(StoreUrl());
    }

    /// <summary>
    /// Shares a line of text with the store link through Android's ACTION_SEND intent.
    /// </summary>
    public void OnAndroidTextSharingClick()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // The intent's setters return the intent itself, so the results are dropped and the same
        // intentObject collects the action, the type and the text.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Find the hidden words with me: " + StoreUrl());
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is the running Unity activity, which is asked to start the send intent.
        AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
