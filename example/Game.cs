// The host's part: builds the scene that Unity would load, wired as the inspector would, then plays
// the commands a player types and reports what changed on screen. Art is blank; texts are placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using RewardMobSDK;
using UnityEngine;

/// <summary>
/// Builds a test scene from the game's scripts in its constructor, then drives it by typed
/// commands: Command turns each word into host input, a ball contact or a call to a script method
/// and steps frames, and Changes reports how the visible objects differ from the previous snapshot.
/// </summary>
public class Game
{
    /// <summary>
    /// Parsed by Build under UI Root; the names match GameManager's public fields, which Wire fills
    /// by name, and a line's children become the elements of an array field, as the five
    /// StarSprites children do.
    /// </summary>
    const string UiSpec = @"
-panelHeader
  xpPoints
  -backgroundHeaderSprite
-panelHome
  MenuButtons
  leaderBoardParent
  rateUsParent
  fbicon
sidePanelObject
  sidePanel
  sideButton
-ratePanel:RateMe
  rateSprite
  RateButton
  StarSprites
    1:UISprite
    2:UISprite
    3:UISprite
    4:UISprite
    5:UISprite
-panelPause
  gameModeLabel
    pauseModeLabel:UILabel
-panelSetting
  soundSlider
  musicSlider
  qualitySlider
  vibrationsParent
    vibrationsSlider
    vibrationsSprite
  refelectionsSlider
  reflectionsSprite
  -yesNoParent
-panelSinglePlayer
-panelTouch
-panelInGameAchievements
  missionsScroll:SpringPanel
    titleAchievement
    titleAchievementHL
    achievementGrid
    playButton
-panelAchievementPopUp:TweenScale,UIButtonTween
  achvSprite
  achvTitle
-panelInGame
  powerSlider
  inGameParent
    pointsSlider
    -arcadeParent
      ballsRemaining
    -timeTrialParent
      timeRemaining
    playerName
    score
    powerUpAchieved
    playerPoints
    -inGameFBProfilePic
    -networkParent
      networkPlayerName
      networkTime
      networkPointsSlider
      networkPlayerScore
      networkPlayerPowerUpAchieved
      networkPlayerPoints
-panelTournament
  tournamentTitle
  tournamentLevel
  tournamentTarget
  tournamentScore
  starsParent
    star1:UISprite
    star2:UISprite
    star3:UISprite
  -tournamentStartParent
  -tournamentCheckpointParent
  -newCheckPoint
  -tournamentPopUp
    tournamentPopUpLabel
-panelStore:TweenAlpha
  storeGameMode
  -achievementsParent
    achievements
    achievementsCount
    achievementLeftButton
    achievementRightButton
    -achievementLock
      achievementLockLabel
  storeParent
    playerParent
      playerSelectLabel
      playerTextureButtonLeft
      playerTextureButtonRight
    ballParent
      ballSelectLabel
      ballTextureButtonLeft
      ballTextureButtonRight
      BallSelectionButton
    -environmentParent
      environmentButtonLeft
      environmentButtonRight
      environmentPicture:EnvironmentAnimation
      SelectionSprites
        -CityparkSelected
        -GarageSelected
        -StreetAlleySelected
  -storeLock
    storeLockValue
  playStore
  difficultyParent
    DifficultyButtons
      Easy:UISprite
      Hard:UISprite
-panelGameOver
  gmGameModeLabel
    gameOverModeLabel:UILabel
  offlineInfoParent
    gmScore
    gmHighScore
    gmStats
    -newHighScore
  -gmNetworkParent
    gmResult
    gmOpponentScore
    gmXP
  gmRestartButton
-panelTrophy:TweenScale,UIButtonTween
  gmTrophies
    1
    2
    3
    4
    5
  trophyTitle
  trophyDesc
  trophyReward
-panelTutorial
  -tutorialPopUp
  -tutorialParent
    -thumbTween:TweenPosition
    -messageTitle
      messageTitleLabel
    -messagePopUp
      messagePopUpLabel
-panelShowActivity
  showActivityLabel
  -activityCancelParent
-panelErrorMessage
  errorMessageLabel
  -errorYesNoParent
  -errorOkParent
  -multiplayerMessage
-panelInApp
  priceList:UIGrid
    fbXPInfo
    label10000XP
    label25000XP
    label50000XP
    label100000XP
LoadingObject
-StoreAnimation";

