using System.Collections;
using Facebook.Unity;
using gallevel.Lib;
using P31;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System.Collections.Generic;
using System;
using RewardMobSDK;
using com.raltero;
using WaterBasketball;

public class GameManager : MonoBehaviour
{
    public static GameManager _instance = null;

    public delegate void OnPowerUpToggle();

    public static event OnPowerUpToggle onPowerUpToggle;

    private string[] environments = {"Garage", "Citypark", "StreetAlley"};
    private bool isTournament = true;

    public GameObject panelHeader;
    public UILabel xpPoints;
    public GameObject backgroundHeaderSprite;
    public GameObject panelHome;
    public GameObject MenuButtons;
    public GameObject leaderBoardParent;
    public GameObject rateUsParent;
    public GameObject ratePanel;
    public TweenPosition sidePanel;
    public TweenRotation sideButton;
    public GameObject sidePanelObject;
    public GameObject panelPause;
    public UILabel[] gameModeLabel;
    public GameObject panelSetting;
    public UISlider soundSlider;
    public UISlider musicSlider;
    public UISlider qualitySlider;
    public GameObject vibrationsParent;
    public UISlider vibrationsSlider;
    public UISprite vibrationsSprite;
    public UISlider refelectionsSlider;
    public UISprite reflectionsSprite;
    public GameObject yesNoParent;
    public GameObject panelSinglePlayer;
    public GameObject panelTouch;

    public GameObject panelInGameAchievements;
    public Transform achievmentPrefab;
    public UIGrid achievementGrid;
    public UILabel titleAchievement;
    public UILabel titleAchievementHL;
    public GameObject playButton;

    public GameObject panelAchievementPopUp;
    public UISprite achvSprite;
    public UILabel achvTitle;

    public GameObject panelInGame;
    public GameObject inGameParent;
    public UISlider powerSlider;
    public UISlider pointsSlider;
    public GameObject arcadeParent;
    public UILabel ballsRemaining;
    public GameObject timeTrialParent;
    public UILabel timeRemaining;
    public UILabel playerName;
    public UILabel score;
    public UILabel powerUpAchieved;
    public UILabel playerPoints;
    public GameObject networkParent;
    public UILabel networkPlayerName;
    public UILabel networkTime;
    public UISlider networkPointsSlider;
    public UILabel networkPlayerScore;
    public UILabel networkPlayerPowerUpAchieved;
    public UILabel networkPlayerPoints;
    public GameObject inGameFBProfilePic;

    public GameObject panelTournament;
    public GameObject tournamentStartParent;
    public GameObject tournamentCheckpointParent;
    public GameObject newCheckPoint;
    public Transform[] starsParent;
    public UILabel tournamentTitle;
    public UILabel tournamentLevel;
    public UILabel tournamentTarget;
    public UILabel tournamentScore;
    public GameObject tournamentPopUp;
    public UILabel tournamentPopUpLabel;

    public GameObject panelStore;
    public UILabel storeGameMode;
    public GameObject achievementsParent;
    public GameObject storeParent;
    public Transform storePlayer;
    public GameObject playerParent;
    public GameObject ballParent;
    public GameObject environmentParent;
    public GameObject playStore;
    public GameObject difficultyParent;
    public UILabel ballSelectLabel;
    public UILabel playerSelectLabel;
    public GameObject[] achievements;
    public UILabel achievementsCount;
    public GameObject achievementLeftButton;
    public GameObject achievementRightButton;
    public GameObject achievementLock;
    public UILabel achievementLockLabel;
    public GameObject environmentButtonLeft;
    public GameObject environmentButtonRight;
    public Material ballTexture;
    public Texture[] ballTextures;
    public GameObject ballTextureButtonLeft;
    public GameObject ballTextureButtonRight;
    public Material playerTexture;
    public Texture[] playerTextures;
    public GameObject playerTextureButtonLeft;
    public GameObject playerTextureButtonRight;
    public bool isIn;

    public GameObject panelGameOver;
    public GameObject offlineInfoParent;
    public UILabel gmStats;
    public UILabel gmScore;
    public UILabel gmHighScore;
    public UILabel[] gmGameModeLabel;
    public GameObject gmNetworkParent;
    public UILabel gmOpponentScore;
    public UILabel gmResult;
    public UILabel gmXP;
    public GameObject newHighScore;
    public GameObject gmRestartButton;

    public GameObject panelTrophy;
    public Transform gmTrophies;
    public UILabel trophyTitle;
    public UILabel trophyDesc;
    public UILabel trophyReward;

    public GameObject panelTutorial;
    public GameObject tutorialParent;
    public GameObject tutorialPopUp;
    public UIButtonTween thumbTween;
    public GameObject messagePopUp;
    public UILabel messagePopUpLabel;
    public GameObject messageTitle;
    public UILabel messageTitleLabel;
    internal BasketballPlayer bbPlayer;

    public GameObject fbicon;

    public GameObject panelShowActivity;
    public GameObject activityCancelParent;
    public UILabel showActivityLabel;

    public GameObject storeLock;
    public UILabel storeLockValue;

    public GameObject panelErrorMessage;
    public UILabel errorMessageLabel;
    public GameObject errorYesNoParent;
    public GameObject multiplayerMessage;
    public GameObject errorOkParent;

    public GameObject panelInApp;
    public GameObject fbXPInfo;
    public UILabel label10000XP;
    public UILabel label25000XP;
    public UILabel label50000XP;
    public UILabel label100000XP;
    internal int currentAchievement;
    private int currentEnvironment;
    private int currentBallTexture;
    private int currentPlayerTexture;
    private int unlockValue;
    private string unlockKey;
    private bool isBackKeyEnabled;
    private bool isBackHomeEnabled;
    private bool isStoreBackEnabled;
    public bool isNetworkBackEnabled;
    public bool isBackInAppEnabled;
    private float nxtTime = 0f;
    private bool isPausedFromNetwork;
    private bool isStoreFromRoom;
    private bool isTournamentCheckpointResume;
    private int tournamentLevelNo;
    private int tournamentTargetScore;
    private bool isDifficultyInit;
    private bool isSoundInit;
    private bool isMusicInit;
    private bool isQualityInit;
    private bool isVibrationInit;
    private bool isReflectionInit;
    private bool isPos1;
    private bool isPos2;
    private bool yesNoInput;
    private bool tournamentPopUpInput;
    public bool isHomeFocused = false;
    public bool isRateFocused = false;
    public bool isExiting = false;
    private bool isUnlockedFromStore;
    private GameObject storePlayerGO;
    private string tName;
    private string tDesc;
    List<Transform> trophiesAchieved = new List<Transform>();
    private List<Trophy> trophyPopUp = new List<Trophy>();
    private List<Trophy> inGameTrophies = new List<Trophy>();
    private bool isTrophyPopUpPlaying;
    public bool isGameOver;
    public static bool didOnce;
    private float speed = 1.0f;
    private bool fromBtnClick;

    private float amount = 0.5f;

    private string iabPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    public GameObject StoreAnimation;
    public GameObject MainScene;
    public GameObject[] SelectionSprites;
    public GameObject BallSelectionButton;
    public GameObject LoadingObject;
    public GameObject[] DifficultyButtons;
    private static int GameOverCount;

    void Awake()
    {
        _instance = this;
        GameOverCheck = true;
        Application.runInBackground = true;

        if (SystemInfo.processorCount > 3)
        {
            Application.targetFrameRate = 60;
        }
        else if (SystemInfo.processorCount > 1)
        {
            Application.targetFrameRate = 45;
        }
        else
        {
            Application.targetFrameRate = 30;
        }

        Global.GAME_MANAGER = this;
        Global.POWER_SLIDER = powerSlider;
        if (!PlayerPrefs.HasKey("CurrentEnvironment"))
        {
            PlayerPrefs.SetString("CurrentEnvironment", "Garage");
            InitializePlayerPrefs();
        }
        LoadingObject.SetActive(false);
    }

    private void InitializePlayerPrefs()
    {
        if (!PlayerPrefs.HasKey("1Date"))
        {
            PlayerPrefs.SetString("1Date", DateTime.Now.AddHours(12).ToString());
        }

        if (!PlayerPrefs.HasKey("MultiplayerUnlocked"))
        {
            PlayerPrefs.SetInt("MultiplayerUnlocked", 0);
        }

        if (!PlayerPrefs.HasKey("MultiplayerPlaysRemaining"))
        {
            PlayerPrefs.SetInt("MultiplayerPlaysRemaining", 10);
        }

        if (!PlayerPrefs.HasKey("CurrentEnvironment"))
        {
            PlayerPrefs.SetString("CurrentEnvironment", "Garage");
        }

        if (!PlayerPrefs.HasKey("CurrentBallTexture"))
        {
            PlayerPrefs.SetString("CurrentBallTexture", "Basketball Texture A");
        }

        if (!PlayerPrefs.HasKey("CurrentPlayerTexture"))
        {
            PlayerPrefs.SetString("CurrentPlayerTexture", "Yellow");
        }

        if (!PlayerPrefs.HasKey("CameraFOV"))
        {
            PlayerPrefs.SetInt("CameraFOV", 45);
        }

        if (!PlayerPrefs.HasKey("BasketBallTotalXP"))
        {
            PlayerPrefs.SetInt("BasketBallTotalXP", 500);
        }

        if (!PlayerPrefs.HasKey("Difficulty"))
        {
            PlayerPrefs.SetInt("Difficulty", 0);
        }

        if (!PlayerPrefs.HasKey("BBSound"))
        {
            PlayerPrefs.SetFloat("BBSound", 1f);
        }

        if (!PlayerPrefs.HasKey("BBMusic"))
        {
            PlayerPrefs.SetFloat("BBMusic", 0.6f);
        }

        if (!PlayerPrefs.HasKey("Quality"))
        {
            PlayerPrefs.SetFloat("Quality", 0.33f);
        }

        if (!PlayerPrefs.HasKey("Vibration"))
        {
            PlayerPrefs.SetInt("Vibration", 0);
        }

        if (!PlayerPrefs.HasKey("Reflection"))
        {
            PlayerPrefs.SetInt("Reflection", 0);
        }

        if (!PlayerPrefs.HasKey("HSArcade"))
        {
            PlayerPrefs.SetInt("HSArcade", 0);
        }

        if (!PlayerPrefs.HasKey("HSTimeTrial"))
        {
            PlayerPrefs.SetInt("HSTimeTrial", 0);
        }

        if (!PlayerPrefs.HasKey("HSSingleBall"))
        {
            PlayerPrefs.SetInt("HSSingleBall", 0);
        }

        if (!PlayerPrefs.HasKey("HSTournament"))
        {
            PlayerPrefs.SetInt("HSTournament", 0);
        }

        if (!PlayerPrefs.HasKey("HSJunkyard"))
        {
            PlayerPrefs.SetInt("HSJunkyard", 0);
        }

        if (!PlayerPrefs.HasKey("HSJunkyardPro"))
        {
            PlayerPrefs.SetInt("HSJunkyardPro", 0);
        }

        if (!PlayerPrefs.HasKey("HSPark"))
        {
            PlayerPrefs.SetInt("HSPark", 0);
        }

        if (!PlayerPrefs.HasKey("HSParkPro"))
        {
            PlayerPrefs.SetInt("HSParkPro", 0);
        }

        if (!PlayerPrefs.HasKey("HSStadium"))
        {
            PlayerPrefs.SetInt("HSStadium", 0);
        }

        if (!PlayerPrefs.HasKey("HSStadiumPro"))
        {
            PlayerPrefs.SetInt("HSStadiumPro", 0);
        }

        if (!PlayerPrefs.HasKey("TournamentCheckpoint"))
        {
            PlayerPrefs.SetInt("TournamentCheckpoint", 0);
        }

        if (!PlayerPrefs.HasKey("BBCurrentAchievmentSet"))
        {
            PlayerPrefs.SetInt("BBCurrentAchievmentSet", 1);
        }

        if (!PlayerPrefs.HasKey("BBCurrentAchievmentTrophies"))
        {
            PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 0);
        }

