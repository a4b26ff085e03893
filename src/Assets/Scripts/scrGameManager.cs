/*
 * Persistent game-wide manager: it keeps the gem balance in PlayerPrefs and mirrors it into every
 * Text tagged GemShow, runs rewarded ads through TaplighInterface with a cooldown stored as day,
 * hour and minute, and redeems gift codes through a web API. Awake publishes the instance through
 * _Instance and keeps the object across scene loads, then Start loads FirstMenu and starts the ad
 * and OneSignal SDKs. Shop ads, purchases and gift codes all go through AddGem, whose Gem setter
 * saves the balance and refreshes the labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class scrGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and used by other scripts to reach the manager, so it is null until this
    /// object's Awake has run, and a second manager would overwrite it.
    /// </summary>
    public static scrGameManager _Instance;
    int gem;
    public int Gem
    {
        get
        {
            // Every read reloads from PlayerPrefs and overwrites the gem field, so the saved value
            // is the one that counts; a missing key reads as 0.
            return gem = PlayerPrefs.GetInt("Gem");
        }

        set
        {
            gem = value;
            // Saving before SetGem matters because SetGem reads Gem back from PlayerPrefs to fill
            // the labels.
            PlayerPrefs.SetInt("Gem", gem);
            SetGem();
        }
    }
    /// <summary>
    /// Minimum number of minutes between rewarded ads, compared against the saved stamp in
    /// AllowShowTapsell.
    /// </summary>
    public int delayPlayTapsell = 15;
    public UnityEvent finishEvent;
    public GameObject shop_Panel;
    public GameObject noCoin_Panel;
    public AudioSource giveCoin;
    public Button tapsellBtn;
    public bool showTutorial_Lamp;
    public bool showTutorial_Egg;
    public bool showTutorial_CutTimber;
    [Header("-> Gift Code")]
    public InputField codeIF;
    public Text messageTxt;
    public GameObject messagePanel;
    public GameObject loadingPanel;
    public const string Token = "YOUR_TAPLIGH_TOKEN";
    public const string UnitCode = "YOUR_TAPLIGH_UNIT_CODE";

    void Awake()
    {
        _Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        Application.LoadLevel("FirstMenu");
        TaplighInterface.Instance.InitializeTapligh(Token);
        SceneManagerScript.instance.LoadScene("FirstMenu");
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
                       .HandleNotificationOpened(HandleNotificationOpened)
                       .EndInit();

        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
    }
    // Gets called when the player opens the notification.
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }
    void CheckTapsell()
    {
    }
    void ShowTapsellAd()
    {
        TaplighInterface.Instance.LoadAd(UnitCode);
        // Plain assignment replaces any earlier load listener, so only the newest one shows the
        // ad.
        TaplighInterface.Instance.OnLoadReadyListener = (_result) =>
        {
            TaplighInterface.Instance.ShowAd(UnitCode);
            print(_result);
        };
    }
    public void PlayTapsell(System.Action _reward = null)
    {
        // Assignment replaces any earlier reward callback, so if PlayTapsell runs twice before a
        // reward arrives only the second _reward fires; a null _reward grants nothing.
        TaplighInterface.Instance.OnRewardReadyListener = (_result) =>
        {
            if (_reward != null)
                _reward();
        };
        ShowTapsellAd();
    }
    public void ShowTapselInShop()
    {
        print("ShowVideo");
        PlayTapsell(() =>
        {
            AddGem(100);
            // The cooldown stamp is written only after the reward is granted, so an ad that never
            // rewards does not start the wait.
            SetBtnTime();
        });
    }
    [ContextMenu("SetTapsellTime")]
    void SetBtnTime()
    {
        // Only day of month, hour and minute are kept; AllowShowTapsell rebuilds the gap from
        // these three values.
        PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
        PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
        PlayerPrefs.SetInt("Minutes", System.DateTime.Now.Minute);
    }
    bool AllowShowTapsell()
    {

        print(PlayerPrefs.GetInt("Day") + "-" + PlayerPrefs.GetInt("Hour") + "-" + PlayerPrefs.GetInt("Minutes"));
        System.DateTime now = System.DateTime.Now;
        // A negative day difference means the stamp is from an earlier month, so each pass adds
        // the length of one more previous month. Example: stamp 28 Feb 23:50 in a non-leap year,
        // now 2 Mar 10:00: days = 2 - 28 = -26, plus 28 gives 2; elapsed = 2*1440 + (10-23)*60 +
        // (0-50) = 2050 minutes.
        int days = now.Day - PlayerPrefs.GetInt("Day");
        for (int month = -1; days < 0; month--)
        {
            days += System.DateTime.DaysInMonth(now.AddMonths(month).Year, now.AddMonths(month).Month);
        }
        int elapsedMinutes = days * 1440 + (now.Hour - PlayerPrefs.GetInt("Hour")) * 60 + now.Minute - PlayerPrefs.GetInt("Minutes");
        print(elapsedMinutes);

        // With no stamp saved all three keys read 0, so elapsed is at least 1440 minutes and the
        // default delay of 15 is passed.
        if (elapsedMinutes < delayPlayTapsell)
        {
            return false;
        }
        return true;
    }
    public void AddGem(int Count, bool allowPlayMusic)
    {
        Gem += Count;
        // Negative counts, as used for spending, never play the coin sound; this overload also
        // lets a caller silence a gain.
        if (Count >= 0 && allowPlayMusic)
            giveCoin.Play();
    }
    public void AddGem(int Count)
    {
        Gem += Count;
        if (Count >= 0)
            giveCoin.Play();
    }
    public void SetGem()
    {
        // Only active objects carrying the tag are found, and each is expected to have a Text
        // component.
        GameObject[] gemObject = GameObject.FindGameObjectsWithTag("GemShow");
        for (int i = 0; i < gemObject.Length; i++)
            gemObject[i].GetComponent<Text>().text = Gem.ToString();
    }


    public bool BuyGem(int _count)
    {
        // On success the price goes through AddGem as a negative count, so it is saved and shown
        // but silent; otherwise the no-coin panel opens and nothing is charged.
        if (Gem >= _count)
        {
            AddGem(-_count);
            return true;
        }
        noCoin_Panel.SetActive(true);
        return false;
    }
    [ContextMenu("Open Game")]
    public void OpenGame()
    {
        // Editor menu shortcut that unlocks levels and mini-games through the static
        // GameStateScript fields, which this file does not save.
        GameStateScript.maxLevelOpenedInMiniGameElectric = 2;
        GameStateScript.maxLevelOpenedInMiniGamePlumber = 2;
        GameStateScript.maxLevelOpenedInMiniGameCaroetry = 1;

        GameStateScript.isMiniGameLampsOpened= true;
        GameStateScript.isMiniGameRunnerOpened = true;

        print("Add Gem");
    }
    [ContextMenu("AddGem")]
    public void AddGem()
    {
        AddGem(10000);
        print("Add Gem");
    }
    [ContextMenu("DElete Data")]
    public void Dlete()
    {
        // Wipes every PlayerPrefs key, including Gem, the ad stamp and the list of redeemed gift
        // codes.
        PlayerPrefs.DeleteAll();
    }
    public void exitShop()
    {
        shop_Panel.SetActive(false);
    }
    public void SetTapsell()
    {
        // The ad button is enabled only once delayPlayTapsell minutes have passed since the last
        // rewarded ad.
        tapsellBtn.interactable = AllowShowTapsell();
    }

    #region Gift Code
    public void GiftCode()
    {
        // The offline check only avoids sending a request; a request that still fails is handled
        // in CheckCode.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            messagePanel.SetActive(true);
            messageTxt.text = "ﺖﺳﺍ ﻊﻄﻗ ﺖﻧﺮﺘﻨﯾﺍf";
        }
        else
        {
            loadingPanel.SetActive(true);
            StartCoroutine(CheckCode());
        }
    }
    IEnumerator CheckCode()
    {

        // The typed code is URL-escaped before being appended as the query value.
        WWW www = new WWW("http://giftcodes.example/api/UseCode?code=" + WWW.EscapeURL(codeIF.text));

        yield return www;
        // A transport error leaves result null, which falls to the else branch and shows the same
        // fixed text as the offline case.
        CallBack result = string.IsNullOrEmpty(www.error) ? JsonUtility.FromJson<CallBack>(www.text) : null;
        print(www.text);
        if (result != null && result.status == 1)
        {
            loadingPanel.SetActive(false);
            messagePanel.SetActive(true);

            string title = string.Empty;
            string coin = string.Empty;
            // The message is split at its first underscore: characters before it form the title,
            // those after it the gem amount. Example: "Welcome_250" gives title "Welcome" and coin
            // "250". With no underscore index is -1, so the whole message goes to coin and the
            // title stays empty.
            int index = result.message.IndexOf('_');

            for (int i = 0; i < result.message.Length; i++)
            {
                if(i<index)
                {
                    title += result.message[i];
                }
                else if(i > index)
                {
                    coin += result.message[i];
                }
            }
            // Redeemed codes are saved as one string with a leading comma; wrapping both sides in
            // commas makes the lookup match whole codes only. Example: stored ",AB,XY" is checked
            // as ",,AB,XY," so "XY" matches but "X" does not.
            if (("," + PlayerPrefs.GetString("Gift") + ",").IndexOf("," + codeIF.text + ",")==-1)
            {
                messageTxt.text = title;
                // int.Parse throws unless the amount part is an integer, and then the code is not
                // recorded as redeemed.
                AddGem(int.Parse(coin));
                PlayerPrefs.SetString("Gift", PlayerPrefs.GetString("Gift") + "," + codeIF.text);
            }
            else
            {
                messageTxt.text = "ﺪﯾﺍ ﻩﺩﺮﮐ ﻩﺩﺎﻔﺘﺳﺍ ﺪﮐ ﻦﯾﺍ ﺯﺍ ﻼﺒﻗ";
                
            }
        }
        else
        {
            loadingPanel.SetActive(false);
            messagePanel.SetActive(true);
            // A status other than 1 shows the server's own message text.
            messageTxt.text = result != null ? result.message : "ﺖﺳﺍ ﻊﻄﻗ ﺖﻧﺮﺘﻨﯾﺍf";
        }
    }
    #endregion
    #region Classes
    
    public class Code
    {
        public string title;
        public int countUse;
        public string code;
    }
    /// <summary>
    /// Shape of the API's JSON reply; CheckCode treats status 1 as success and reads the message as
    /// title_amount.
    /// </summary>
    public class CallBack
    {
        public int status;
        public string message;
    }
    #endregion
}
