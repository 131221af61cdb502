/*
 * Wraps the AdMob Android plugin in one object kept across scene loads, with all of its state held
 * in static fields. Awake sets up and shows a bottom banner and requests the first interstitial.
 * After ShowFullScreen, Update waits 1 s and then requests the next one. Show and hide calls are
 * ignored when the banner is already in the asked-for state.
 */
using UnityEngine;

public class LunarAdmob : MonoBehaviour {
    private static string PublisherID = "YOUR_ADMOB_PUBLISHER_ID";


    static bool isShowBanner = false;


    protected void Awake() {
        AdMobAndroid.init(PublisherID);
        AdMobAndroid.createBanner(AdMobAndroidAd.Standard_Banner, AdMobAdPlacement.Bottom_Center);
        ShowBanner();
        AdMobAndroid.requestInterstital(PublisherID);
        CheckIntersRequest = true;
        // -1 is Unity's SleepTimeout.NeverSleep value, so the screen stays on while the game runs.
        Screen.sleepTimeout = -1;
        DontDestroyOnLoad(gameObject);
    }
    protected void Start() {
    }
    /// <summary>
    /// False means an interstitial has been shown and a new request is waiting for the countdown.
    /// </summary>
    static bool CheckIntersRequest = false;
    static float countWaitInters = 0;
    protected void Update() {
        // Counts down from the 1 s set in ShowFullScreen, then requests a new interstitial once.
        if (!CheckIntersRequest) {
            countWaitInters -= Time.deltaTime;
            if (countWaitInters <= 0) {
                AdMobAndroid.requestInterstital(PublisherID);
                CheckIntersRequest = true;
            }
        }
    }

    public static void ShowBanner() {
        if (isShowBanner)
            return;

        isShowBanner = true;

        Debug.Log("ShowBanner");

        AdMobAndroid.refreshAd();
        AdMobAndroid.hideBanner(false);
    }
    public static void HideBanner() {
        if (!isShowBanner)
            return;

        isShowBanner = false;

        AdMobAndroid.hideBanner(true);
    }
    static bool isShowIntersOnStart = false;
    /// <summary>
    /// Shows an interstitial only the first time; the static flag blocks any later calls.
    /// </summary>
    void LoadFinished() {
        if (isShowIntersOnStart)
            return;
        AdMobAndroid.displayInterstital();
        isShowIntersOnStart = true;

    }
    /// <summary>
    /// Marks the interstitial as used and starts the 1 s wait before Update requests the next one.
    /// </summary>
    public static void ShowFullScreen() {
        AdMobAndroid.displayInterstital();
        CheckIntersRequest = false;
        countWaitInters = 1;
    }
}