        if (!PlayerPrefs.HasKey("BBTrophiesAchieved"))
        {
            PlayerPrefs.SetInt("BBTrophiesAchieved", 0);
        }
    }

    private void Start()
    {
        SoundManager.instance.main.Play();
        int ballLyr = LayerMask.NameToLayer("Ball");
        Physics.IgnoreLayerCollision(ballLyr, ballLyr, true);
        InitializeEnvironmentSettings();
        InitializeBallTextureSettings();
        InitializePlayerTextureSettings();
        InitializeSettings();
        DateTime thresHold = Convert.ToDateTime(PlayerPrefs.GetString("1Date"));
        if (System.DateTime.Now > thresHold)
        {
            PlayerPrefs.SetString("1Date", System.DateTime.Now.AddHours(12).ToString());
            PlayerPrefs.SetInt("MultiplayerPlaysRemaining", 10);
        }
        OnHome();

        MainScene = GameObject.Find("Environment");
        if(PlayerPrefs.GetInt("BBCurrentAchievmentTrophies") > 8)
        {
            PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 0);
            PlayerPrefs.SetInt("BBCurrentAchievmentSet", PlayerPrefs.GetInt("BBCurrentAchievmentSet") + 1);
        }

    }

    void ShowCB()
    {
    }

    void OnEnable()
    {
        GameBillingManager.purchaseFailedEvent += purchaseFailedEvent;
    }

    void OnDisable()
    {
        GameBillingManager.purchaseFailedEvent -= purchaseFailedEvent;
    }

    void Update()
    {
    }

    IEnumerator ShakeEnvironment(GameObject MyObject)
    {
        yield break;

    }

    void WatchVideo()
    {
        Debug.Log("Video AD");
    }

    void FixedUpdate()
    {

        if (!Global.IS_GAME_PLAYING) return;

        if (Global.IS_ARCADE)
        {
            if (Global.BALLS_REMAINING > -1)
            {
                ballsRemaining.text = Global.BALLS_REMAINING.ToString();
            }
            if (Global.BALLS_REMAINING < 1)
            {
                OnGameOver();
            }
        }
        else if (Global.IS_TIME_TRIAL)
        {
            timeRemaining.text = Global.TIME_REMAINING.ToString();
            if (Global.TIME_REMAINING < 1)
            {
                if (Global.IS_TOURNAMENT)
                {
                    OnTournamentGameOverProcess();
                }
                else
                {
                    OnGameOver();
                }
            }

            if (Time.time > nxtTime && Global.TIME_REMAINING > 0)
            {
                nxtTime = Time.time + 1f;
                Global.TIME_REMAINING--;
            }

        }
        else if (Global.IS_NETWORK)
        {
            networkTime.text = Mathf.Clamp(Mathf.RoundToInt(Global.NETWORK_TIME - Time.realtimeSinceStartup), 0, 60).ToString();
            if (Time.realtimeSinceStartup > Global.NETWORK_TIME)
            {
                OnGameOver();
            }
        }

        if (pointsSlider.sliderValue > 0)
        {
            pointsSlider.sliderValue -= 0.00025f;
        }

        score.text = Global.BASKET_POINTS.ToString();

        if (!NetworkManager.instance.isOffLineMode)
        {
            networkPointsSlider.sliderValue -= 0.00025f;
            networkPlayerScore.text = Global.OTHER_BASKET_POINTS.ToString();
        }

        CheckAchievements();
    }

    void OnLevelWasLoaded(int level)
    {
        GC.Collect();
        SoundManager.instance.main.Stop();
        if (Application.loadedLevelName == "Room")
        {

            SoundManager.instance.main.Play();
            SoundManager.instance.ballThrow.Stop();
            SoundManager.instance.basket.Stop();
            SoundManager.instance.bounceBoard.Stop();
            SoundManager.instance.bounceFloor.Stop();
            SoundManager.instance.bounceNet.Stop();
            SoundManager.instance.netBurning.Stop();
            SoundManager.instance.powerUp.Stop();
            SoundManager.instance.win.Stop();
            didOnce = true;
        }
        if (Application.loadedLevelName != "Room")
        {
            isBackKeyEnabled = false;
            isNetworkBackEnabled = false;
            isStoreBackEnabled = false;
            isBackHomeEnabled = false;
        }
    }

    void OnHome()
    {
      
        if (MainScene != null)
            MainScene.SetActive(true);
        isHomeFocused = true;
        ResetData();
        panelHome.SetActive(true);
        isStoreFromRoom = false;
        if (MenuButtons)
        {
            MenuButtons.SetActive(true);
        }
        panelHeader.SetActive(true);
        Debug.Log("showReward OnHome() ");
        
        if(panelTutorial.activeSelf)
        {
            RewardMob.instance.HideButton();    
        }
        else
        {
            RewardMob.instance.ShowButton();
        }
        backgroundHeaderSprite.SetActive(false);
        xpPoints.text = PlayerPrefs.GetInt("BasketBallTotalXP").ToString("n0");
        panelPause.SetActive(false);
        panelSinglePlayer.SetActive(false);
        panelSetting.SetActive(false);
        panelStore.SetActive(false);
        panelInGame.SetActive(false);
        panelTournament.SetActive(false);
        panelTouch.SetActive(false);
        panelInGameAchievements.SetActive(false);
        panelAchievementPopUp.SetActive(false);
        panelGameOver.SetActive(false);
        TweenScale.Begin(panelGameOver, 0f, new Vector3(0f, 0f, 0f));
        arcadeParent.SetActive(false);
        timeTrialParent.SetActive(false);
        networkParent.SetActive(false);
        panelShowActivity.SetActive(false);
        panelErrorMessage.SetActive(false);
        if (storePlayerGO != null)
        {
            Destroy(storePlayerGO);
        }
        isBackHomeEnabled = false;
    }

    void OnHome2()
    {

        if (MainScene != null)
            MainScene.SetActive(false);
        isHomeFocused = false;
        ResetData();
        panelHome.SetActive(false);
        isStoreFromRoom = false;
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }
        panelHeader.SetActive(false);
        backgroundHeaderSprite.SetActive(false);
        xpPoints.text = PlayerPrefs.GetInt("BasketBallTotalXP").ToString("n0");
        panelPause.SetActive(false);
        panelSinglePlayer.SetActive(false);
        panelSetting.SetActive(false);
        panelStore.SetActive(false);
        panelInGame.SetActive(false);
        panelTournament.SetActive(false);
        panelTouch.SetActive(false);
        panelInGameAchievements.SetActive(false);
        panelAchievementPopUp.SetActive(false);
        panelGameOver.SetActive(false);
        TweenScale.Begin(panelGameOver, 0f, new Vector3(0f, 0f, 0f));
        arcadeParent.SetActive(false);
        timeTrialParent.SetActive(false);
        networkParent.SetActive(false);
        panelShowActivity.SetActive(false);
        panelErrorMessage.SetActive(false);
        if (storePlayerGO != null)
        {
            Destroy(storePlayerGO);
        }
        isBackHomeEnabled = false;
    }

    public void OnBackHome()
    {
        Debug.Log("BackToHome");
        StopAllCoroutines();
        if (NetworkManager.instance.isOffLineMode)
        {
            NetworkManager.instance.LeaveRoom();
        }
        panelHome.SetActive(true);
        isStoreFromRoom = false;

        if (fromBtnClick)
        {
            Debug.Log("frombtn click 1");
            if (MenuButtons)
            {
                MenuButtons.SetActive(true);
            }
            panelHeader.SetActive(true);
            backgroundHeaderSprite.SetActive(false);
            OnHome();
        }
        else
        {
            OnHome2();
        }

        if (fromBtnClick)
        {
            ToSkillz();
        }
        else
        {
            ScoreSendRoutine();
        }

        if (NetworkManager.instance.isInternetDisconnected)
        {
            NetworkManager.instance.isInternetDisconnected = false;
            PhotonNetwork.Disconnect();
            NetworkManager.instance.DoOffLineMode(true);
        }
        if (!NetworkManager.instance.isOffLineMode)
        {
            isHomeFocused = false;
            panelHome.SetActive(false);
            if (MenuButtons)
            {
                MenuButtons.SetActive(false);
            }

            NetworkManager.instance.OnConnect();
        }

    }
    public void ScoreSendRoutine()
    {
        LoadingObject.SetActive(true);
        Debug.Log("StartRoutine Score - " + gmScore.text);
        Invoke("ToSkillz", 3);
     
    }

    void ToSkillz()
    {
        if (isIn)
        {
            return;
        }
        isIn = true;
        Debug.Log("Score To post - " + gmScore.text + "value " + fromBtnClick);

        if (!fromBtnClick) {
            Debug.Log("not from button click");
            OnHome();
        }

        LoadingObject.SetActive(false);
        fromBtnClick = false;
        isIn = false;
        PhotonNetwork.LoadLevel("Room");
        PlayerPrefs.SetInt("SkillzGame",0);
    }

    public void OnPause()
    {
        if (PlayerPrefs.GetInt("BBCurrentAchievmentTrophies")> 8)
        {
            PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 0);
            PlayerPrefs.SetInt("BBCurrentAchievmentSet", PlayerPrefs.GetInt("BBCurrentAchievmentSet") + 1);
        }
        if (NetworkManager.instance.isOffLineMode)
        {
            panelInGame.SetActive(false);
            panelTouch.SetActive(false);
            panelPause.SetActive(true);
            foreach (UILabel gml in gameModeLabel)
            {
                gml.text = GetGameMode();
            }
            Time.timeScale = 0.00001f;
        }
        else
        {
            isPausedFromNetwork = true;
            NetworkManager.instance.ShowOkCancelDialog();
        }
    }

    public void OnUnpause()
    {
        isPausedFromNetwork = false;
        NetworkManager.instance.okCancelParent.SetActive(false);
        NetworkManager.instance.waitPanelGameObject.SetActive(false);
    }

    public void OnNetworkBackHome()
    {
        if (isPausedFromNetwork)
        {
            isPausedFromNetwork = false;
            PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") - NetworkManager.instance.myRoomPrice);
        }
        NetworkManager.instance.HideDialogs();
        NetworkManager.instance.LeaveRoom();
        StartCoroutine("WaitForNetworkDisconnect");
    }

    public static bool GameOverCheck;

    public void OnGameOverMainMenu()
    {
        GameOverCheck = true;

        Debug.Log("OnGameOverMainMenu");
        if (!NetworkManager.instance.isOffLineMode)
        {
            StopCoroutine("WaitForNetworkDisconnect");
            OnNetworkBackHome();
        }
        else
        {
            fromBtnClick = true;
            OnBackHome();
        }
    }

    void PlayerSelectPlay()
    {
        if (playerSelectLabel.text == "Selected")
        {
            Debug.Log("Selected");
            playStore.SetActive(true);
        }
        else
        {
            Debug.Log("Not Selected");
            playStore.SetActive(false);
        }
    }

    IEnumerator WaitForNetworkDisconnect()
    {
        yield return new WaitForSeconds(2f);
        OnBackHome();
    }

    public void OnContinue()
    {
        panelInGame.SetActive(true);
        panelTouch.SetActive(true);
        panelPause.SetActive(false);
        Time.timeScale = 1;
    }

    public void OnRestart()
    {
        GameOverCheck = true;

        ResetData();
        StopAllCoroutines();

        panelPause.SetActive(false);
        panelGameOver.SetActive(false);
        TweenScale.Begin(panelGameOver, 0f, new Vector3(0f, 0f, 0f));
        if (NetworkManager.instance.isOffLineMode)
        {
            NetworkManager.instance.LeaveRoom();
            SelectLevel(Global.GAME_MODE);
        }
        else
        {
            panelGameOver.SetActive(false);
            TweenScale.Begin(panelGameOver, 0f, new Vector3(0f, 0f, 0f));

            StopCoroutine("WaitForNetworkDisconnect");
            NetworkManager.instance.Restart();
        }
    }

    public void OnSettings()
    {
        isBackHomeEnabled = true;
        isHomeFocused = false;
        panelHome.SetActive(false);
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }
        backgroundHeaderSprite.SetActive(true);
        panelSetting.SetActive(true);
        InitializeSettings();
        sidePanel.method = UITweener.Method.EaseIn;
    }

    public void InitializeSettings()
    {
        SetSound();
        SetMusic();
        SetQuality();
        if (SystemInfo.supportsVibration)
        {
            SetVibration();
        }
        else
        {
            vibrationsParent.SetActive(false);
        }
        SetReflection();
    }

    void OnSoundChange()
    {
        if (!isSoundInit)
        {
            soundSlider.sliderValue = PlayerPrefs.GetFloat("BBSound");
            isSoundInit = true;
        }
        else
        {
            PlayerPrefs.SetFloat("BBSound", soundSlider.sliderValue);
        }
        SetSound();
    }

    public void SetSound()
    {
        SoundManager.instance.ballThrow.volume = PlayerPrefs.GetFloat("BBSound") * 0.25f;
        SoundManager.instance.basket.volume = PlayerPrefs.GetFloat("BBSound");
        SoundManager.instance.bounceBoard.volume = PlayerPrefs.GetFloat("BBSound");
        SoundManager.instance.bounceFloor.volume = PlayerPrefs.GetFloat("BBSound");
        SoundManager.instance.bounceNet.volume = PlayerPrefs.GetFloat("BBSound");
        SoundManager.instance.netBurning.volume = PlayerPrefs.GetFloat("BBSound");
        SoundManager.instance.powerUp.volume = PlayerPrefs.GetFloat("BBSound") * 0.25f;
        SoundManager.instance.ballFlames.volume = PlayerPrefs.GetFloat("BBSound");
        SoundManager.instance.level_collision.volume = PlayerPrefs.GetFloat("BBSound");
        SoundManager.instance.perfect.volume = PlayerPrefs.GetFloat("BBSound");
    }

    void OnMusicChange()
    {
        if (!isMusicInit)
        {
            musicSlider.sliderValue = PlayerPrefs.GetFloat("BBMusic");
            isMusicInit = true;
        }
        else
        {
            PlayerPrefs.SetFloat("BBMusic", musicSlider.sliderValue);
        }
        SetMusic();
    }

    public void SetMusic()
    {
        SoundManager.instance.main.volume = PlayerPrefs.GetFloat("BBMusic");
        SoundManager.instance.gameOver.volume = PlayerPrefs.GetFloat("BBMusic");
        SoundManager.instance.win.volume = PlayerPrefs.GetFloat("BBMusic");
    }

    void OnQualityChange()
    {
        if (!isQualityInit)
        {
            qualitySlider.sliderValue = PlayerPrefs.GetFloat("Quality");
            isQualityInit = true;
        }
        else
        {
            if (qualitySlider.sliderValue < 0.33f)
            {
                qualitySlider.sliderValue = 0.33f;
            }
            PlayerPrefs.SetFloat("Quality", qualitySlider.sliderValue);
        }
        SetQuality();
    }

    public void SetQuality()
    {
        if (QualitySettings.antiAliasing != (int)Mathf.Pow(2f, Mathf.RoundToInt(PlayerPrefs.GetFloat("Quality") * 3f)))
        {
            QualitySettings.antiAliasing = (int)Mathf.Pow(2f, Mathf.RoundToInt(PlayerPrefs.GetFloat("Quality") * 3f));
        }
    }

    void OnVibrationChange()
    {
        if (!isVibrationInit)
        {
            vibrationsSlider.sliderValue = 1 - PlayerPrefs.GetInt("Vibration");
            isVibrationInit = true;
        }
        else
        {
            if (vibrationsSlider.sliderValue == 0)
            {
                PlayerPrefs.SetInt("Vibration", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Vibration", 0);
            }
        }
        SetVibration();
    }

    void SetVibration()
    {
        if (PlayerPrefs.GetInt("Vibration") == 0)
        {
            vibrationsSprite.spriteName = "on-btn";
        }
        else
        {
            vibrationsSprite.spriteName = "off-btn";
        }
    }

    void OnReflectionChange()
    {
        if (!isReflectionInit)
        {
            refelectionsSlider.sliderValue = 1 - PlayerPrefs.GetInt("Reflection");
            isReflectionInit = true;
        }
        else
        {
            if (refelectionsSlider.sliderValue == 0)
            {
                PlayerPrefs.SetInt("Reflection", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Reflection", 0);
            }
        }
        SetReflection();
    }

    void SetReflection()
    {
        if (PlayerPrefs.GetInt("Reflection") == 0)
        {
            reflectionsSprite.spriteName = "on-btn";
        }
        else
        {
            reflectionsSprite.spriteName = "off-btn";
        }
    }

    string GetGameMode()
    {
        if (Global.GAME_MODE == "Tournament")
        {
            return "Career";
        }
        if (Global.GAME_MODE == "TimeTrial")
        {
            return "60 Seconds Rush";
        }
        if (Global.GAME_MODE == "Arcade")
        {
            return "9 Lives";
        }
        return "One Ball Hero";
    }

    void OnSidePanelClick()
    {
        if (sidePanel.method == UITweener.Method.BounceIn)
        {
            sidePanel.method = UITweener.Method.BounceOut;
        }
        else
        {
            sidePanel.method = UITweener.Method.BounceIn;
        }
    }

    void FirsttimeTutorial()
    {
        if (sidePanel.method == UITweener.Method.EaseIn)
        {
            TweenPosition.Begin(this.sidePanel.gameObject, 1f, new Vector3(1173.343f, -597.7434f, -248.2409f));
            sidePanel.method = UITweener.Method.EaseOut;
        }
        else
        {
            TweenPosition.Begin(this.sidePanel.gameObject, 1f, new Vector3(1173.343f, -597.7434f, -248.2409f));
            sidePanel.method = UITweener.Method.EaseIn;
        }
    }

    void OnArrowClicked()
    {
        if (sidePanel.method == UITweener.Method.EaseIn)
        {
            sidePanel.method = UITweener.Method.EaseOut;
        }
        else
        {
            sidePanel.method = UITweener.Method.EaseIn;
        }
    }

    void OnCredits()
    {
    }

    void OnTAGClick()
    {
    }

    void OnGPIClick()
    {
    }

    void OnCreditsClose()
    {
    }

    void OnStore()
    {
        TweenAlpha.Begin(panelStore, 1f, 1f);
        if (MainScene != null)
            MainScene.SetActive(false);
        isHomeFocused = false;
        isUnlockedFromStore = true;
        panelHome.SetActive(false);
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }
        playStore.SetActive(false);
        difficultyParent.SetActive(false);
        backgroundHeaderSprite.SetActive(true);
        isBackHomeEnabled = true;
        if (panelSinglePlayer.activeSelf)
        {
            isStoreBackEnabled = true;
            isBackHomeEnabled = false;
            isStoreFromRoom = true;
            panelSinglePlayer.SetActive(false);
        }
        achievementsParent.SetActive(false);
        OnPlayerSelect();
        storeParent.SetActive(true);
        Global.GAME_MODE = PlayerPrefs.GetString("CurrentGameMode");
        storeGameMode.text = GetGameMode();
        storePlayerGO = Instantiate(storePlayer.gameObject);
        storePlayerGO.transform.parent = playerParent.transform;
        storePlayerGO.transform.localPosition = new Vector3(0f, -426.593f, 0f);
        storePlayerGO.transform.eulerAngles = new Vector3(0f, 180f, 0f);
        storePlayerGO.transform.localScale = new Vector3(5000f, 5000f, 5000f);
        panelStore.SetActive(true);
        switch (PlayerPrefs.GetInt("Difficulty"))
        {
            case 0:
                TweenColor.Begin(DifficultyButtons[0], 0f, Color.grey);
                TweenColor.Begin(DifficultyButtons[1], 0f, Color.white);
                break;
            case 1:
                TweenColor.Begin(DifficultyButtons[0], 0f, Color.white);
                TweenColor.Begin(DifficultyButtons[1], 0f, Color.grey);
                break;
        }
    }

    void OnPlayerSelect()
    {
        environmentParent.SetActive(false);
        ballParent.SetActive(true);
    }

    void OnBallSelect()
    {
        if (!ballParent.activeSelf)
        {
            PlayStoreKey();
            HideLock();
            InitializeBallTextureSettings();
            environmentParent.SetActive(false);
            playerParent.SetActive(false);
            ballParent.SetActive(true);
        }
    }

    void OnEnvironmentSelect()
    {
        if (!environmentParent.activeSelf)
        {
            HideLock();
            InitializeEnvironmentSettings();
            ballParent.SetActive(false);
            playerParent.SetActive(false);
            environmentParent.SetActive(true);
        }
    }

    void OnAchievements()
    {
        if (MainScene != null)
            MainScene.SetActive(false);
        isUnlockedFromStore = false;
        isHomeFocused = false;
        panelHome.SetActive(false);
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }
        playStore.SetActive(false);
        difficultyParent.SetActive(false);
        backgroundHeaderSprite.SetActive(true);
        achievementsParent.SetActive(true);
        storeParent.SetActive(false);
        InitializeAchievementSettings();
        panelStore.SetActive(true);
        TweenAlpha.Begin(panelStore, 1f, 1f);
        isBackHomeEnabled = true;
    }

    void OnBackStoreSelection()
    {
        InitializeEnvironmentSettings();
        InitializeBallTextureSettings();
        InitializePlayerTextureSettings();
    }

    void InitializeAchievementSettings()
    {
        currentAchievement = 0;
        foreach (GameObject achieve in achievements)
        {
            achieve.SetActive(false);
        }
        achievementLock.SetActive(false);
        achievements[0].SetActive(true);
        achievements[0].GetComponent<AchievementSet>().SetTrophies();
        achievementsCount.text = (currentAchievement + 1) + " / " + achievements.Length;
        SetAchievementSelectionButtons();
    }

    void SetAchievement(GameObject button)
    {
        achievements[currentAchievement].SetActive(false);
        if (button.name == "Left")
        {
            if (currentAchievement > 0)
            {
                currentAchievement--;
            }
        }
        else if (button.name == "Right" && currentAchievement < achievements.Length - 1)
        {
            currentAchievement++;
        }
        achievements[currentAchievement].SetActive(true);
        achievements[currentAchievement].GetComponent<AchievementSet>().SetTrophies();
        achievementsCount.text = (currentAchievement + 1) + " / " + achievements.Length;
        if (currentAchievement >= PlayerPrefs.GetInt("BBCurrentAchievmentSet"))
        {
            achievementLock.SetActive(true);
            achievementLockLabel.text = "You have to unlock atleast [eeaa00]" + currentAchievement * 9 + "[-] missions";
        }
        else
        {
            achievementLock.SetActive(false);
        }
        SetAchievementSelectionButtons();
    }

    void SetAchievementSelectionButtons()
    {
        if (currentAchievement == 0)
        {
            achievementLeftButton.SetActive(false);
        }
        else
        {
            achievementLeftButton.SetActive(true);
        }
        if (currentAchievement == achievements.Length - 1)
        {
            achievementRightButton.SetActive(false);
        }
        else
        {
            achievementRightButton.SetActive(true);
        }
    }

    void InitializeEnvironmentSettings()
    {
        currentEnvironment = 0;
        foreach (string env in environments)
        {
            if (env == PlayerPrefs.GetString("CurrentEnvironment"))
            {

                switch (env)
                {
                    case "Citypark":
                        SelectionSprites[0].SetActive(true);
                        TweenScale.Begin(SelectionSprites[0], 1f, new Vector3(71.77935f, 41.06763f, 0f));
                        break;
                    case "Garage":
                        SelectionSprites[1].SetActive(true);
                        TweenScale.Begin(SelectionSprites[1], 1f, new Vector3(71.77935f, 41.06763f, 0f));
                        break;
                    case "StreetAlley":
                        SelectionSprites[2].SetActive(true);
                        TweenScale.Begin(SelectionSprites[2], 1f, new Vector3(71.77935f, 41.06763f, 0f));
                        break;
                }
                break;
            }
            currentEnvironment++;
        }
    }

    void SetEnvironment(GameObject button)
    {
        if (button.name == "Left")
        {
            if (currentEnvironment > 0)
            {
                currentEnvironment--;
            }
        }
        else if (button.name == "Right" && currentEnvironment < environments.Length - 1)
        {
            currentEnvironment++;
        }
        HideLock();
        if (currentEnvironment == 2 && !PlayerPrefs.HasKey("StadiumUnlocked"))
        {
            LockSelection(5000, "StadiumUnlocked");
        }
        SetEnvironmentSelectionButtons();
    }

    void SelectEnvironment(GameObject Button)
    {
        switch (Button.name)
        {
            case "Citypark":
                currentEnvironment = 1;
                PlayerPrefs.SetString("CurrentEnvironment", environments[currentEnvironment]);
                SelectionSprites[0].SetActive(true);
                TweenScale.Begin(SelectionSprites[0], 0f, Vector3.zero);
                TweenScale.Begin(SelectionSprites[0], 1f, new Vector3(71.77935f, 41.06763f, 0f));
                SelectionSprites[1].SetActive(false);
                SelectionSprites[2].SetActive(false);
                break;
            case "Garage":
                currentEnvironment = 0;
                PlayerPrefs.SetString("CurrentEnvironment", environments[currentEnvironment]);
                SelectionSprites[1].SetActive(true);
                TweenScale.Begin(SelectionSprites[1], 0f, Vector3.zero);
                TweenScale.Begin(SelectionSprites[1], 1f, new Vector3(71.77935f, 41.06763f, 0f));
                SelectionSprites[0].SetActive(false);
                SelectionSprites[2].SetActive(false);
                break;
            case "StreetAlley":
                if (!PlayerPrefs.HasKey("StadiumUnlocked") && PlayerPrefs.GetInt("StadiumUnlocked") != 1)
                {
                    unlockValue = 5000;
                    unlockKey = "StadiumUnlocked";
                    UnlockSelection();
                }
                else
                {
                    SelectionSprites[2].SetActive(true);
                    TweenScale.Begin(SelectionSprites[2], 0f, Vector3.zero);
                    TweenScale.Begin(SelectionSprites[2], 1f, new Vector3(71.77935f, 41.06763f, 0f));
                    SelectionSprites[0].SetActive(false);
                    SelectionSprites[1].SetActive(false);
                    currentEnvironment = 2;
                    PlayerPrefs.SetString("CurrentEnvironment", environments[currentEnvironment]);
                }
                break;
        }
    }

    void SetEnvironmentSelectionButtons()
    {
        if (currentEnvironment == 0)
        {
            environmentButtonLeft.SetActive(false);
        }
        else
        {
            environmentButtonLeft.SetActive(true);
        }
        if (currentEnvironment == environments.Length - 1)
        {
            environmentButtonRight.SetActive(false);
        }
        else
        {
            environmentButtonRight.SetActive(true);
        }
    }

    void InitializeBallTextureSettings()
    {
        currentBallTexture = 0;
        foreach (Texture ball in ballTextures)
        {
            if (ball.name == PlayerPrefs.GetString("CurrentBallTexture"))
            {
                break;
            }
            currentBallTexture++;
        }
        SetBallTextureSelectionButtons();
        if (!Global.MY_BALL_TEXTURE)
        {
            Global.MY_BALL_TEXTURE = ballTextures[currentBallTexture];
        }
        if (!Global.OTHER_BALL_TEXTURE)
        {
            Global.OTHER_BALL_TEXTURE = ballTextures[0];
        }

        ballTexture.mainTexture = Global.MY_BALL_TEXTURE;
        if (ballTexture.mainTexture == Global.MY_BALL_TEXTURE)
        {
            ballSelectLabel.text = "Selected";
        }
        else
        {
            ballSelectLabel.text = "Select";
        }
    }

    void SetBallTexture(GameObject button)
    {
        if (BallSelectionButton.activeSelf)
        {
            ballSelectLabel.text = "Select";
        }
        if (button.name == "Left")
        {
            if (currentBallTexture > 0)
            {
                currentBallTexture--;
            }
        }
        else if (button.name == "Right" && currentBallTexture < ballTextures.Length - 1)
        {
            currentBallTexture++;
        }
        ballTexture.mainTexture = ballTextures[currentBallTexture];
        SetBallTextureSelectionButtons();
        if (ballTexture.mainTexture == Global.MY_BALL_TEXTURE)
        {
            ballSelectLabel.text = "Selected";
        }
        else
        {
            ballSelectLabel.text = "Select";
        }
        BallSelectionButton.SetActive(true);
        HideLock();
        PlayStoreKey();
    }

    void SelectBallTexture()
    {
        PlayerPrefs.SetString("CurrentBallTexture", ballTextures[currentBallTexture].name);
        ballSelectLabel.text = "Selected";
        PlayStoreKey();
        Global.MY_BALL_TEXTURE = ballTextures[currentBallTexture];

    }

    void SetBallTextureSelectionButtons()
    {
        if (currentBallTexture == 0)
        {
            ballTextureButtonLeft.SetActive(false);
        }
        else
        {
            ballTextureButtonLeft.SetActive(true);
        }
        if (currentBallTexture == ballTextures.Length - 1)
        {
            ballTextureButtonRight.SetActive(false);
        }
        else
        {
            ballTextureButtonRight.SetActive(true);
        }
    }

    public void ReportOtherScore(int score)
    {
       Global.OTHER_BASKET_POINTS = score;
    }

    public void SetOtherBallTexture(string otherBall)
    {
        foreach (Texture ball in ballTextures)
        {
            if (ball.name == otherBall)
            {
                Global.OTHER_BALL_TEXTURE = ball;
                break;
            }
        }
    }

    public void SetOtherPlayerPic(string url)
    {
    }

    public void SetOtherPlayerTexture(string otherPlayer)
    {
        foreach (Texture player in playerTextures)
        {
            if (player.name == otherPlayer)
            {
                Global.OTHER_PLAYER_TEXTURE = player;
                break;
            }
        }
    }

    void InitializePlayerTextureSettings()
    {
        currentPlayerTexture = 0;
        foreach (Texture player in playerTextures)
        {
            if (player.name == PlayerPrefs.GetString("CurrentPlayerTexture"))
            {
                break;
            }
            currentPlayerTexture++;
        }
        SetPlayerTextureSelectionButtons();
        if (!Global.MY_PLAYER_TEXTURE)
        {
            Global.MY_PLAYER_TEXTURE = playerTextures[currentPlayerTexture];
        }
        if (!Global.OTHER_PLAYER_TEXTURE)
        {
            Global.OTHER_PLAYER_TEXTURE = playerTextures[0];
        }
        playerTexture.mainTexture = Global.MY_PLAYER_TEXTURE;
        if (playerTexture.mainTexture == Global.MY_PLAYER_TEXTURE)
        {
            playerSelectLabel.text = "Selected";
        }
        else
        {
            playerSelectLabel.text = "Select";
        }
        PlayerSelectPlay();
    }

    void SetPlayerTexture(GameObject button)
    {
        if (button.name == "Left")
        {
            if (currentPlayerTexture > 0)
            {
                currentPlayerTexture--;
            }
        }
        else if (button.name == "Right" && currentPlayerTexture < playerTextures.Length - 1)
        {
            currentPlayerTexture++;
        }
        playerTexture.mainTexture = playerTextures[currentPlayerTexture];
        if (playerTexture.mainTexture == Global.MY_PLAYER_TEXTURE)
        {
            playerSelectLabel.text = "Selected";
        }
        else
        {
            playerSelectLabel.text = "Select";
        }
        SetPlayerTextureSelectionButtons();
        HideLock();
        if (currentPlayerTexture == 0)
        {
            PlayerPrefs.SetString("CurrentPlayerTexture", playerTextures[currentPlayerTexture].name);
            playerSelectLabel.text = "Selected";
            Global.MY_PLAYER_TEXTURE = playerTextures[currentPlayerTexture];
        }
        if (currentPlayerTexture == 1)
        {
            Debug.Log("playbutton hide");
            PlayerPrefs.SetString("CurrentPlayerTexture", playerTextures[currentPlayerTexture].name);
            playerSelectLabel.text = "Selected";
            Global.MY_PLAYER_TEXTURE = playerTextures[currentPlayerTexture];
            if (!PlayerPrefs.HasKey("PlayerUnlocked"))
            {
                unlockValue = 0;
                unlockKey = "PlayerUnlocked";
                UnlockSelection();
            }
        }
        PlayerSelectPlay();
    }

    void PlayStoreKey()
    {
        if (BallSelectionButton.activeSelf && ballSelectLabel.text == "Selected")
        {
            Debug.Log("Selected");
            playStore.SetActive(true);
        }
        else
        {
            Debug.Log("Not Selected");
            playStore.SetActive(false);
        }
    }

    void SelectPlayerTexture()
    {
    }

    void SetPlayerTextureSelectionButtons()
    {
        if (currentPlayerTexture == 0)
        {
            playerTextureButtonLeft.SetActive(false);
        }
        else
        {
            playerTextureButtonLeft.SetActive(true);
        }
        if (currentPlayerTexture == playerTextures.Length - 1)
        {
            playerTextureButtonRight.SetActive(false);
        }
        else
        {
            playerTextureButtonRight.SetActive(true);
        }
    }

    public void LockSelection(int val, string key)
    {
        storeLock.SetActive(true);
        storeLockValue.text = "Unlock For\n[eaea00]" + val + " XP[-]";
        unlockValue = val;
        unlockKey = key;
    }

    public void HideLock()
    {
        storeLock.SetActive(false);
        BallSelectionButton.SetActive(true);
    }

    public void UnlockSelection()
    {
        if (PlayerPrefs.GetInt("BasketBallTotalXP") < unlockValue)
        {
            ShowErrorMessage("Sorry you do not have enough [eaea00]XP[-] to unlock this Item.", false, false);
        }
        else
        {
            PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") - unlockValue);
            PlayerPrefs.SetInt(unlockKey, 0);
            Debug.Log("Unlock key : " + unlockKey + " val " + unlockValue);
            PlayStoreKey();
            if (unlockKey.Contains("Ball"))
            {
                PlayerPrefs.SetInt("BBAchieve41", 1);
            }
            else if(unlockKey.Contains("Player"))
            {
                PlayerPrefs.SetInt("BBAchieve42", 1);
            }
            else if (unlockKey.Contains("Stadium"))
            {
                PlayerPrefs.SetInt("BBAchieve45", 1);
                EnvironmentAnimation.RunOnce = true;
                TweenScale.Begin(SelectionSprites[2], 0f, Vector3.zero);
                TweenScale.Begin(SelectionSprites[2], 1f, new Vector3(71.77935f, 41.06763f, 0f));
                PlayerPrefs.SetInt("StadiumUnlocked", 1);
            }
            HideLock();
            xpPoints.text = PlayerPrefs.GetInt("BasketBallTotalXP").ToString("n0");
        }
    }

    public void ShowErrorMessage(string msg, bool yesNo, bool multiplayerMessageTrue)
    {
        panelErrorMessage.SetActive(true);
        TweenScale.Begin(panelErrorMessage, 1f, new Vector3(1f, 1f, 1f));
        TweenScale.Begin(panelInApp, 0f, new Vector3(0f, 0f, 0f));
        errorMessageLabel.color = Color.white;
        errorMessageLabel.text = msg;
        if (isUnlockedFromStore)
        {
            storeParent.SetActive(false);
        }
        if (yesNo)
        {
            errorYesNoParent.SetActive(true);
            errorOkParent.SetActive(false);
            multiplayerMessage.SetActive(false);
        }
        else
        {
            errorYesNoParent.SetActive(false);
            errorOkParent.SetActive(true);
            if (multiplayerMessageTrue)
            {
                multiplayerMessage.SetActive(true);
                errorMessageLabel.transform.localPosition = new Vector3(errorMessageLabel.transform.localPosition.x,
                    120f, errorMessageLabel.transform.localPosition.z);
            }
            else
            {
                multiplayerMessage.SetActive(false);
                errorMessageLabel.transform.localPosition = new Vector3(errorMessageLabel.transform.localPosition.x,
                    60f, errorMessageLabel.transform.localPosition.z);
            }
        }
    }

    public void HideErrorMessage()
    {
        if (isExiting)
        {
            isExiting = false;
        }
        if (isUnlockedFromStore)
        {
            storeParent.SetActive(true);
        }
        panelErrorMessage.SetActive(false);
        TweenScale.Begin(panelErrorMessage, 0f, Vector3.zero);
    }

    public void OnBuyXP()
    {
        if (isExiting)
        {
            isExiting = false;
            Application.Quit();
        }
        else
        {
            HideErrorMessage();
            OnPurchase();
        }
    }

    void OnPlay()
    {
        isHomeFocused = false;
        panelHeader.SetActive(false);
        panelHome.SetActive(false);
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }
        panelInGame.SetActive(true);
        panelTouch.SetActive(true);
    }

    void OnSinglePlayerSelect()
    {
        didOnce = true;
        isHomeFocused = false;
        
        if (!PhotonNetwork.offlineMode)
        {
            PhotonNetwork.Disconnect();
            NetworkManager.instance.DoOffLineMode(true);
        }

        panelHome.SetActive(false);
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }

        if (MainScene)
        {
            MainScene.SetActive(false);
        }
    }

    void OnStoreBack()
    {
        playButton.SetActive(true);
        TweenAlpha.Begin(panelStore, 0f, 0f);
        if (MainScene != null)
            MainScene.SetActive(true);
        if (!isStoreFromRoom)
        {
            OnHome();
        }
        else
        {
            isStoreFromRoom = false;
            OnHome();
            OnSinglePlayerSelect();
        }
        isStoreBackEnabled = false;
        isUnlockedFromStore = false;
    }

    public void OnStorePlay()
    {
        Global.GAME_MODE = "TimeTrial";
        currentEnvironment = 0;
        PlayerPrefs.SetString("CurrentEnvironment", environments[currentEnvironment]);
        if (currentPlayerTexture == 1)
        {
            if (PlayerPrefs.HasKey("PlayerUnlocked"))
            {
                playerTexture.mainTexture = playerTextures[currentPlayerTexture];
                isStoreBackEnabled = false;

                if (Global.GAME_MODE == string.Empty)
                {
                    LoadingObject.SetActive(false);
                    Debug.Log("on store play null" + 1);
                    OnHome();
                    OnSinglePlayerSelect();
                }
                else
                {
                    Debug.Log("on store play" + 1);
                    LoadingObject.SetActive(true);
                    OnHome();
                    OnSinglePlayerSelect();
                    SelectLevel(Global.GAME_MODE); 
                }
            }
            else
            {
                playerTexture.mainTexture = playerTextures[0];
                isStoreBackEnabled = false;
                if (Global.GAME_MODE == string.Empty)
                {
                    LoadingObject.SetActive(false);
                    Debug.Log("on store play null" + 2);
                    OnHome();
                    OnSinglePlayerSelect();
                }
                else
                {
                    Debug.Log("on store play" + 2);
                    LoadingObject.SetActive(true);
                    OnHome();
                    OnSinglePlayerSelect();
                    SelectLevel(Global.GAME_MODE);
                
                }
            }
        }
        else
        {
            isStoreBackEnabled = false;

            if (Global.GAME_MODE == string.Empty)
            {
                LoadingObject.SetActive(false);
                    Debug.Log("on store play null" + 3);
                    OnHome();
                    OnSinglePlayerSelect();
            }
            else
            {
                Debug.Log("on store play" + 3);
                LoadingObject.SetActive(true);
                OnHome();
                OnSinglePlayerSelect();
                SelectLevel(Global.GAME_MODE);
            }

        }
    }

    public void StartGame()
    {
        Global.GAME_MODE = "TimeTrial";
        Debug.Log("StarGame");
        OnHome();
        OnSinglePlayerSelect();
        isHomeFocused = false;
        panelHeader.SetActive(false);
        timeTrialParent.SetActive(true);
        powerSlider.gameObject.SetActive(true);
        Global.IS_TIME_TRIAL = true;
        Global.TIME_REMAINING = 60;
        Debug.Log("hiding button reward button");
    }

    #region MainMenuLevels

    public void FreeLevel()
    {
        currentEnvironment = 1;
        PlayerPrefs.SetString("CurrentEnvironment", environments[currentEnvironment]);
    }

    public void PaidLevel()
    {
        currentEnvironment = 0;
        PlayerPrefs.SetString("CurrentEnvironment", environments[currentEnvironment]);
    }

    #endregion

    public void HideLoading()
    {
        LoadingObject.SetActive(false);
    }

    void OnLevelSelect(GameObject btn)
    {
        PlayerPrefs.SetString("CurrentGameMode", btn.name);
        TweenAlpha.Begin(panelStore, 1f, 1f);
        if (MainScene != null)
            MainScene.SetActive(false);
        isHomeFocused = false;
        isUnlockedFromStore = true;
        panelHome.SetActive(false);
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }
        playStore.SetActive(true);
        difficultyParent.SetActive(true);
        backgroundHeaderSprite.SetActive(true);
        isBackHomeEnabled = true;
        if (panelSinglePlayer.activeSelf)
        {
            isStoreBackEnabled = true;
            isBackHomeEnabled = false;
            isStoreFromRoom = true;
            panelSinglePlayer.SetActive(false);
        }
        achievementsParent.SetActive(false);
        OnPlayerSelect();
        storeParent.SetActive(true);
        Global.GAME_MODE = PlayerPrefs.GetString("CurrentGameMode");
        storeGameMode.text = GetGameMode();
        storePlayerGO = Instantiate(storePlayer.gameObject);
        storePlayerGO.transform.parent = playerParent.transform;
        storePlayerGO.transform.localPosition = new Vector3(0f, -426.593f, 0f);
        storePlayerGO.transform.eulerAngles = new Vector3(0f, 180f, 0f);
        storePlayerGO.transform.localScale = new Vector3(5000f, 5000f, 5000f);
        panelStore.SetActive(true);
        switch (PlayerPrefs.GetInt("Difficulty"))
        {
            case 0:
                TweenColor.Begin(DifficultyButtons[0], 0f, Color.grey);
                TweenColor.Begin(DifficultyButtons[1], 0f, Color.white);
                break;
            case 1:
                TweenColor.Begin(DifficultyButtons[0], 0f, Color.white);
                TweenColor.Begin(DifficultyButtons[1], 0f, Color.grey);
                break;
        }
    }

    public void SelectLevel(string level)
    {
        if (level == "Arcade")
        {
            arcadeParent.SetActive(true);
            Global.BALLS_REMAINING = 9;
            Global.IS_ARCADE = true;
        }
        else if (level == "TimeTrial")
        {
            timeTrialParent.SetActive(true);
            Global.IS_TIME_TRIAL = true;
            Global.TIME_REMAINING = 60;
        }
        else if (level == "SingleBall")
        {
            arcadeParent.SetActive(true);
            Global.BALLS_REMAINING = 1;
            Global.IS_SINGLE_BALL = true;
            Global.IS_ARCADE = true;
        }
        else if (level == "Tournament")
        {
            timeTrialParent.SetActive(true);
            Global.IS_TIME_TRIAL = true;
            Global.TIME_REMAINING = 20;
            Global.IS_TOURNAMENT = true;
        }
        else if (level == "Tutorial")
        {
            Global.IS_TUTORIAL = true;
        }
        panelHeader.SetActive(false);
        NetworkManager.instance.joinRoom();
    }

    public void OnLevelLoadComplete()
    {
        if (!NetworkManager.instance.isOffLineMode)
        {
            ResetData();
            networkParent.SetActive(true);
            Global.IS_NETWORK = true;
            if (NetworkManager.instance.myRoomType.Contains("Pro"))
            {
                Global.POWER_SLIDER.gameObject.SetActive(false);
            }
            else
            {
                Global.POWER_SLIDER.gameObject.SetActive(true);
            }
            playerName.text = NetworkManager.instance.playerName.text;
        }
        else
        {
            if (Facebook.Unity.FB.IsLoggedIn)
            {
                playerName.text = NetworkManager.instance.playerName.text;
            }
            else
            {
                playerName.text = "Player";
            }
            if (PlayerPrefs.GetInt("Difficulty") == 0)
            {
                Global.POWER_SLIDER.gameObject.SetActive(true);
            }
            else
            {
                Global.POWER_SLIDER.gameObject.SetActive(false);
            }
        }
        isHomeFocused = false;
        panelHome.SetActive(false);
        if (MenuButtons)
        {
            MenuButtons.SetActive(false);
        }
        panelGameOver.SetActive(false);
        TweenScale.Begin(panelGameOver, 0f, new Vector3(0f, 0f, 0f));
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            inGameFBProfilePic.SetActive(true);
        }
        else
        {
            inGameFBProfilePic.SetActive(false);
        }
        panelInGame.SetActive(true);
        panelTouch.SetActive(true);
        nxtTime = Time.time + 1f;
        Global.IS_GAME_PLAYING = true;
        Global.CAN_SWIPE = true;
        Debug.Log("Enter Level Load hide rewardmob button");
        StartCoroutine("PowerUpToggle");
        RewardMob.instance.HideButton();

    }

    public void CheckFbLogin()
    {
        PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") + 1000);
        xpPoints.text = PlayerPrefs.GetInt("BasketBallTotalXP").ToString("n0");
    }

    public void OnClickMoreGames(GameObject btn)
    {
        Debug.Log("Android");
        if (btn.name == "Game1")
        {
            Application.OpenURL("https://www.gamestudio.example/real-money-word-search");
        }
        else if (btn.name == "Game2")
        {
            Application.OpenURL("https://www.gamestudio.example/real-money-racing");
        }
        else
        {
            Application.OpenURL("https://www.gamestudio.example/soda-can-strike-esports");
        }
    }

    public void OnLikeFB()
    {
        Debug.Log("Like ");
        Application.OpenURL("fb://page/000000000000000");
    }

    public void OnTrophyShare(int aSet, string name, string msg)
    {
    }

    public void OnGMTrophyShare()
    {
        OnTrophyShare(1, tName, tDesc);
    }

    public void FBPostSuccess()
    {
        ShowErrorMessage("Mission Shared!.", false, false);
        PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") + 50);
        xpPoints.text = PlayerPrefs.GetInt("BasketBallTotalXP").ToString("n0");
    }

    public void OnTournament()
    {
        Debug.Log("OnTournament");
        panelHeader.SetActive(false);
        NetworkManager.instance.HideDialogs();
        isTournament = true;
        ShowAchievementsGroupOnStart();
    }

    public void OnTournamentStart()
    {
        panelTournament.SetActive(true);
        if (PlayerPrefs.GetInt("TournamentCheckpoint") > 0)
        {
            ShowCheckpoint();
        }
        else
        {
            StartNewTournament();
        }
    }

    public void OnTournamentGameOverProcess()
    {
        Global.IS_GAME_PLAYING = false;
        panelInGame.SetActive(false);
        panelTouch.SetActive(false);
        StopAllCoroutines();
        if (Global.BASKET_POINTS >= tournamentTargetScore)
        {
            OnTournamentLevelComplete();
        }
        else
        {
            OnGameOver();
        }
    }

    public void OnTournamentLevelComplete()
    {
        panelTournament.SetActive(true);
        tournamentCheckpointParent.SetActive(false);
        newCheckPoint.SetActive(false);
        tournamentTitle.text = "Level " + tournamentLevelNo + " Completed!";
        if (tournamentLevelNo % 3 == 0 && tournamentLevelNo / 3 > PlayerPrefs.GetInt("TournamentCheckpoint"))
        {
            PlayerPrefs.SetInt("TournamentCheckpoint", PlayerPrefs.GetInt("TournamentCheckpoint") + 1);
            PlayerPrefs.SetInt("TournamentCheckpointScore", Global.BASKET_POINTS);
            PlayerPrefs.SetInt("TournamentScoreMultiplier", Global.SCORE_MULTIPLIER);
            newCheckPoint.SetActive(true);
        }
        SetTounamentStars((tournamentLevelNo % 3 == 0) ? 3 : tournamentLevelNo % 3);
        tournamentLevelNo++;
        Debug.Log("tournament leve no "+tournamentLevel);
        tournamentTargetScore = (5 * tournamentLevelNo * tournamentLevelNo);
        tournamentLevel.text = "Level : " + tournamentLevelNo;
        tournamentScore.text = "Your Score : " + Global.BASKET_POINTS;
        Debug.Log("Your Score : " + Global.BASKET_POINTS);
        tournamentTarget.text = "Target : " + tournamentTargetScore;
        tournamentStartParent.SetActive(true);
    }

    public void StartNewTournament()
    {
        tournamentCheckpointParent.SetActive(false);
        tournamentStartParent.SetActive(true);
        tournamentLevelNo = 1;
        tournamentTargetScore = (5 * tournamentLevelNo * tournamentLevelNo);
        isTournamentCheckpointResume = false;
        tournamentTitle.text = "New Career";
        tournamentLevel.text = "Level : " + tournamentLevelNo;
        tournamentScore.text = "Your Score : " + 0;
        tournamentTarget.text = "Target : " + tournamentTargetScore;
        newCheckPoint.SetActive(false);
        tournamentStartParent.SetActive(true);
        SetTounamentStars(0);
    }

    public void ContinueTournament()
    {
        Global.TIME_REMAINING = 20;
        StartTournament();
    }

    public void ShowCheckpoint()
    {
        tournamentStartParent.SetActive(false);
        tournamentCheckpointParent.SetActive(true);
        tournamentLevelNo = PlayerPrefs.GetInt("TournamentCheckpoint") * 3 + 1;
        tournamentTargetScore = (5 * tournamentLevelNo * tournamentLevelNo);
        tournamentTitle.text = "Checkpoint";
        tournamentLevel.text = "Level : " + tournamentLevelNo;
        tournamentScore.text = "Your Score : " + PlayerPrefs.GetInt("TournamentCheckpointScore");
        tournamentTarget.text = "Target : " + tournamentTargetScore;
        SetTounamentStars(0);
    }

    public void ResumeCheckpoint()
    {
        tournamentPopUpLabel.text = "Do you wish to continue from the last checkpoint for [ffff00]500 XP [-]?";
        tournamentPopUp.SetActive(true);
        yesNoInput = false;
        StartCoroutine("ResumeTournamentPopUp");
    }

    IEnumerator ResumeTournamentPopUp()
    {
        while (!yesNoInput)
        {
            yield return 0;
        }
        if (tournamentPopUpInput)
        {
            if (PlayerPrefs.GetInt("BasketBallTotalXP") >= 500)
            {
                PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") - 500);
                isTournamentCheckpointResume = true;
                Global.BASKET_POINTS = PlayerPrefs.GetInt("TournamentCheckpointScore");
                Global.SCORE_MULTIPLIER = PlayerPrefs.GetInt("TournamentScoreMultiplier");
                StartTournament();
            }
            else
            {
                tournamentPopUpLabel.text = "Oops! You don't have enough XP to continue from this checkpoint.";
                yield return new WaitForSeconds(1f);
            }
        }
        else
        {
            StartNewTournament();
        }
        tournamentPopUp.SetActive(false);
        yield return 0;
    }

    public void StartTournament()
    {
        Debug.Log("StartTournament");
        panelTournament.SetActive(false);
        OnLevelLoadComplete();
    }

    public void ResetTournament()
    {
        tournamentPopUpLabel.text = "Are you sure you want to reset all your checkpoints?";
        tournamentPopUp.SetActive(true);
        yesNoInput = false;
        StartCoroutine("ResetTournamentPopUp");
    }

    IEnumerator ResetTournamentPopUp()
    {
        while (!yesNoInput)
        {
            yield return 0;
        }
        if (tournamentPopUpInput)
        {
            PlayerPrefs.SetInt("TournamentCheckpoint", 0);
            StartNewTournament();
        }
        tournamentPopUp.SetActive(false);
        yield return 0;
    }

    public void TounamentPopUpInput(GameObject btn)
    {
        if (btn.name == "Yes")
        {
            tournamentPopUpInput = true;
        }
        else
        {
            tournamentPopUpInput = false;
        }
        yesNoInput = true;
    }

    public void SetTounamentStars(int no)
    {
        foreach (Transform star in starsParent)
        {
            if (no > 0)
            {
                no--;
                star.GetComponent<UISprite>().spriteName = "star";
            }
            else
            {
                star.GetComponent<UISprite>().spriteName = "star_bg";
            }
        }
    }

    public void OnTutorialClick()
    {
        panelTutorial.SetActive(true);
        tutorialPopUp.SetActive(true);
        TweenScale.Begin(tutorialPopUp, 1f, new Vector3(1f, 1f, 1f));
        if (PlayerPrefs.GetInt("TutorialPlayed") == 1)
        {
            OnArrowClicked();
        }
        else
        {
            PlayerPrefs.SetInt("TutorialPlayed", 1);
        }
    }

    public void OnPlayTutorial(GameObject btn)
    {
        if (btn.name == "Yes")
        {
            isHomeFocused = false;
            if (!PhotonNetwork.offlineMode)
            {
                PhotonNetwork.Disconnect();
                NetworkManager.instance.DoOffLineMode(true);
            }
            panelHome.SetActive(false);
            if (MenuButtons)
            {
                MenuButtons.SetActive(false);
            }
            tutorialPopUp.SetActive(false);
            tutorialParent.SetActive(true);
            StartTutorialLevel();
        }
        else
        {
            tutorialPopUp.SetActive(false);
            panelTutorial.SetActive(false);
        }
        TweenScale.Begin(tutorialPopUp, 0f, Vector3.zero);
    }

    public void StartTutorialLevel()
    {
        Debug.Log("StartTutorial");
        Global.IS_TUTORIAL = true;
        panelHeader.SetActive(false);
        NetworkManager.instance.joinRoom();
    }

    public void OnTutorial()
    {
        inGameParent.SetActive(false);
        StartCoroutine("TutorialCoroutine");
    }

    IEnumerator TutorialCoroutine()
    {
        while (bbPlayer == null)
        {
            yield return 0;
        }
        yield return new WaitForSeconds(1f);
        if (!Global.IS_POS1_SUCCESS && !isPos1)
        {
            isPos1 = true;
            bbPlayer.TutorialShoot();
            yield return new WaitForSeconds(3f);
        }
        else if (Global.IS_POS1_SUCCESS && !Global.IS_POS2_SUCCESS && !isPos2)
        {
            isPos2 = true;
            bbPlayer.TutorialShoot();
            yield return new WaitForSeconds(3f);
        }
        messageTitle.SetActive(true);
        if (!Global.IS_POS1_SUCCESS)
        {
            messageTitleLabel.text = "[000000]Training 1[-]\nSwipe your finger UP to shoot the ball";
            Global.IS_SWIPED = false;
            StopCoroutine("ShowSwipe");
            StartCoroutine("ShowSwipe", 1);
        }
        else if (!Global.IS_POS2_SUCCESS)
        {
            messageTitleLabel.text = "[000000]Training 2[-]\nMake a rebound shot to get the bonus";
            Global.BOARD_SPRITE.text = "2x";
            Global.BOARD_POWERUP.SetActive(true);
            Global.BOARD_SPRITE.gameObject.SetActive(true);
            Global.IS_SWIPED = false;
            StopCoroutine("ShowSwipe");
            StartCoroutine("ShowSwipe", 2);
        }
        Global.CHECK_TUT_SCORE = true;
        panelInGame.SetActive(true);
        panelTouch.SetActive(true);
    }

    IEnumerator ShowSwipe(int pos)
    {
        TweenPosition tpos = thumbTween.GetComponent<TweenPosition>();
        while (!Global.IS_SWIPED)
        {
            if (!Global.IS_SWIPED)
            {
                if (pos == 1)
                {
                    tpos.from = new Vector3(0f, -700f, 0f);
                    tpos.to = new Vector3(0f, 0f, 0f);
                }
                else
                {
                    tpos.from = new Vector3(0f, -700f, 0f);
                    tpos.to = new Vector3(200f, 300f, 0f);
                }
                tpos.gameObject.SetActive(true);
                thumbTween.Play(true);
            }
            yield return new WaitForSeconds(3f);
        }
    }

    public void ShowMessagePopUp(string msg)
    {
        panelTouch.SetActive(false);
        yesNoInput = false;
        messageTitle.SetActive(false);
        messagePopUpLabel.text = msg;
        messagePopUp.SetActive(true);
    }

    public void HideMessagePopUp()
    {
        yesNoInput = true;
        panelInGame.SetActive(false);
        messagePopUp.SetActive(false);
    }

    public void Pos1Success()
    {
        StartCoroutine("PosSuccess1");
    }

    IEnumerator PosSuccess1()
    {
        ShowMessagePopUp("[000000]WOHOO![-]\nTap to continue");
        while (!yesNoInput)
        {
            yield return 0;
        }
        StartCoroutine("TutorialCoroutine");
    }

    public void Pos2Success()
    {
        StartCoroutine("PosSuccess2");
    }

    IEnumerator PosSuccess2()
    {
        PlayerPrefs.SetInt("TutorialPlayed", 1);
        ShowMessagePopUp("[000000]AWESOME![-]\nYou are now done with the training");
        while (!yesNoInput)
        {
            yield return 0;
        }
        panelInGame.SetActive(false);
        panelTouch.SetActive(false);
        messageTitle.SetActive(true);
        messageTitleLabel.text = "[000000]Training Complete[-]";
        SoundManager.instance.win.Play();
        if (!PlayerPrefs.HasKey("BBAchieve19"))
        {
            AchieveTrophy("BBAchieve19");
            if (PlayerPrefs.GetInt("BBCurrentAchievmentTrophies") > 8)
            {
                PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 0);
                PlayerPrefs.SetInt("BBCurrentAchievmentSet", PlayerPrefs.GetInt("BBCurrentAchievmentSet") + 1);
            }
        }
    }

    public void Pos1Failed()
    {
        StartCoroutine("PosFailed");
    }

    IEnumerator PosFailed()
    {
        Global.CHECK_TUT_SCORE = false;
        ShowMessagePopUp("[000000]Sorry![-]\nTap screen and try again");
        while (!yesNoInput)
        {
            yield return 0;
        }
        StartCoroutine("TutorialCoroutine");
    }

    public void Pos2Failed()
    {
        StartCoroutine("PosFailed");
    }

    public void OnTutorialEnd()
    {
        StopAllCoroutines();
        bbPlayer = null;
        panelInGame.SetActive(false);
        inGameParent.SetActive(true);
        panelTutorial.SetActive(false);
        tutorialParent.SetActive(false);
        messagePopUp.SetActive(false);
        messageTitle.SetActive(false);
        Global.IS_POS1_SUCCESS = false;
        Global.IS_POS2_SUCCESS = false;
        Global.CHECK_TUT_SCORE = false;
        Global.IS_TUTORIAL = false;
        OnBackHome2();
    }

    public void OnBackHome2()
    {
        Debug.Log("BackToHome2");
        StopAllCoroutines();
        if (NetworkManager.instance.isOffLineMode)
        {
            NetworkManager.instance.LeaveRoom();
        }
        panelHome.SetActive(true);
        isStoreFromRoom = false;

        if (MenuButtons)
        {
            MenuButtons.SetActive(true);
        }
        panelHeader.SetActive(true);
        backgroundHeaderSprite.SetActive(false);
        PhotonNetwork.LoadLevel("Room");
        OnHome();

        if (NetworkManager.instance.isInternetDisconnected)
        {
            NetworkManager.instance.isInternetDisconnected = false;
            PhotonNetwork.Disconnect();
            NetworkManager.instance.DoOffLineMode(true);
        }
        if (!NetworkManager.instance.isOffLineMode)
        {
            isHomeFocused = false;
            panelHome.SetActive(false);
            if (MenuButtons)
            {
                MenuButtons.SetActive(false);
            }

            NetworkManager.instance.OnConnect();
        }

    }

    void SetDifficultyEasy()
    {
        TweenColor.Begin(DifficultyButtons[0], 0f, Color.grey);
        TweenColor.Begin(DifficultyButtons[1], 0f, Color.white);
        PlayerPrefs.SetInt("Difficulty", 0);
    }

    void SetDifficultyHard()
    {
        TweenColor.Begin(DifficultyButtons[1], 0f, Color.grey);
        TweenColor.Begin(DifficultyButtons[0], 0f, Color.white);
        PlayerPrefs.SetInt("Difficulty", 1);
    }

    public void SetCameraFOV()
    {
        if (PlayerPrefs.GetInt("CameraFOV") == 45)
        {
            PlayerPrefs.SetInt("CameraFOV", 30);
        }
        else
        {
            PlayerPrefs.SetInt("CameraFOV", 45);
        }
        SetCamera();
    }

    public void SetCamera()
    {
        Camera.main.fieldOfView = PlayerPrefs.GetInt("CameraFOV");
    }

    void OnExit()
    {
        isExiting = true;
        ShowErrorMessage("Quitting?\nAre you sure you want to exit the game ?", true, false);
    }

    void CallAd()
    {
        GameOverCount = 0;
    }

    public void OnGameOver()
    {
        isGameOver = true;
        panelTouch.SetActive(false);
        isStoreFromRoom = false;
        StartCoroutine("GameOverWait");
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (GameOverCheck)
                {
                    GameOverCheck = false;
                    GameOverCount++;
                }
            }
        }
    }

    IEnumerator GameOverWait()
    {
        if (Global.IS_TIME_TRIAL || Global.IS_NETWORK)
        {
            yield return new WaitForSeconds(2f);
        }
        
        GameOverProcess();
    }

    public void ResetData()
    {
        Time.timeScale = 1;
        powerUpAchieved.text = string.Empty;
        playerPoints.text = string.Empty;
        pointsSlider.sliderValue = 0f;
        if (trophiesAchieved.Count > 0)
        {
            trophiesAchieved.Clear();
            GC.Collect();
        }
        SoundManager.instance.gameOver.Stop();
        SoundManager.instance.win.Stop();
        SoundManager.instance.netBurning.Stop();
        Global.CAN_SWIPE = true;
        Global.IS_TOURNAMENT = false;
        Global.IS_SINGLE_BALL = false;
        Global.IS_ARCADE = false;
        Global.BALLS_REMAINING = 9;
        Global.IS_TIME_TRIAL = false;
        Global.TIME_REMAINING = 20;
        Global.IS_NETWORK = false;
        Global.NETWORK_TIME = (int)Time.realtimeSinceStartup + 60;
        Global.BASKETS = 0;
        Global.CONTINUOUS_SHOTS = 0;
        Global.CONTINUOUS_FLAWLESS_SHOTS = 0;
        Global.SCORE_MULTIPLIER = 0;
        Global.POWER_MULTIPLIER = 1;
        Global.BONUS = 0;
        Global.BASKET_POINTS = 0;
        Global.TOTAL_SHOTS = 0;
        Global.FLAWLESS_BASKETS = 0;
        Global.IS_4X_FLAMES_ON = false;
        Global.IS_2X_FLAMES_ON = false;
        if (!NetworkManager.instance.isOffLineMode)
        {
            Global.OTHER_BASKETS = 0;
            Global.OTHER_CONTINUOUS_SHOTS = 0;
            Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS = 0;
            Global.OTHER_SCORE_MULTIPLIER = 0;
            Global.OTHER_POWER_MULTIPLIER = 1;
            Global.OTHER_BASKET_POINTS = 0;
            Global.OTHER_FLAWLESS_BASKETS = 0;
            Global.IS_OTHER_4X_FLAMES_ON = false;
            Global.IS_OTHER_2X_FLAMES_ON = false;
            networkPlayerPowerUpAchieved.text = string.Empty;
            networkPlayerPoints.text = string.Empty;
            networkPointsSlider.sliderValue = 0f;
        }

        if (Global.IS_GAME_PLAYING)
        {
            Global.IS_GAME_PLAYING = false;
            foreach (ParticleSystem flame in Global.NET_FLAMES)
            {
                flame.enableEmission = false;
            }
            foreach (GameObject car in Global.CarsArray)
            {
                car.GetComponent<Animation>().enabled = false;
            }
        }
        isGameOver = false;
        isTournament = false;
        isTrophyPopUpPlaying = false;
        trophyPopUp.Clear();
        Debug.Log("Deleting 20+ Reward ");
        PlayerPrefs.DeleteKey(Global.TWENTY_PREF);
    }

    void ShowYesNoPanel()
    {
        yesNoParent.SetActive(true);
    }

    void HideYesNoPanel()
    {
        yesNoParent.SetActive(false);
    }

    public void ClearAllData()
    {
        int xp = PlayerPrefs.GetInt("BasketBallTotalXP");
        int mult = PlayerPrefs.GetInt("MultiplayerPlaysRemaining");
        int unlocked = PlayerPrefs.GetInt("MultiplayerUnlocked");
        PlayerPrefs.DeleteAll();
        InitializePlayerPrefs();
        if (xp > PlayerPrefs.GetInt("BasketBallTotalXP"))
        {
            PlayerPrefs.SetInt("BasketBallTotalXP", xp);
        }
        if (unlocked != 0)
        {
            PlayerPrefs.SetInt("MultiplayerUnlocked", 1);
        }
        PlayerPrefs.SetInt("MultiplayerPlaysRemaining", mult);
        InitializeEnvironmentSettings();
        InitializeBallTextureSettings();
        InitializePlayerTextureSettings();
        InitializeSettings();
        soundSlider.sliderValue = PlayerPrefs.GetFloat("BBSound");
        musicSlider.sliderValue = PlayerPrefs.GetFloat("BBMusic");
        qualitySlider.sliderValue = PlayerPrefs.GetFloat("Quality");
        refelectionsSlider.sliderValue = 1 - PlayerPrefs.GetInt("Reflection");
        vibrationsSlider.sliderValue = 1 - PlayerPrefs.GetInt("Vibration");
        HideYesNoPanel();
        xpPoints.text = PlayerPrefs.GetInt("BasketBallTotalXP").ToString("n0");
    }

    public void StartPowerUpCoroutine()
    {
        StartCoroutine("PowerUpToggle");
    }

    public void StopPowerUpCoroutine()
    {
        StopCoroutine("PowerUpToggle");
    }

    public void StartShowTextCoroutine(string message)
    {
        StartCoroutine(ShowText(powerUpAchieved, message, 0.7f));
    }

    public void StartShowPointsCoroutine(string message)
    {
        StartCoroutine(ShowText(playerPoints, message, 0.7f));
    }

    public void StartOtherShowTextCoroutine(string message)
    {
        StartCoroutine(ShowText(networkPlayerPowerUpAchieved, message, 1.5f));
    }

    public void StartShowOtherPointsCoroutine(string message)
    {
        StartCoroutine(ShowText(networkPlayerPoints, message, 1.5f));
    }

    void GameOverProcess()
    {
        Global.IS_GAME_PLAYING = false;
        if (PlayerPrefs.GetInt("BBCurrentAchievmentTrophies") > 8)
        {
            PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 0);
            PlayerPrefs.SetInt("BBCurrentAchievmentSet", PlayerPrefs.GetInt("BBCurrentAchievmentSet") + 1);
        }
        panelInGame.SetActive(false);
        foreach (ParticleSystem flame in Global.NET_FLAMES)
        {
            flame.enableEmission = false;
        }
        foreach (GameObject car in Global.CarsArray)
        {
            car.GetComponent<Animation>().enabled = false;
        }
        StopAllCoroutines();
        panelAchievementPopUp.SetActive(false);
        ShowTrophyWon();
    }

    public void SetHighScore()
    {
        newHighScore.SetActive(false);
        if (Global.IS_SINGLE_BALL)
        {
            if (Global.BASKET_POINTS > PlayerPrefs.GetInt("HSSingleBall"))
            {
                PlayerPrefs.SetInt("HSSingleBall", Global.BASKET_POINTS);
                newHighScore.SetActive(true);
            }
            gmHighScore.text = PlayerPrefs.GetInt("HSSingleBall") + string.Empty;
        }
        else if (Global.IS_ARCADE)
        {
            if (Global.BASKET_POINTS > PlayerPrefs.GetInt("HSArcade"))
            {
                PlayerPrefs.SetInt("HSArcade", Global.BASKET_POINTS);
                newHighScore.SetActive(true);
            }
            gmHighScore.text = PlayerPrefs.GetInt("HSArcade") + string.Empty;
        }
        else if (Global.IS_TOURNAMENT)
        {
            if (Global.BASKET_POINTS > PlayerPrefs.GetInt("HSTournament"))
            {
                PlayerPrefs.SetInt("HSTournament", Global.BASKET_POINTS);
                newHighScore.SetActive(true);
            }
            gmHighScore.text = PlayerPrefs.GetInt("HSTournament") + string.Empty;
        }
        else if (Global.IS_TIME_TRIAL)
        {
            if (Global.BASKET_POINTS > PlayerPrefs.GetInt("HSTimeTrial"))
            {
                PlayerPrefs.SetInt("HSTimeTrial", Global.BASKET_POINTS);
                newHighScore.SetActive(true);
            }
            gmHighScore.text = PlayerPrefs.GetInt("HSTimeTrial") + string.Empty;
        }
    }

    public void ShowTrophyWon()
    {
        SoundManager.instance.win.Stop();
        SoundManager.instance.gameOver.Play();
        panelGameOver.SetActive(true);
        TweenScale.Begin(panelGameOver, 1f, new Vector3(1f, 1f, 1f));

        gmRestartButton.SetActive(false);
        gmScore.text = Global.BASKET_POINTS + string.Empty;
        Debug.Log("GMScore " + Global.BASKET_POINTS);
        if (NetworkManager.instance.isOffLineMode)
        {
            foreach (UILabel gml in gmGameModeLabel)
            {
                gml.text = GetGameMode();
            }
            if (Global.IS_TOURNAMENT && isTournamentCheckpointResume)
            {
                isTournamentCheckpointResume = false;
                PlayerPrefs.SetInt("TournamentCheckpoint", 0);
            }
            offlineInfoParent.SetActive(true);
            gmNetworkParent.SetActive(false);
            SetHighScore();
            gmStats.text = Global.TOTAL_SHOTS + "\n" + Global.BASKETS + "\n" + Global.FLAWLESS_BASKETS + "\n" + Global.BONUS;
            Debug.Log("Total Shots " + Global.TOTAL_SHOTS);
            Debug.Log("Basket " + Global.BASKETS);
            Debug.Log("Flawless  " + Global.FLAWLESS_BASKETS);
            Debug.Log("Bonus  " + Global.BONUS);
            fromBtnClick = false;
            Debug.Log("GMScore in if " + Global.BASKET_POINTS);
            StartCoroutine("GoBack");
        }
        else
        {
            foreach (UILabel gml in gmGameModeLabel)
            {
                gml.text = NetworkManager.instance.myRoomType;
            }
            offlineInfoParent.SetActive(false);
            gmNetworkParent.SetActive(true);
            gmOpponentScore.text = Global.OTHER_BASKET_POINTS + string.Empty;
            if (Global.PLAYER_DISCONNECTED)
            {
                gmRestartButton.SetActive(false);
                Global.PLAYER_DISCONNECTED = false;
                gmResult.text = "Opponent Player Disconnected!";
                gmXP.text = "+ " + NetworkManager.instance.myRoomPrice * 2 + " XP";
                if (Global.MY_PLAYER_DISCONNECTED)
                {
                    gmResult.text = "Network Disconnected!";
                    gmXP.text = "- " + NetworkManager.instance.myRoomPrice + " XP";
                    PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") - NetworkManager.instance.myRoomPrice);
				Global.MY_PLAYER_DISCONNECTED = false;
                }
                else
                {
			PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") + NetworkManager.instance.myRoomPrice);
                }
            }
            else if (Global.BASKET_POINTS > Global.OTHER_BASKET_POINTS)
            {
                SoundManager.instance.gameOver.Stop();
                SoundManager.instance.WinGame.Play();
                gmResult.text = "You have WON!";
                gmXP.text = "+ " + NetworkManager.instance.myRoomPrice * 2 + " XP";
                PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") + NetworkManager.instance.myRoomPrice);
            PlayerPrefs.SetInt("MultiplayerPlaysRemaining", Mathf.Clamp(PlayerPrefs.GetInt("MultiplayerPlaysRemaining") - 1, 0, 5));
            }
            else if (Global.BASKET_POINTS < Global.OTHER_BASKET_POINTS)
            {
                gmResult.text = "You have lost the Game";
                gmXP.text = "- " + NetworkManager.instance.myRoomPrice + " XP";
		    	PlayerPrefs.SetInt("BasketBallTotalXP", PlayerPrefs.GetInt("BasketBallTotalXP") - NetworkManager.instance.myRoomPrice);
                 PlayerPrefs.SetInt("MultiplayerPlaysRemaining", Mathf.Clamp(PlayerPrefs.GetInt("MultiplayerPlaysRemaining") - 1, 0, 5));
            }
            else
            {
                gmResult.text = "This Match is a Tie";
            }
            StartCoroutine("WaitForRestartRequest");
        }
    }

    private IEnumerator GoBack()
    {
        if (PlayerPrefs.GetInt(Global.FIRST_LEVEL) == 0)
        {
            Debug.Log("Give 1 reward To user");
            RewardMob.instance.SendReward(Global.FIRST_LEVEL_MSG,1);
            PlayerPrefs.SetInt(Global.FIRST_LEVEL, 1);
        }

       yield return new WaitForSeconds(3);
        OnBackHome();
    }

    IEnumerator WaitForRestartRequest()
    {
        yield return new WaitForSeconds(3f);
        if (PhotonNetwork.room != null && PhotonNetwork.room.maxPlayers == 1)
        {
            NetworkManager.instance.ShowRequestDialog();
        }
    }

    public void ShowTrophy(Transform trophy)
    {
        SoundManager.instance.netBurning.Stop();
        SoundManager.instance.win.Stop();
        SoundManager.instance.win.Play();
        panelTrophy.SetActive(true);
        panelTrophy.GetComponent<UIButtonTween>().Play(true);
        foreach (Transform set in gmTrophies)
        {
            if (set.name == trophy.GetComponent<Trophy>().achievementSet.ToString())
            {
                set.gameObject.SetActive(true);
            }
            else
            {
                set.gameObject.SetActive(false);
            }
        }
        trophyTitle.text = trophiesAchieved[0].GetComponent<Trophy>().trophyName;
        trophyDesc.text = "EPIC Stuff!!\nYou have cleared this mission";
        trophyReward.text = "Reward " + trophiesAchieved[0].GetComponent<Trophy>().reward;
        tName = trophyTitle.text;
        tDesc = trophiesAchieved[0].GetComponent<Trophy>().description;
        trophiesAchieved.Remove(trophy);
    }

    public void OnTrophyClose()
    {
        panelTrophy.SetActive(false);
        panelTrophy.transform.localRotation = Quaternion.Euler(new Vector3(0, 45, 345));
        panelTrophy.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        if (!Global.IS_TUTORIAL)
        {
            ShowTrophyWon();
        }
        else
        {
            panelTutorial.SetActive(true);
        }
    }

    public void ShowAchievementsGroupOnStart()
    {
        StartCoroutine("WaitShowAchievements");
    }

    IEnumerator WaitShowAchievements()
    {
        yield return new WaitForSeconds(0.1f);
        HideActivity();
        inGameTrophies.Clear();
        foreach (Transform t in achievementGrid.transform)
        {
            Destroy(t.gameObject);
        }
        foreach (Transform achievement in achievements[PlayerPrefs.GetInt("BBCurrentAchievmentSet") - 1].transform)
        {
            Trophy trophy = achievement.GetComponent<Trophy>();
            if (trophy != null)
            {
                trophy.CheckUnlock();
                if (!trophy.isUnlocked)
                {
                    inGameTrophies.Add(trophy);
                    Transform newPrefab = Instantiate(achievmentPrefab);
                    newPrefab.parent = achievementGrid.transform;
                    newPrefab.localScale = Vector3.one;
                    newPrefab.localPosition = new Vector3(21f, 0f, 0f);
                    newPrefab.GetComponent<InGameAchievement>().myBall.spriteName = "ball_" +
                                                                                    PlayerPrefs.GetInt(
                                                                                        "BBCurrentAchievmentSet");
                    newPrefab.GetComponent<InGameAchievement>().aTitle.text = trophy.trophyName;
                    newPrefab.GetComponent<InGameAchievement>().aDescription.text = trophy.description;
                }
            }
        }
        if (inGameTrophies.Count > 0)
        {
            SetAchievementPopUp();
            titleAchievement.text = GetAchievmentSetName();
            achievementGrid.repositionNow = true;
            playButton.SetActive(NetworkManager.instance.isOffLineMode);
            panelInGameAchievements.SetActive(true);
            if (!NetworkManager.instance.isOffLineMode)
            {
                NetworkManager.instance.waitPanelGameObject.SetActive(false);
                StartCoroutine("HideNetworkWait");
            }
        }
        else
        {
            if (NetworkManager.instance.isOffLineMode)
            {
                NetworkManager.instance.StartShowStarting();
            }
            else
            {
               StartCoroutine("StartNetworkGameWait");             
            }
        }
    }

    string GetAchievmentSetName()
    {
        switch (PlayerPrefs.GetInt("BBCurrentAchievmentSet"))
        {
            case 1:
                return "Bronze";
            case 2:
                return "Silver";
            case 3:
                return "Platinum";
            case 4:
                return "Gold";
            case 5:
                return "Diamond";
            default:
                return "Bronze";
        }
    }

    string GetAchievmentSetName(int aaSet)
    {
        switch (aaSet)
        {
            case 1:
                return "Bronze";
            case 2:
                return "Silver";
            case 3:
                return "Platinum";
            case 4:
                return "Gold";
            case 5:
                return "Diamond";
            default:
                return "Bronze";
        }
    }

    IEnumerator HideNetworkWait()
    {
        yield return new WaitForSeconds(3f);
        OnInGameAchievementClose();
    }

    IEnumerator StartNetworkGameWait()
    {
        yield return new WaitForSeconds(3f);
        NetworkManager.instance.StartShowStarting();
    }

    public void OnInGameAchievementClose()
    {
        if (!isGameOver)
        {
            if (isTournament)
            {
                panelInGameAchievements.SetActive(false);
                OnTournamentStart();
            }
            else
            {
                panelInGameAchievements.SetActive(false);
                    NetworkManager.instance.StartShowStarting();                
            }
        }
        else
        {
            panelInGameAchievements.SetActive(false);
            ShowTrophyWon();
        }
    }

    public void ShowAchievmentsGroupOnEnd()
    {
        SetAchievementPopUp();
        panelInGameAchievements.SetActive(true);
        if (inGameTrophies.Count > 1)
        {
            foreach (Transform trop in trophiesAchieved)
            {
                foreach (Transform child in achievementGrid.transform)
                {
                    if (child.GetComponent<InGameAchievement>().aDescription.text ==
                        trop.GetComponent<Trophy>().description)
                    {
                        child.name = "0";
                        achievementGrid.sorted = true;
                        achievementGrid.repositionNow = true;
                        break;
                    }
                }
            }
            StartCoroutine("ShowTrophyDisappear");
        }
    }

    public void SetAchievementPopUp()
    {
        GameObject obj = panelInGameAchievements.transform.GetChild(0).gameObject;
        Vector3 targPos = obj.GetComponent<SpringPanel>().target;
        targPos.x = -20f;
        targPos.y = 580f;
        SpringPanel.Begin(obj, targPos, 13f);
    }

    IEnumerator ShowTrophyDisappear()
    {
        yield return new WaitForSeconds(1f);
        foreach (Transform tro in trophiesAchieved)
        {
            foreach (Transform trph in achievementGrid.transform)
            {
                if (trph.GetComponent<InGameAchievement>().aDescription.text ==
                    tro.GetComponent<Trophy>().description)
                {
                    trph.GetComponent<InGameAchievement>().PlayTween();
                    yield return new WaitForSeconds(1f);
                    break;
                }
            }
            yield return 0;
        }
        yield return 0;
    }

    void CheckAchievements()
    {
        switch (PlayerPrefs.GetInt("BBCurrentAchievmentSet"))
        {
            case 1:
                if (!PlayerPrefs.HasKey("BBAchieve11") && Global.BASKETS > 0)
                {
                    AchieveTrophy("BBAchieve11");
                }
                if (!PlayerPrefs.HasKey("BBAchieve12") && Global.FLAWLESS_BASKETS > 0)
                {
                    AchieveTrophy("BBAchieve12");
                }
                if (!PlayerPrefs.HasKey("BBAchieve13") && Global.BONUS > 0)
                {
                    AchieveTrophy("BBAchieve13");
                }
                if (Global.IS_SINGLE_BALL && Global.BASKETS > 0)
                {
                    if (!PlayerPrefs.HasKey("BBAchieve14"))
                    {
                        AchieveTrophy("BBAchieve14");
                    }
                }
                else if (Global.IS_ARCADE && Global.BASKETS > 0)
                {
                    if (!PlayerPrefs.HasKey("BBAchieve15"))
                    {
                        AchieveTrophy("BBAchieve15");
                    }
                }
                else if (Global.IS_TOURNAMENT && Global.BASKETS > 0)
                {
                    if (!PlayerPrefs.HasKey("BBAchieve16"))
                    {
                        AchieveTrophy("BBAchieve16");
                    }
                }
                else if (Global.IS_TIME_TRIAL && Global.BASKETS > 0)
                {
                    if (!PlayerPrefs.HasKey("BBAchieve17"))
                    {
                        AchieveTrophy("BBAchieve17");
                    }
                }
                if (!PlayerPrefs.HasKey("BBAchieve18") && Global.IS_NETWORK && Global.BASKETS > 1)
                {
                    AchieveTrophy("BBAchieve18");
                }
                break;
            case 2:
                if (!PlayerPrefs.HasKey("BBAchieve22") && Global.FLAWLESS_BASKETS > 4)
                {
                    AchieveTrophy("BBAchieve22");
                }
                if (!PlayerPrefs.HasKey("BBAchieve23") && Global.BASKETS > 7)
                {
                    AchieveTrophy("BBAchieve23");
                }
                if (!PlayerPrefs.HasKey("BBAchieve25") && Global.IS_TIME_TRIAL && Global.BONUS > 1)
                {
                    AchieveTrophy("BBAchieve25");
                }
                if (!PlayerPrefs.HasKey("BBAchieve26") && Global.IS_ARCADE && Global.BONUS > 2)
                {
                    AchieveTrophy("BBAchieve26");
                }
                if (!PlayerPrefs.HasKey("BBAchieve27") && Global.IS_SINGLE_BALL && PlayerPrefs.GetInt("Difficulty") != 0)
                {
                    AchieveTrophy("BBAchieve27");
                }
                if (!PlayerPrefs.HasKey("BBAchieve28") && Global.IS_ARCADE && PlayerPrefs.GetInt("Difficulty") != 0)
                {
                    AchieveTrophy("BBAchieve28");
                }
                if (!PlayerPrefs.HasKey("BBAchieve29") && Global.IS_TIME_TRIAL && PlayerPrefs.GetInt("Difficulty") != 0)
                {
                    AchieveTrophy("BBAchieve29");
                }
                break;
            case 3:
                if (!PlayerPrefs.HasKey("BBAchieve31") && Global.IS_SINGLE_BALL && Global.BASKET_POINTS > 99)
                {
                    AchieveTrophy("BBAchieve31");
                }
                if (!PlayerPrefs.HasKey("BBAchieve32") && Global.IS_ARCADE && Global.BASKET_POINTS > 499)
                {
                    AchieveTrophy("BBAchieve32");
                }
                if (!PlayerPrefs.HasKey("BBAchieve33") && Global.IS_TIME_TRIAL && Global.BASKET_POINTS > 99)
                {
                    AchieveTrophy("BBAchieve33");
                }
                if (!PlayerPrefs.HasKey("BBAchieve34") && Global.IS_TOURNAMENT && tournamentLevelNo > 6)
                {
                    AchieveTrophy("BBAchieve34");
                }
                if (!PlayerPrefs.HasKey("BBAchieve35") && Global.IS_TOURNAMENT && PlayerPrefs.GetInt("Difficulty") != 0 &&
                    tournamentLevelNo > 3)
                {
                    AchieveTrophy("BBAchieve35");
                }
                if (!PlayerPrefs.HasKey("BBAchieve36") && Global.IS_NETWORK && Global.BASKET_POINTS > Global.OTHER_BASKET_POINTS)
                {
                    AchieveTrophy("BBAchieve36");
                }
                if (!PlayerPrefs.HasKey("BBAchieve37") && Global.IS_SINGLE_BALL && Global.BASKET_POINTS > 99 &&
                    PlayerPrefs.GetInt("Difficulty") != 0)
                {
                    AchieveTrophy("BBAchieve37");
                }
                if (!PlayerPrefs.HasKey("BBAchieve38") && Global.IS_ARCADE && Global.BASKET_POINTS > 499 &&
                    PlayerPrefs.GetInt("Difficulty") != 0)
                {
                    AchieveTrophy("BBAchieve38");
                }
                if (!PlayerPrefs.HasKey("BBAchieve39") && Global.IS_TIME_TRIAL && Global.BASKET_POINTS > 99 &&
                    PlayerPrefs.GetInt("Difficulty") != 0)
                {
                    AchieveTrophy("BBAchieve39");
                }
                break;
            case 4:
                if (PlayerPrefs.HasKey("BBAchieve41") && PlayerPrefs.GetInt("BBAchieve41") == 1)
                {
                    AchieveTrophy("BBAchieve41");
                }
                if (PlayerPrefs.HasKey("BBAchieve42") && PlayerPrefs.GetInt("BBAchieve42") == 1)
                {
                    AchieveTrophy("BBAchieve42");
                }
                if (!PlayerPrefs.HasKey("BBAchieve43") && !NetworkManager.instance.isOffLineMode &&
                    NetworkManager.instance.myRoomType == "GaragePro" && Global.BASKET_POINTS > Global.OTHER_BASKET_POINTS)
                {
                    AchieveTrophy("BBAchieve43");
                }
                if (!PlayerPrefs.HasKey("BBAchieve44") && !NetworkManager.instance.isOffLineMode &&
                    NetworkManager.instance.myRoomType == "Citypark" && Global.BASKET_POINTS > Global.OTHER_BASKET_POINTS)
                {
                    AchieveTrophy("BBAchieve44");
                }
                if (PlayerPrefs.HasKey("BBAchieve45") && PlayerPrefs.GetInt("BBAchieve45") == 1)
                {
                    AchieveTrophy("BBAchieve45");
                }
                if (!PlayerPrefs.HasKey("BBAchieve46") && Global.IS_TOURNAMENT && tournamentLevelNo > 15)
                {
                    AchieveTrophy("BBAchieve46");
                }
                if (!PlayerPrefs.HasKey("BBAchieve47") && Global.IS_TOURNAMENT && PlayerPrefs.GetInt("Difficulty") != 0 &&
                    tournamentLevelNo > 12)
                {
                    AchieveTrophy("BBAchieve47");
                }
                if (!PlayerPrefs.HasKey("BBAchieve48") && Global.IS_ARCADE && Global.BASKET_POINTS > 1499)
                {
                    AchieveTrophy("BBAchieve48");
                }
                if (!PlayerPrefs.HasKey("BBAchieve49") && !NetworkManager.instance.isOffLineMode &&
                    NetworkManager.instance.myRoomType == "StreetAlley")
                {
                    AchieveTrophy("BBAchieve49");
                }
                break;
            case 5:
                if (!PlayerPrefs.HasKey("BBAchieve51") && !NetworkManager.instance.isOffLineMode &&
                    NetworkManager.instance.myRoomType == "StreetAlley" && Global.BASKET_POINTS > Global.OTHER_BASKET_POINTS)
                {
                    AchieveTrophy("BBAchieve51");
                }
                if (!PlayerPrefs.HasKey("BBAchieve52") && !NetworkManager.instance.isOffLineMode &&
                    NetworkManager.instance.myRoomType == "ParkPro" && Global.BASKET_POINTS > Global.OTHER_BASKET_POINTS)
                {
                    AchieveTrophy("BBAchieve52");
                }
                if (!PlayerPrefs.HasKey("BBAchieve53") && !NetworkManager.instance.isOffLineMode &&
                    NetworkManager.instance.myRoomType == "StreetAlleyPro" && Global.BASKET_POINTS > Global.OTHER_BASKET_POINTS)
                {
                    AchieveTrophy("BBAchieve53");
                }
                if (!PlayerPrefs.HasKey("BBAchieve54") && Global.IS_TOURNAMENT && tournamentLevelNo > 30)
                {
                    AchieveTrophy("BBAchieve54");
                }
                if (!PlayerPrefs.HasKey("BBAchieve55") && Global.IS_SINGLE_BALL && Global.BASKET_POINTS > 1999)
                {
                    AchieveTrophy("BBAchieve55");
                }
                if (!PlayerPrefs.HasKey("BBAchieve56") && Global.IS_TIME_TRIAL && Global.BASKET_POINTS > 999)
                {
                    AchieveTrophy("BBAchieve56");
                }
                if (!PlayerPrefs.HasKey("BBAchieve57") && Global.IS_TOURNAMENT && PlayerPrefs.GetInt("Difficulty") != 0 &&
                    tournamentLevelNo > 24)
                {
                    AchieveTrophy("BBAchieve57");
                }
                if (!PlayerPrefs.HasKey("BBAchieve58") && Global.IS_ARCADE && PlayerPrefs.GetInt("Difficulty") != 0 &&
                    Global.BASKET_POINTS > 4999)
                {
                    AchieveTrophy("BBAchieve58");
                }
                if (!PlayerPrefs.HasKey("BBAchieve59") && PlayerPrefs.HasKey("BBAchieve41") &&
                    PlayerPrefs.HasKey("BBAchieve42") && PlayerPrefs.HasKey("BBAchieve45"))
                {
                    AchieveTrophy("BBAchieve59");
                }
                break;
        }
    }

    public void AchieveTrophy(string achv)
    {
        PlayerPrefs.SetInt(achv, 0);
        PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", PlayerPrefs.GetInt("BBCurrentAchievmentTrophies") + 1);
        PlayerPrefs.SetInt("BBTrophiesAchieved", PlayerPrefs.GetInt("BBTrophiesAchieved") + 1);
        PlayerPrefs.SetInt("BasketBallTotalXP",
            PlayerPrefs.GetInt("BasketBallTotalXP") + PlayerPrefs.GetInt("BBCurrentAchievmentSet") * 100);
        AddToTrophyList(achv);
    }

    public void AddToTrophyList(string achv)
    {
        achv = achv.Replace("BBAchieve", string.Empty);
        char[] chars = achv.ToCharArray();
        int iSet = int.Parse(chars[0].ToString());
        iSet--;
        foreach (Transform t in achievements[iSet].transform)
        {
            if (t.name.Replace("Medal", string.Empty) == chars[1].ToString())
            {
                trophiesAchieved.Add(t);
                ShowTrophyPopUp(t);
                break;
            }
        }
    }

    void ShowTrophyPopUp(Transform trophy)
    {
        trophyPopUp.Add(trophy.GetComponent<Trophy>());
        if (!isTrophyPopUpPlaying)
        {
            StartCoroutine("ShowInGameTrophyPopUp");
        }
    }

    IEnumerator ShowInGameTrophyPopUp()
    {
        while (trophyPopUp.Count > 0)
        {
            SoundManager.instance.win.Play();
            Trophy t = trophyPopUp[0];
            isTrophyPopUpPlaying = true;
            yield return 0;
            achvSprite.spriteName = "ball_" + PlayerPrefs.GetInt("BBCurrentAchievmentSet");
            achvTitle.text = t.trophyName;
            panelAchievementPopUp.GetComponent<TweenScale>().method = UITweener.Method.BounceIn;
            panelAchievementPopUp.GetComponent<UIButtonTween>().Play(true);
            yield return new WaitForSeconds(2.5f);
            panelAchievementPopUp.GetComponent<TweenScale>().method = UITweener.Method.BounceOut;
            panelAchievementPopUp.GetComponent<UIButtonTween>().Play(false);
            yield return new WaitForSeconds(1.5f);
            trophyPopUp.Remove(t);
            yield return 0;
        }
        isTrophyPopUpPlaying = false;
    }

    private void InitiazeIAB()
    {
        GameBillingManager.init();
    }

    private void billingSupportedEvent()
    {
    }

    private void billingNotSupportedEvent(String error)
    {
    }

    private void queryInventoryFailedEvent(String error)
    {
    }

    private void PurchaseIABItem(string id)
    {
        GameBillingManager.init();
        GameBillingManager.purchase(id);
        ShowActivity("Purchasing product...");
    }

    private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("AIAB...purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " +
                  signature);
    }

    private void purchaseFailedEvent(string error)
    {
        HideActivity();
        panelInApp.SetActive(false);
        isBackInAppEnabled = false;
        ShowErrorMessage("[ea0000]Purchase Failed[-]", false, false);
    }

    public void OnPurchase()
    {
        TweenScale.Begin(panelInApp, 1f, new Vector3(1f, 1f, 1f));
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (PlayerPrefs.HasKey("BBFBLOOGIN"))
            {
                fbXPInfo.SetActive(false);
                panelInApp.transform.GetChild(0).GetComponent<UIGrid>().repositionNow = true;
            }
            panelInApp.SetActive(true);
            isBackInAppEnabled = true;
            TweenScale.Begin(panelInApp, 1f, new Vector3(1f, 1f, 1f));
            label10000XP.text = "Price : $0.99";
            label25000XP.text = "Price : $2.99";
            label50000XP.text = "Price : $4.99";
            label100000XP.text = "Price : $9.99";
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorMessage("Error Connecting To InApp", false, false);
        }
        else
        {
            InitiazeIAB();
            ShowErrorMessage("Slow Internet Connection\nPlease Try Again After Some Time", false, false);
        }
    }

    void OnPurchaseClick(GameObject btn)
    {
        PurchaseIABItem(btn.name.ToLower());
        Debug.Log("purchasing Product");
    }

    void OnXPPurchase()
    {
        TweenScale.Begin(panelInApp, 1f, new Vector3(1f, 1f, 1f));
        panelInApp.SetActive(true);
        isBackInAppEnabled = true;
    }

    void OnInAppClose()
    {
        panelInApp.SetActive(false);
        TweenScale.Begin(panelInApp, 0f, Vector3.zero);
        isBackInAppEnabled = false;
    }

    #region leaderBoard

    void OnLeaderBoard()
    {
        OnArrowClicked();
    }

    #endregion

    private void AuthenticateToGameCenter()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                isAuthenticatedToGameCenter = true;
                Debug.Log("You've successfully logged in");
            }
            else
            {
                isAuthenticatedToGameCenter = false;
                Debug.Log("Login failed for some reason");
            }
        });
    }

    public string leaderBoardID;
    private bool isAuthenticatedToGameCenter;

    private void ReportScore(long score, string leaderboardID)
    {
    }
    

    private void ReportAchievement(string achievementId, int progress)
    {
    }

    private void ShowLeaderboard()
    {
#if UNITY_IOS
        Social.ShowLeaderboardUI();
#endif
    }

    public void OnSubmitScore(bool result)
    {
        Debug.Log("GPGUI: OnSubmitScore: " + result);
    }

    public void OnSubmitAC(bool result)
    {
        Debug.Log("GPGUI: OnSubmitAchievement " + result);
    }

    public void OnUnlockAC(bool result)
    {
        Debug.Log("GPGUI: OnUnlockAC " + result);
    }

    public void ShowActivity(string message)
    {
        panelShowActivity.SetActive(true);
        showActivityLabel.text = message;
        if (message == "Connecting..." || message == "Joining Room...")
        {
            activityCancelParent.SetActive(true);
            isBackKeyEnabled = true;
        }
    }

    public void HideActivity()
    {
        panelShowActivity.SetActive(false);
        activityCancelParent.SetActive(false);
        isBackKeyEnabled = false;
    }

    void OnActivityCancelClick()
    {
        HideActivity();
        PhotonNetwork.Disconnect();
        NetworkManager.instance.DoOffLineMode(true);

        if (NetworkManager.instance.roomSelectionGameObject.activeSelf)
        {
            NetworkManager.instance.roomSelectionGameObject.SetActive(false);
        }
        OnHome();
    }

    void OnRateUs()
    {
        if (Application.loadedLevel == 0)
        {
            panelHeader.SetActive(false);
            sidePanelObject.SetActive(false);
        }
        else
        {
            panelGameOver.SetActive(false);
        }
        ratePanel.SetActive(true);
        isRateFocused = true;
    }

    IEnumerator PowerUpToggle()
    {
        Global.BOARD_POWERUP.SetActive(false);
        Global.BOARD_SPRITE.gameObject.SetActive(false);
        Global.BOARD_SPRITE.text = string.Empty;
        yield return new WaitForSeconds(10f);
        if (Global.IS_ARCADE)
        {
            Global.ACTIVE_POWERUP = Global.POWERUPS_ARCADE[UnityEngine.Random.Range(0, Global.POWERUPS_ARCADE.Length)];
        }
        else if (Global.IS_TIME_TRIAL)
        {
            Global.ACTIVE_POWERUP = Global.POWERUPS_TIME_TRIAL[UnityEngine.Random.Range(0, Global.POWERUPS_TIME_TRIAL.Length)];
        }
        else if (!NetworkManager.instance.isOffLineMode)
        {
            if (GameManager.onPowerUpToggle != null)
            {
                GameManager.onPowerUpToggle();
            }
            yield return new WaitForSeconds(2f);
        }
        
        SoundManager.instance.powerUp.Play();
        Global.BOARD_SPRITE.text = Global.ACTIVE_POWERUP;
        Global.BOARD_POWERUP.SetActive(true);
        Global.BOARD_SPRITE.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        StartCoroutine("PowerUpToggle");
    }

    private IEnumerator ShowText(UILabel label, string text, float time)
    {
        label.text = text;
        yield return new WaitForSeconds(time);
        label.text = string.Empty;
    }
}
