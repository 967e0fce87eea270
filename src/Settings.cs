/*
 * Handles the settings-scene buttons: returning to the game, opening other apps or their store
 * pages, the Facebook page, the rating page and a support mail. The three dictionaries share short
 * app codes as keys. On iOS an app is opened through its URL scheme when that works, and otherwise
 * through its entry in iosUrls.
 */
using UnityEngine;
using System.Collections.Generic;

public class Settings : UnityEngine.MonoBehaviour
{
    static Dictionary<string, string> androidUrls = new Dictionary<string, string>() {
        {"AT", "https://play.google.com/store/apps/details?id=cz.evretec.animaltrain"},
        {"PG", "https://play.google.com/store/apps/details?id=cz.evretec.playground"},
        {"ST", "https://play.google.com/store/apps/details?id=cz.evretec.safaritrain"},
        {"TtT", "https://play.google.com/store/apps/details?id=cz.evretec.tonythetruck"},
        {"Vroom", "https://play.google.com/store/apps/details?id=cz.evretec.vroom"}
    };
    static Dictionary<string, string> iosSchemes = new Dictionary<string, string>() {
        {"AT", "yomioanimaltrain"},
        {"PaS", "yomiomusic"},
        {"PG", "yomioplayground"},
        {"SS", "yomiosantassleigh"},
        {"ST", "yomiosafaritrain"},
        {"TtT", "yomiotonythetruck"},
        {"Vroom", "yomiovroom"}
    };
    static Dictionary<string, string> iosUrls = new Dictionary<string, string>() {
        {"AT", "https://ad.apps.fm/YOUR_AT_LINK_ID"},
        {"PaS", "https://ad.apps.fm/YOUR_PAS_LINK_ID"},
        {"PG", "yomioplayground://"},
        {"SS", "https://ad.apps.fm/YOUR_SS_LINK_ID"},
        {"ST", "https://ad.apps.fm/YOUR_ST_LINK_ID"},
        {"TtT", "https://ad.apps.fm/YOUR_TTT_LINK_ID"},
        {"Vroom", "https://ad.apps.fm/YOUR_VROOM_LINK_ID"}
    };

    static string facebookUrl = "https://www.facebook.com/YOUR_PAGE";
    static string facebookAppUrl = "fb://profile/YOUR_PAGE_ID";
    static string rateUrlAndroid = "https://play.google.com/store/apps/details?id=cz.evretec.playground";
    static string rateUrlIos = "https://itunes.apple.com/app/idYOUR_APP_ID?mt=8";

    void Start()
    {
        // The leading slash makes Find look for Apps at the scene root; that object must exist, or
        // SetActive is called on null.
        GameObject.Find("/Apps/iOS").SetActive(false);
    }

    public void LoadGame()
    {
        Application.LoadLevel("Game");
    }

    public void OpenIosAT()
    {
        OpenIosUrl("AT");
    }
    public void OpenIosPaS()
    {
        OpenIosUrl("PaS");
    }
    public void OpenIosSS()
    {
        OpenIosUrl("SS");
    }
    public void OpenIosST()
    {
        OpenIosUrl("ST");
    }
    public void OpenIosTtT()
    {
        OpenIosUrl("TtT");
    }
    public void OpenIosVroom()
    {
        OpenIosUrl("Vroom");
    }

    /// <summary>
    /// The code must be a key in both iosSchemes and iosUrls, or the lookup throws
    /// KeyNotFoundException; "PaS" and "SS" appear only in the iOS tables.
    /// </summary>
    void OpenIosUrl(string app)
    {
        if (CanOpenUrl.CanOpenURL(iosSchemes[app] + "://"))
            Application.OpenURL(iosSchemes[app] + "://");
        else
            Application.OpenURL(iosUrls[app]);
    }

    public void OpenAndroidAT()
    {
        OpenAndroidUrl(androidUrls["AT"]);
    }
    public void OpenAndroidST()
    {
        OpenAndroidUrl(androidUrls["ST"]);
    }
    public void OpenAndroidTtT()
    {
        OpenAndroidUrl(androidUrls["TtT"]);
    }
    public void OpenAndroidVroom()
    {
        OpenAndroidUrl(androidUrls["Vroom"]);
    }

    void OpenAndroidUrl(string url)
    {
        Application.OpenURL(url);
    }

    public void OpenFacebook()
    {
        Application.OpenURL(facebookUrl);
    }

    public void OpenRate()
    {
        Application.OpenURL(rateUrlAndroid);
    }

    public void OpenSupport()
    {
        string to = "app@studio.example";
        // The escaped text goes in as the mail body despite the variable's name. It starts with
        // three empty lines and a separator, followed by the device model, OS, language and app
        // tag.
        string subject = EscapeURL("\r\n\r\n\r\n---\r\nDevice: " + SystemInfo.deviceModel + "\r\nSystem Version: " + SystemInfo.operatingSystem + "\r\nLanguage: " + Application.systemLanguage + "\r\nVersion: Playground (Unity)");
        Application.OpenURL("mailto:" + to + "?body=" + subject);
    }

    string EscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
