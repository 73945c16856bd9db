// Stand-in for the ad, in-app and cross-promotion services, which are not rebuilt: each call prints
// what it would show.
using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
    public void showInterstitialAd() { Debug.Log("Ad: interstitial"); }
    public void showMoreApps() { Debug.Log("Ad: more apps"); }
    public void showRateUs() { Debug.Log("Ad: rate us"); }
    public void ShowPrivacyPolicy() { Debug.Log("Ad: privacy policy"); }
}

public class CrossPromotion : MonoBehaviour
{
    public void showCPInterstatial() { Debug.Log("Cross-promotion: interstitial"); }
    public void showCPIcon() { Debug.Log("Cross-promotion: icon shown"); }
    public void hideCPIcon() { Debug.Log("Cross-promotion: icon hidden"); }
}
