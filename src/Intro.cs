/*
 * Keeps cross-scene state in the static Kernel class and runs the intro scene. For each of three
 * games, Kernel holds the chosen resource path for every character slot and a done flag. It also
 * holds the rewarded video ad and the time the last one was shown; game scenes write the slot
 * fields and pass through the ad gate in getRiche. Intro starts looping background music that
 * survives scene loads and animates the Play button. On Title or Play it sets up the ad service,
 * requests the first ad and loads Selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


using DG.Tweening;
using GoogleMobileAds.Api;
using System;


public class Kernel
{
    public static RewardBasedVideoAd rewardBasedVideo;
    private bool rewardBasedVideoRequested = false;


    /// <summary>
    /// Starting paths for the first game's slots; "Images/empty" is the path used for a blank
    /// layer. Because the fields are static, their values persist across scene loads for the whole
    /// run.
    /// </summary>
    public static string hairResource1 = "Images/character/hairdefault";
    public static string dressResource1 = "Images/character/dress01";
    public static string shoeResource1 = "Images/empty";
    public static string jewelResource11 = "Images/empty";
    public static string jewelResource12 = "Images/empty";
    public static string jewelResource13 = "Images/empty";
    public static string decorationResource11 = "Images/empty";
    public static string decorationResource12 = "Images/empty";


    public static string hairResource2 = "Images/empty";
    public static string dressResource2 = "Images/character/dress21";
    public static string shoeResource2 = "Images/empty";
    public static string jewelResource21 = "Images/empty";
    public static string jewelResource22 = "Images/empty";
    public static string decorationResource21 = "Images/empty";
    public static string decorationResource22 = "Images/empty";
    public static string decorationResource23 = "Images/empty";

    
    public static string hairResource3 = "Images/empty";
    public static string dressResource3 = "Images/character/dress31";
    public static string shoeResource3 = "Images/empty";
    public static string jewelResource31 = "Images/empty";
    public static string jewelResource32 = "Images/empty";
    public static string jewelResource33 = "Images/empty";
    public static string decorationResource31 = "Images/empty";
    public static string decorationResource32 = "Images/empty";
    public static string decorationResource33 = "Images/empty";

    /// <summary>
    /// One flag per game; Selection reads them to decide which games can still be opened and which
    /// shadows to hide.
    /// </summary>
    public static bool doneselection01 = false;
    public static bool doneselection02 = false;
    public static bool doneselection03 = false;

    public static void initAds()
    {
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
    }

    public static void RequestRewardBasedVideo()
    {
        string rewardBasedVideoAdUnitId = "YOUR_REWARDED_AD_UNIT_ID";

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, rewardBasedVideoAdUnitId);
    }


    private static float intervalBetweenAdsInSecondes = 45;
    /// <summary>
    /// Time.time of the last shown ad, or -1 after a load failure so the next check passes at once.
    /// It starts at 0, so the first ad can show only after 45 s since startup.
    /// </summary>
    public static float latestDisplayedAdTime;

    /// <summary>
    /// Shows a loaded ad only if at least 45 s have passed: with the last ad at 100 s, a call at
    /// 130 s does nothing and a call at 150 s shows the ad. If the gap has passed but no ad is
    /// ready, it requests one instead. The timestamp moves only when an ad is shown, so every later
    /// call keeps requesting until one loads.
    /// </summary>
    public static void getRiche()
    {
        if (latestDisplayedAdTime == -1 || Time.time - latestDisplayedAdTime >= intervalBetweenAdsInSecondes) {
            if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
                latestDisplayedAdTime = Time.time;
            } else {
                RequestRewardBasedVideo();
            }
        }
    }

    public static void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
        latestDisplayedAdTime = -1;
	}

    /// <summary>
    /// Requests the next ad as soon as one closes, so one can be ready when the interval has
    /// passed.
    /// </summary>
    public static void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }
}

public class Intro : MonoBehaviour
{
    Button introTitle,introPlay;

	GameObject rhymeObject;
	static AudioSource rhymeAudio;
    void Start()
    {
        Screen.autorotateToPortrait = false;
        initComponents();
    }

    void initComponents()
    {
        // DOTween is configured in this first scene, before any tween in later scenes runs:
        // recycling on, safe mode on, verbose logging, and capacity for 200 tweens and 10
        // sequences.
        DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(200, 10);

        introTitle = GameObject.Find("Title").GetComponent<Button>();
        introPlay = GameObject.Find("Play").GetComponent<Button>();
        introTitle.onClick.AddListener(() => {
            play();
        });
        introPlay.onClick.AddListener(() =>
		{
			play();
		});
		animatPlayButton();

		rhymeObject = GameObject.Find("RhymeObject");
        rhymeAudio = rhymeObject.GetComponent<AudioSource>(); 
        rhymeAudio.Play();
		rhymeAudio.loop = true;
        rhymeAudio.volume = 0.25f;
        // Keeps the music playing through later scene loads, and the static field keeps the source
        // reachable.
        DontDestroyOnLoad(rhymeAudio);
    }

    void play()
    {
        Kernel.initAds();

        // Get singleton reward based video ad reference.
        Kernel.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        Kernel.rewardBasedVideo.OnAdFailedToLoad += Kernel.HandleRewardBasedVideoFailedToLoad;
        Kernel.rewardBasedVideo.OnAdClosed += Kernel.HandleRewardBasedVideoClosed;

        Kernel.RequestRewardBasedVideo();
        SceneManager.LoadScene("Selection");
    }

	/// <summary>
	/// Shakes the button's scale for 0.5 s and restarts on completion. The loop runs until a scene
	/// change destroys the button, at which point Unity's null check on introPlay ends the chain.
	/// </summary>
	void animatPlayButton() {
		DOTween.Sequence().Join(introPlay.transform.DOShakeScale(.5f,new Vector3(.4f,.2f, 0f),1,60,true)).OnComplete
			(()=> {
				if(introPlay != null)
					animatPlayButton();
			});
	}
}