    /// <summary>
    /// Text after '=' becomes the text of a UILabel, so these labels start with words that Snapshot
    /// shows.
    /// </summary>
    const string NetworkSpec = @"
-roomSelectionGameObject
  playerName=You
-waitPanelGameObject
  waitLabel:UILabel=Waiting for an opponent...
-okCancelParent
  okCancelLabel:UILabel=Leave the match? You lose the room's price.
-requestParent
  requestLabel:UILabel=Play again?";

    /// <summary>
    /// Build turns objects tagged Net or PowerUp into trigger colliders and leaves the others
    /// solid; the collider names are the contact words of the ball command.
    /// </summary>
    const string CourtSpec = @"
boardLabel:UILabel
-boardPowerUp#PowerUp:Collider
  boardPowerUpLabel:UILabel
Net#Net:Collider
Board#Board:Collider
Rim#Rim:Collider
Floor#Floor:Collider
netFlames
  NetFlame1:ParticleSystem
  NetFlame2:ParticleSystem
cars
  Car1:Animation
  Car2:Animation";

    static readonly string[] SetNames = { "Bronze", "Silver", "Platinum", "Gold", "Diamond" };

    public GameManager manager;
    public NetworkManager network;
    public Transform ballPool;
    private readonly Dictionary<string, Collider> colliders = new Dictionary<string, Collider>();
    /// <summary>
    /// Hidden objects that Button makes for names with no match, cached so that one name always
    /// gives the same object.
    /// </summary>
    private readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    /// <summary>
    /// Active balls of the pool in the order Step first saw them active; Ball takes the newest one
    /// that matches.
    /// </summary>
    private readonly List<BallScript> inFlight = new List<BallScript>();
    /// <summary>
    /// Path-to-state map from the last Changes, which the next snapshot is compared against.
    /// </summary>
    private Dictionary<string, string> screen = new Dictionary<string, string>();
    /// <summary>
    /// How many opened URLs and sent rewards have been reported already, used as the next index
    /// into each list.
    /// </summary>
    private int urlsShown, rewardsShown;
    private bool quitShown;

