/*
 * Runs the lobby screen, where play credits gate the start button and watching ads earns more
 * credits. Credits live in the XmlCoin singleton's first CharacterCoin and are written to disk on
 * every change. Awake sets up Unity Ads, loads the saved credit and requests the first AdMob
 * interstitial. Update then shows each ad button only while its ad is ready. After each change,
 * SaveXmlData writes the credit and LoadXmlData reads it back to refresh the label and start
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
using GoogleMobileAds;
using GoogleMobileAds.Api;

using UnityEngine.Advertisements;

public class AdmobLobbyScript : MonoBehaviour {


    public GameObject _BtnUnityAds;

    public GameObject _BtnUnityAdmob;

    /// <summary>
    /// In-memory credit count, kept in step with XmlCoin's first record by SaveXmlData and
    /// LoadXmlData.
    /// </summary>
    int iCredit;

    public Text CreditText;

    public GameObject StartButton;

    /// <summary>
    /// Replaced by a new object on every RequestInterstitial call; Update reads it each frame, so
    /// it must be set in Awake first.
    /// </summary>
    InterstitialAd interstitial;


    public void OnStage(){
		// With zero credits nothing happens; with 1 the count drops to 0, is saved, and scene 1
		// loads.
		if(iCredit > 0)
        {
            iCredit--;
            SaveXmlData();
            Application.LoadLevel(1);
        }
    }

    public void OnArmorStage()
    {        
         Application.LoadLevel(2);        
    }

    public void OnWeaponStage()
    {        
        Application.LoadLevel(3);        
    }


    void LoadXmlData()
    {
        // Clearing first means a missing file leaves the list empty instead of holding old
        // records, which triggers the default record below.
        XmlCoin.inst().m_Data.Clear();
        XmlCoin.inst().GetLoadData();

        if (XmlCoin.inst().m_Data.Count == 0)
        {
            CharacterCoin CC = new CharacterCoin();
            // A first run, with no saved file, starts with 2 credits and writes that file at once.
            CC.CREDIT = 2;
            XmlCoin.inst().m_Data.Add(CC);
            XmlCoin.inst().SetSaveData();
        }

        iCredit = XmlCoin.inst().m_Data[0].CREDIT;
        
        CreditText.text = "CREDIT " + iCredit.ToString();

        // The start button is shown only while at least one credit remains.
        if(iCredit>0)
        StartButton.SetActive(true);
        else
        StartButton.SetActive(false);
    }

    void SaveXmlData()
    {        
        // Reloads from disk so only the first record's CREDIT changes before the list is written
        // back; this assumes LoadXmlData has already made sure a record exists.
        XmlCoin.inst().GetLoadData();
        XmlCoin.inst().m_Data[0].CREDIT = iCredit;
        XmlCoin.inst().SetSaveData();
    }

    void Awake()
    {
        // The second argument turns Unity Ads test mode off.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        // Must be set before any OnBtnUnityAds call so the result reaches the credit callback.
        _ShowOpt.resultCallback = OnAdsShowResultCallBack;
        UpdateButton();
      
        LoadXmlData();

        RequestInterstitial();
    }

    void OnAdsShowResultCallBack(ShowResult result)
    {
        // Only a finished view pays: 0 credits becomes 3 and the start button appears; skipped or
        // failed views change nothing.
        if(result == ShowResult.Finished)
        {
            iCredit+=3;

            SaveXmlData();
            // Reloading refreshes the credit text and the start button from the saved value.
            LoadXmlData();
        }

    }

    void UpdateButton()
    {
        // SetActive is called only when visibility has to change, not every frame.
        if (_BtnUnityAds.activeSelf != Advertisement.IsReady())
        {
            _BtnUnityAds.SetActive(Advertisement.IsReady());
        }
    }

    ShowOptions _ShowOpt = new ShowOptions();
	public void OnBtnUnityAds()
    {
        // A null placement shows the default Unity Ads placement.
        Advertisement.Show(null, _ShowOpt);
    }


    void Update()
    {
        UpdateButton();

        // After OnBtnUnityAdMob swaps in a fresh unloaded interstitial, this hides the AdMob
        // button until the new ad loads.
        if (_BtnUnityAdmob.activeSelf != interstitial.IsLoaded())
        {
            _BtnUnityAdmob.SetActive(interstitial.IsLoaded());
        }
    }

    public void OnBtnUnityAdMob()
    {
        interstitial.Show();
        // The credit is granted when Show is called, without waiting for any ad event.
        iCredit++;

        SaveXmlData();
        LoadXmlData();
        // An interstitial is shown once, so a new one is created and loaded for the next press.
        RequestInterstitial();
    }


    void RequestInterstitial()
    {

        // Every call builds a new InterstitialAd and registers all six handlers on it.
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }

    // Returns a default ad request.
    AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
