/*
 * Caches a Chartboost home-screen interstitial, waits five seconds, then shows it, logging the
 * time before and after.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class ShowAd : MonoBehaviour {

	void Start () 
    {
        StartCoroutine(Ad());
	}

    IEnumerator Ad()
    {
        print(Time.time);
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);

        yield return new WaitForSeconds(5f); // жда секунды

        Chartboost.showInterstitial(CBLocation.HomeScreen);

        print(Time.time);
    }
}
