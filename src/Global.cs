/*
 * Holds the match state as statics that other scripts read and write directly, along with
 * constants for bonus thresholds, PlayerPrefs keys and messages. The component's Awake copies its
 * scene-wired court objects into the statics, so those statics point at the court of whichever
 * Global woke last.
 */
using UnityEngine;

/// <summary>
/// The game state shared by every script, as statics. The component in the level holds the level's
/// scene objects and copies them to the statics when it wakes.
/// </summary>
public class Global : MonoBehaviour
{
    public const int EVERY_THREE_BONUS = 3;
    public const int FLAWLESS_BASKETS_NO = 5;
    public const int FIRST_TWENTY_SCORE = 20;
    public const string TWENTY_PREF = "BBTwentyPlusReward";
    public const string FIRST_LEVEL = "BBFirstLevelReward";
    public const string FLAWLESS_BASKETS_MSG = "Perfect Baskets";
    public const string EVERY_THREE_BONUS_MSG = "Three Bonus Shots";
    public const string SCORE_TWENTY_MSG = "Scored 20+";
    public const string FIRST_LEVEL_MSG = "First Level Played";
    /// <summary>
    /// Power-up names for each mode; only the first differs, an extra ball in arcade and extra time
    /// in time trial.
    /// </summary>
    public static readonly string[] POWERUPS_ARCADE = { "ExtraBall", "2x", "4x" };
    public static readonly string[] POWERUPS_TIME_TRIAL = { "ExtraTime", "2x", "4x" };

    public static GameManager GAME_MANAGER;
    public static UISlider POWER_SLIDER;
    public static string GAME_MODE = string.Empty;
    public static string ACTIVE_POWERUP = string.Empty;

    public static bool IS_GAME_PLAYING, CAN_SWIPE, IS_SWIPED;
    public static bool IS_ARCADE, IS_SINGLE_BALL, IS_TIME_TRIAL, IS_TOURNAMENT, IS_NETWORK, IS_TUTORIAL;
    public static bool CHECK_TUT_SCORE, IS_POS1_SUCCESS, IS_POS2_SUCCESS;
    public static bool IS_2X_FLAMES_ON, IS_4X_FLAMES_ON, IS_OTHER_2X_FLAMES_ON, IS_OTHER_4X_FLAMES_ON;
    public static bool PLAYER_DISCONNECTED, MY_PLAYER_DISCONNECTED;

    public static int BALLS_REMAINING, TIME_REMAINING, NETWORK_TIME, TOTAL_SHOTS;
    public static int BASKETS, BASKET_POINTS, BONUS, FLAWLESS_BASKETS, CONTINUOUS_SHOTS, CONTINUOUS_FLAWLESS_SHOTS;
    /// <summary>
    /// Only the last name in a declaration gets the initializer, so SCORE_MULTIPLIER starts at 0
    /// and POWER_MULTIPLIER at 1; the OTHER_ pair below works the same way.
    /// </summary>
    public static int SCORE_MULTIPLIER, POWER_MULTIPLIER = 1;
    public static int OTHER_BASKETS, OTHER_BASKET_POINTS, OTHER_FLAWLESS_BASKETS, OTHER_CONTINUOUS_SHOTS, OTHER_CONTINUOUS_FLAWLESS_SHOTS;
    public static int OTHER_SCORE_MULTIPLIER, OTHER_POWER_MULTIPLIER = 1;

    public static Texture MY_BALL_TEXTURE, OTHER_BALL_TEXTURE, MY_PLAYER_TEXTURE, OTHER_PLAYER_TEXTURE;

    /// <summary>
    /// Empty rather than null, so loops over them before Awake runs do nothing.
    /// </summary>
    public static ParticleSystem[] NET_FLAMES = new ParticleSystem[0];
    public static GameObject[] CarsArray = new GameObject[0];
    public static UILabel BOARD_LABEL;
    /// <summary>
    /// Holds the UILabel copied from boardPowerUpLabel, not a sprite.
    /// </summary>
    public static UILabel BOARD_SPRITE;
    public static GameObject BOARD_POWERUP;
    public static GameObject PARTICLE;

    public ParticleSystem[] netFlames;
    public GameObject[] cars;
    public UILabel boardLabel;
    public UILabel boardPowerUpLabel;
    public GameObject boardPowerUp;
    public GameObject basketParticle;

    void Awake()
    {
        // Fields wired in the scene become reachable to every script through these statics.
        NET_FLAMES = netFlames;
        CarsArray = cars;
        BOARD_LABEL = boardLabel;
        BOARD_SPRITE = boardPowerUpLabel;
        BOARD_POWERUP = boardPowerUp;
        PARTICLE = basketParticle;
    }
}