    public Game()
    {
        // The statics of these three types are cleared and their initializers run again, so values
        // set by an earlier Game in the same process do not carry into this one.
        PhotonNetwork.Disconnect();
        EngineHost.Reset();
        foreach (Type t in new[] { typeof(Global), typeof(GameManager), typeof(EnvironmentAnimation) }) ResetStatics(t);
        // Changes never reports rewards that were sent before this point.
        rewardsShown = RewardMob.instance.rewardsSent.Count;

        // Tagged so that Camera.main, which Snapshot reads for the field of view, finds it.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>().fieldOfView = 45f;
        camera.AddComponent<MyCamera>();
        Wire(new GameObject("SoundManager").AddComponent<SoundManager>(), true);
        var environment = new GameObject("Environment");

        var ui = new GameObject("UI Root");
        Build(UiSpec, ui.transform);
        manager = ui.AddComponent<GameManager>();
        // Fields set before Wire runs are not null, so Wire leaves them as they are.
        manager.MainScene = environment;
        manager.ballTextures = "ABCD".Select(c => new Texture { name = "Basketball Texture " + c }).ToArray();
        manager.playerTextures = new[] { "Yellow", "Red", "Blue" }.Select(n => new Texture { name = n }).ToArray();
        manager.ballTexture = new Material();
        manager.playerTexture = new Material();
        // The row's myBall, aTitle and aDescription children are what the local Wire on
        // InGameAchievement binds.
        manager.achievmentPrefab = Prefab("Mission Row", "myBall:UISprite\naTitle:UILabel\naDescription:UILabel").transform;
        Wire(manager.achievmentPrefab.gameObject.AddComponent<InGameAchievement>(), true);
        manager.storePlayer = Prefab("Store Player", "").transform;
        // Five sets of nine medals each go under achievements; every medal of set s rewards s *
        // 100, so a Gold medal (s = 4) gives 400.
        Transform sets = Find(ui.transform, "achievements");
        for (int s = 1; s <= 5; s++)
        {
            var set = new GameObject(SetNames[s - 1] + " Set");
            set.AddComponent<AchievementSet>();
            set.transform.parent = sets;
            for (int n = 1; n <= 9; n++)
            {
                var medal = new GameObject("Medal" + n);
                medal.AddComponent<UISprite>().spriteName = "medal_" + s;
                Trophy trophy = medal.AddComponent<Trophy>();
                trophy.achievementSet = s;
                trophy.trophyName = SetNames[s - 1] + " Mission " + n;
                trophy.description = "Clear mission " + n + " of the " + SetNames[s - 1] + " set";
                trophy.reward = s * 100;
                medal.transform.parent = set.transform;
            }
        }
        // Not local: a field with no object under UI Root is matched by name against
        // EngineHost.objects.
        Wire(manager, false);
        Wire(Find(ui.transform, "ratePanel").GetComponent<RateMe>(), true);
        // Each slider reports to UI Root under the handler name mapped to it, and a slider missing
        // from the map gets null; Press finds a slider by this name, so typing OnMusicChange 0.5
        // sets musicSlider to 0.5.
        foreach (UISlider slider in ui.GetComponentsInChildren<UISlider>(true))
        {
            slider.eventReceiver = ui;
            slider.functionName = new Dictionary<string, string> { { "soundSlider", "OnSoundChange" }, { "musicSlider", "OnMusicChange" },
                { "qualitySlider", "OnQualityChange" }, { "vibrationsSlider", "OnVibrationChange" }, { "refelectionsSlider", "OnReflectionChange" } }
                .GetValueOrDefault(slider.name);
        }
        manager.thumbTween.tweenTarget = manager.thumbTween.gameObject;

        // BasketballPlayer.Shoot needs the Renderer's material and the Rigidbody on each ball it
        // spawns.
        var ball = Prefab("Basketball", "Flame1:ParticleSystem\nFlame2:ParticleSystem");
        ball.AddComponent<BallScript>();
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Renderer>().material = new Material();
        var player = Prefab("Basketball Player", "");
        player.AddComponent<PhotonView>();
        player.AddComponent<BasketballPlayer>().ballPrefab = ball.transform;
        var pool = new GameObject("Ball");
        // Shoot spawns from the pool named Ball, and Step tracks balls among this object's
        // children.
        pool.AddComponent<SpawnPool>().poolName = "Ball";
        ballPool = pool.transform;

        var net = new GameObject("NetworkManager");
        Build(NetworkSpec, net.transform);
        network = net.AddComponent<NetworkManager>();
        network.playerPrefab = player.transform;
        Wire(network, true);

        var court = new GameObject("Court");
        Build(CourtSpec, court.transform);
        Global global = court.AddComponent<Global>();
        global.basketParticle = Prefab("Basket Particle", "");
        global.basketParticle.AddComponent<ParticleSystem>();
        Wire(global, true);
        // Inactive colliders are included, so the hidden power-up is in the map; Ball skips it
        // while it is hidden.
        foreach (Collider c in court.GetComponentsInChildren<Collider>(true)) colliders[c.name] = c;
        foreach (ParticleSystem flame in global.netFlames) flame.enableEmission = false;

        var sparks = new GameObject("Particles");
        sparks.AddComponent<SpawnPool>().poolName = "Particles";
        ReallySimpleParticleSpawner spawner = new GameObject("Spark Spawner").AddComponent<ReallySimpleParticleSpawner>();
        spawner.poolName = "Particles";
        spawner.prefab = Prefab("Spark", "").AddComponent<ParticleSystem>();
        spawner.prefab.duration = spawner.spawnInterval;

        // The first frame runs here; because screen is still empty, the first Changes reports the
        // starting scene as new.
        EngineHost.Start();
        Step(1);
    }

    static void ResetStatics(Type type)
    {
        // Every static that is neither const nor readonly is set to its type's default: 0, false
        // or null.
        foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        // Running the static constructor again restores the field initializers, such as
        // Global.POWER_MULTIPLIER to 1 and Global.GAME_MODE to an empty string.
        type.TypeInitializer?.Invoke(null, null);
    }

    static GameObject Prefab(string name, string spec)
    {
        var go = new GameObject(name);
        Build(spec, go.transform);
        return EngineHost.Prefab(go);
    }

