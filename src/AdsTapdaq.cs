/*
 * Shows one Tapdaq interstitial per process, as soon as one becomes available, unless ads were
 * removed by purchase. Start subscribes the availability, close and click handlers, sets the
 * static didTryToShow flag and keeps the object across scenes. A coroutine removes all three
 * handlers after TIME_OUT_TIME seconds, so an ad that becomes available later is never shown.
 */
using System.Collections;
using UnityEngine;

public class AdsTapdaq : MonoBehaviour
{

    /// <summary>
    /// How long availability is awaited. WaitForSeconds counts scaled time, so a timeScale of 0
    /// stops this clock.
    /// </summary>
    private const float TIME_OUT_TIME = 6f;//seconds

    void Start ()
    {

        //Don't add listenrs when remove ads purchased
        if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("AdsRemoved") && !didTryToShow)
        {
            Tapdaq.didCloseInterstitial += DismissedInterstitial;
            Tapdaq.didClickInterstitial += ClickedInterstitial;
            Tapdaq.hasInterstitialsAvailableForOrientation += LoadAd;
            StartCoroutine (TimeOut ());

            didTryToShow = true;

            DontDestroyOnLoad (gameObject);
        }
    }

    /// <summary>
    /// Static, so a second instance in a later scene does not subscribe again.
    /// </summary>
    static bool didTryToShow = false;

    IEnumerator TimeOut ()
    {
        yield return new WaitForSeconds (TIME_OUT_TIME);
        Tapdaq.didCloseInterstitial -= DismissedInterstitial;
        Tapdaq.didClickInterstitial -= ClickedInterstitial;
        Tapdaq.hasInterstitialsAvailableForOrientation -= LoadAd;
        Debug.Log ("Tapdaq ad timed out after seconds: " + TIME_OUT_TIME);

    }

    void LoadAd (string orientation)
    {
        Debug.Log ("Showing tapdaq interstitial in orientation: " + orientation);
        Tapdaq.ShowInterstitial ();
    }

    private void DismissedInterstitial ()
    {
        // Closing or clicking removes the availability handler, so a later availability event
        // cannot open a second ad.
        Tapdaq.hasInterstitialsAvailableForOrientation -= LoadAd;
        Debug.Log ("Tapdaq dismissed interstitial");
    }   

    private void ClickedInterstitial ()
    {
        Tapdaq.hasInterstitialsAvailableForOrientation -= LoadAd;
        Debug.Log ("Tapdaq clicked interstitial");
    }
}