    // One object a line, indented two spaces a level: [-]name[#tag][:Component,...][=label text]; '-' starts it hidden.
    static void Build(string spec, Transform root)
    {
        // stack[d] is the parent of a line at depth d: root sits at index 0, then the last object
        // seen at each deeper level.
        var stack = new List<Transform> { root };
        foreach (string raw in spec.Split('\n').Where(l => l.Trim().Length > 0))
        {
            // Two leading spaces per level: '    1:UISprite' has four spaces, so it is at depth 2,
            // a child of the last depth-1 object.
            int depth = (raw.Length - raw.TrimStart().Length) / 2;
            string line = raw.Trim();
            // The text is everything after the first '='; the part before it holds the name, tag
            // and components.
            string text = line.Contains('=') ? line.Substring(line.IndexOf('=') + 1) : null;
            line = line.Split('=')[0];
            string[] parts = line.TrimStart('-').Split(':');
            string[] nameTag = parts[0].Split('#');
            var go = new GameObject(nameTag[0]);
            if (nameTag.Length > 1) go.tag = nameTag[1];
            if (parts.Length > 1) foreach (string type in parts[1].Split(',')) go.AddComponent(ComponentType(type));
            // A label declared with :UILabel is reused; otherwise one is added, as for
            // playerName=You.
            if (text != null) (go.GetComponent<UILabel>() ?? go.AddComponent<UILabel>()).text = text;
            // Tweens start disabled so that none runs before a script starts it; Convert does the
            // same for wired tweens.
            foreach (UITweener tween in go.GetComponents<UITweener>()) tween.enabled = false;
            Collider collider = go.GetComponent<Collider>();
            // Ball sends OnTriggerEnter for trigger colliders and OnCollisionEnter for solid ones.
            if (collider != null) collider.isTrigger = go.tag == "Net" || go.tag == "PowerUp";
            // Deeper entries are dropped so that stack[depth] is this line's parent; a line may go
            // at most one level deeper than the line before it.
            stack.RemoveRange(depth + 1, stack.Count - depth - 1);
            go.transform.parent = stack[depth];
            // The '-' removed from the name is still at the start of line, so such objects are
            // hidden after they are parented.
            if (line.StartsWith("-")) go.SetActive(false);
            stack.Add(go.transform);
        }
    }

    static Type ComponentType(string name)
    {
        // Tries the bare name as a game type first, then the same name in the UnityEngine
        // namespace, both in GameManager's assembly.
        return typeof(GameManager).Assembly.GetType(name) ?? typeof(GameManager).Assembly.GetType("UnityEngine." + name);
    }

    static Transform Find(Transform root, string name)
    {
        // Searches inactive objects and root itself as well; when names repeat, the first one
        // found wins.
        return root.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == name);
    }

    // Fills each empty public field with the object of its name (below the component first), as the
    // inspector does; a field with no object in the spec gets a blank child of its own.
    static void Wire(Component c, bool local)
    {
        // DeclaredOnly means public fields inherited from a base class are never filled.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            bool isArray = f.FieldType.IsArray;
            Type type = isArray ? f.FieldType.GetElementType() : f.FieldType;
            // Only Unity object fields, or arrays of them, that are still null get filled;
            // anything assigned beforehand is kept.
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type) || f.GetValue(c) != null) continue;
            // The component's own subtree is searched first; when not local, any object in
            // EngineHost.objects with the field's name is used next.
            Transform t = Find(c.transform, f.Name) ?? (local ? null : EngineHost.objects.Select(o => o.transform).FirstOrDefault(o => o.name == f.Name));
            if (t == null)
            {
                // With no match, a blank child named after the field is made, so the field is
                // never left null; an array field then gets an empty array.
                t = new GameObject(f.Name).transform;
                t.parent = c.transform;
            }
            if (isArray)
            {
                var list = new List<object>();
                // Each child of the matched object becomes one element, in child order;
                // StarSprites' five children give a five-element UISprite array.
                foreach (Transform child in t) list.Add(Convert(child, type));
                Array arr = Array.CreateInstance(type, list.Count);
                for (int i = 0; i < list.Count; i++) arr.SetValue(list[i], i);
                f.SetValue(c, arr);
            }
            else
            {
                f.SetValue(c, Convert(t, type));
            }
        }
    }

    static object Convert(Transform t, Type type)
    {
        if (type == typeof(GameObject)) return t.gameObject;
        if (type == typeof(Transform)) return t;
        // An existing component of the type or of a subtype is reused; otherwise one of the type
        // is added.
        Component c = t.gameObject.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? t.gameObject.AddComponent(type);
        if (c is UITweener tween) tween.enabled = false;
        return c;
    }

    public void Step(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame();
            // After each frame the in-flight list is synced: inactive balls leave it, and newly
            // active ones join at its end.
            foreach (Transform t in ballPool)
            {
                BallScript b = t.GetComponent<BallScript>();
                if (!t.gameObject.activeSelf) inFlight.Remove(b);
                else if (!inFlight.Contains(b)) inFlight.Add(b);
            }
        }
    }

    /// <summary>Plays one typed command and returns what changed on screen.</summary>
    public string Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "show":
                return Show();
            case "wait":
                // Seconds become frames of 0.02 s, so 'wait 1.5' steps 75 frames; a missing number
                // throws, and Program prints that as an error.
                Step((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / 0.02f));
                return Changes();
            case "internet":
                // Only 'off' cuts the internet; any other word, or none, restores it.
                Application.internetReachability = arg == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                return Changes();
            case "disconnect":
                PhotonNetwork.DropConnection();
                Step(1);
                return Changes();
            case "swipe":
                // Presses at y 300 and releases one frame later at 300 + power; the default gives
                // BasketballPlayer a 300-pixel swipe and power 300 / 500 = 0.6, and a power of 50
                // or less shoots nothing.
                float power = arg == null ? 300f : float.Parse(arg, CultureInfo.InvariantCulture);
                EngineHost.Press(new Vector3(540f, 300f, 0f));
                Step(1);
                EngineHost.Release(new Vector3(540f, 300f + power, 0f));
                Step(1);
                return Changes();
            case "ball":
                return Ball(words.Skip(1).ToList());
        }
        // Any other first word is taken as the name of a method to call on an active script.
        return Press(words[0], arg);
    }

    string Ball(List<string> contacts)
    {
        // A leading 'rival' picks the artificial player's ball; otherwise the local player's ball
        // is used.
        bool rival = contacts.Count > 0 && contacts[0] == "rival";
        if (rival) contacts.RemoveAt(0);
        BallScript ball = inFlight.LastOrDefault(b => b.player != null && b.player.isArtificial == rival);
        if (ball == null) return "no ball in flight\n";
        // The ball is removed so the next ball command takes an older one; Step adds it back if it
        // is still an active child of the pool after this frame.
        inFlight.Remove(ball);
        foreach (string contact in contacts)
        {
            // Contact words are capitalized into collider names, so 'rim' becomes Rim, and
            // 'powerup' maps to boardPowerUp; an unknown word throws, and contacts are sent in the
            // order typed.
            Collider c = colliders[char.ToUpper(contact[0]) + contact.Substring(1) == "Powerup" ? "boardPowerUp" : char.ToUpper(contact[0]) + contact.Substring(1)];
            // A hidden collider, such as the power-up before it shows, is skipped.
            if (!c.gameObject.activeInHierarchy) continue;
            if (c.isTrigger) ball.gameObject.SendMessage("OnTriggerEnter", c);
            else ball.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = c });
        }
        Step(1);
        return Changes();
    }

    string Press(string handler, string arg)
    {
        // Copied to a list because a handler may show or hide objects; objects are tried in
        // EngineHost order, and only the first script with a method of that name taking zero or
        // one parameter is called.
        foreach (GameObject go in EngineHost.objects.Where(o => o.activeInHierarchy).ToList())
            foreach (Component c in go.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == handler && x.GetParameters().Length < 2);
                if (m == null) continue;
                Type p = m.GetParameters().Select(x => x.ParameterType).FirstOrDefault();
                UISlider slider = go.GetComponentsInChildren<UISlider>().FirstOrDefault(s => s.functionName == handler);
                // A handler with no parameter that is tied to a slider under this object gets the
                // number through the slider's value instead of a direct call.
                if (p == null && slider != null && arg != null) slider.sliderValue = float.Parse(arg, CultureInfo.InvariantCulture);
                else if (p == null) m.Invoke(c, null);
                else if (p == typeof(GameObject)) m.Invoke(c, new object[] { Button(c.transform, arg ?? "") });
                else m.Invoke(c, new object[] { System.Convert.ChangeType(arg, p, CultureInfo.InvariantCulture) });
                Step(1);
                return Changes();
            }
        return "no button for " + handler + "\n";
    }

    GameObject Button(Transform scope, string name)
    {
        Transform t = scope.GetComponentsInChildren<Transform>().FirstOrDefault(x => x.name == name);
        if (t != null) return t.gameObject;
        if (!buttons.ContainsKey(name))
        {
            buttons[name] = new GameObject(name);
            buttons[name].SetActive(false);
        }
        return buttons[name];
    }

    Dictionary<string, string> Snapshot()
    {
        var now = new Dictionary<string, string>();
        foreach (GameObject go in EngineHost.objects.Where(o => o.activeInHierarchy))
        {
            string path = Path(go.transform);
            // The camera and sound manager subtrees and every root object are left out; the
            // camera's field of view is added below as an entry of its own.
            if (path.StartsWith("SoundManager") || path.StartsWith("Main Camera") || go.transform.parent == null) continue;
            UILabel label = go.GetComponent<UILabel>();
            UISprite sprite = go.GetComponent<UISprite>();
            ParticleSystem ps = go.GetComponent<ParticleSystem>();
            // The state is the label text with line breaks shown as ' / ', or the sprite name in
            // brackets plus ' (grey)' when its red channel is below 0.9, or (emitting) for a
            // particle system that emits, and otherwise empty.
            string state = label != null ? label.text.Replace("\n", " / ") : sprite != null ? "[" + sprite.spriteName + "]" + (sprite.color.r < 0.9f ? " (grey)" : "")
                : ps != null && ps.enableEmission ? "(emitting)" : "";
            now[path] = state;
        }
        now["Main Camera/field of view"] = Camera.main.fieldOfView.ToString(CultureInfo.InvariantCulture);
        return now;
    }

    // Siblings of one name are told apart by their place, as the rows of a list are.
    static string Path(Transform t)
    {
        if (t.parent == null) return t.name;
        // index counts the same-named siblings that come before t; '#index' is added only when two
        // or more share the name, so three siblings named X become X#0, X#1 and X#2.
        int same = 0, index = 0;
        foreach (Transform sibling in t.parent)
        {
            if (sibling == t) index = same;
            if (sibling.name == t.name) same++;
        }
        return Path(t.parent) + "/" + t.name + (same > 1 ? "#" + index : "");
    }

    /// <summary>What changed on screen since the last report: shown (+), hidden (-), new texts and sprites.</summary>
    public string Changes()
    {
        Dictionary<string, string> now = Snapshot();
        var sb = new StringBuilder();
        foreach (var kv in now)
        {
            // A path's parent is everything before its last '/'; the shown name drops any
            // '#index'.
            string parent = kv.Key.Contains('/') ? kv.Key.Substring(0, kv.Key.LastIndexOf('/')) : null;
            string name = kv.Key.Substring(kv.Key.LastIndexOf('/') + 1).Split('#')[0];
            bool wasShown = screen.TryGetValue(kv.Key, out string before);
            if (parent == null) continue;
            // A new object gets '+' when its parent is top-level or was already shown; inside a
            // newly shown subtree only children with a value are listed, indented, and a known
            // path whose value changed is printed without a sign.
            if (!wasShown && (!parent.Contains('/') || screen.ContainsKey(parent))) sb.Append("+ " + name + (kv.Value != "" ? ": " + kv.Value : "") + "\n");
            else if (!wasShown && kv.Value != "") sb.Append("  " + name + ": " + kv.Value + "\n");
            else if (wasShown && before != kv.Value) sb.Append(name + ": " + kv.Value + "\n");
        }
        // A path that is gone gets '-' only when its parent is top-level or still shown, so hiding
        // a panel reports just the panel and not each child.
        foreach (string path in screen.Keys.Where(k => !now.ContainsKey(k)))
        {
            string parent = path.Contains('/') ? path.Substring(0, path.LastIndexOf('/')) : null;
            if (parent != null && (!parent.Contains('/') || now.ContainsKey(parent))) sb.Append("- " + path.Substring(path.LastIndexOf('/') + 1).Split('#')[0] + "\n");
        }
        // Replacing screen here makes each change appear in exactly one report.
        screen = now;
        // URLs, rewards and quit are each reported once, in order, after the screen changes.
        for (; urlsShown < EngineHost.openedUrls.Count; urlsShown++) sb.Append("open URL: " + EngineHost.openedUrls[urlsShown] + "\n");
        List<string> rewards = RewardMob.instance.rewardsSent;
        for (; rewardsShown < rewards.Count; rewardsShown++) sb.Append("reward sent: " + rewards[rewardsShown] + "\n");
        if (EngineHost.quit && !quitShown)
        {
            quitShown = true;
            sb.Append("quit\n");
        }
        return sb.ToString();
    }

    /// <summary>The whole screen: every object shown, indented under its parent, with its text.</summary>
    public string Show()
    {
        // Each entry is indented two spaces per '/' in its path, and any '#index' is dropped.
        var sb = new StringBuilder();
        foreach (var kv in Snapshot())
            sb.Append(new string(' ', kv.Key.Count(ch => ch == '/') * 2) + kv.Key.Substring(kv.Key.LastIndexOf('/') + 1).Split('#')[0] + (kv.Value != "" ? ": " + kv.Value : "") + "\n");
        return sb.ToString();
    }
}
