// Unity's part for this game: the two scenes the scripts expect, built as Unity loads them, with
// the values and wiring that its inspector would hold. There is no art: sprites are named blanks.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Scenes
{
    // The screen's width over its height; a 4:3 portrait screen is 0.75.
    public static float aspect = 0.5625f;

    /// <summary>
    /// Engine.Load calls this with each scene name, and any name other than "GamePlayScene" builds
    /// the splash. Objects are created while the engine is not yet loaded, so every reference below
    /// is wired before any Awake runs.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "GamePlayScene") GamePlay();
        else Splash();
    }

    static void Splash()
    {
        MainCamera();
        Add<Splash>("Splash");
        // The bar starts empty and is handed to the walker, which fills it.
        Image bar = Add<Image>("LoadingBar");
        bar.fillAmount = 0;
        BallWalker walker = Add<BallWalker>("LoadingBall");
        walker.img = bar;
        // The walk spans 360 points on a 9:16 screen, so it takes about the splash's one second.
        walker.speed = 360;
    }

    /// <summary>
    /// Only the play button, logo1, the four action buttons and lb start active. The other widgets
    /// are switched off here and stay asleep until a script shows them.
    /// </summary>
    static void GamePlay()
    {
        Camera cam = MainCamera();

        GameObject ball = Ball("Ball");
        GameObject block = GameObject.Prefab("Block");
        block.AddComponent<SpriteRenderer>();
        GameController game = Add<GameController>("GameController");
        game.ball = ball;
        game.block = block;
        game.cam = cam;
        game.ball_ph = game.gameObject.AddComponent<BallPhysics>();
        game.ball_ph.a_y = -0.0028f;
        game.ball_ph.u_x_initial = 0.0377f;
        game.hit = Add<AudioSource>("hit");
        game.fail = Add<AudioSource>("fail");
        game.bounce = Add<AudioSource>("bounce");
        game.playmusic = Add<AudioSource>("playmusic");
        // The 28 colours run from blue to orange: i = 0 gives (0, 0.6, 1) and i = 27 gives (1,
        // 0.6, 0).
        game.colors = new Color[28];
        for (int i = 0; i < 28; i++) game.colors[i] = new Color(i / 27f, 0.6f, 1 - i / 27f);

        UIManager ui = Add<UIManager>("UIManager");
        ui.play = Button("play", true);
        ui.logo1 = Text("logo1", "Tap to bounce", true);
        ui.actions = new Button[4];
        for (int i = 0; i < 4; i++) ui.actions[i] = Button("actions " + i, true);
        ui.soundon = Sprite("soundon");
        ui.soundoff = Sprite("soundoff");
        ui.levels = new Button[12];
        for (int i = 0; i < 12; i++)
        {
            ui.levels[i] = Button("levels " + i, false);
            // Each level button gets a child label, read first by Host.Describe: "1" to "11", and
            // "endless" for the twelfth.
            Add<Text>("levels " + i + " text", ui.levels[i].gameObject).text = i == 11 ? "endless" : "" + (i + 1);
        }
        ui.LevelsLogo = Text("LevelsLogo", "Levels", false);
        ui.toMainMenu = Button("toMainMenu", false);
        ui.score = Text("score", "0", false);
        // The game and the UI share this Text, so whichever writes last sets what the score label
        // shows.
        game.score_label = ui.score;
        ui.completed = Text("completed", "Completed", false);
        ui.failed = Text("failed", "Failed", false);
        ui.retry = Button("retry", false);
        ui.goLevels = Button("goLevels", false);
        ui.nextLevel = Button("nextLevel", false);
        ui.joysmile = Image("joysmile", false);
        ui.sadsmile = Image("sadsmile", false);
        ui.scene = new GameObject("scene");
        ui.tutorialimage = Image("tutorialimage", false);
        ui.tutorialimage1 = Image("tutorialimage1", false);
        ui.nextTip = Button("nextTip", false);
        ui.nextTip1 = Button("nextTip1", false);
        ui.tutorialColor = new Color(0.2f, 0.3f, 0.4f);
        ui.inf_logo = Text("inf_logo", "Game over", false);
        ui.inf_score = Text("inf_score", "0", false);
        ui.inf_best = Text("inf_best", "Best 0", false);
        ui.inf_replay = Button("inf_replay", false);
        ui.inf_levels = Button("inf_levels", false);
        ui.numbers = new Sprite[10];
        // The digit sprites are named "0" to "9", so numbers[i] shows digit i.
        for (int i = 0; i < 10; i++) ui.numbers[i] = Sprite("" + i);
        ui.firstn = Image("firstn", false);
        ui.secondn = Image("secondn", false);
        ui.b = new GameObject("b");
        ui.panel = new GameObject("panel");
        ui.lb = Button("lb", true);
        // Each scroll view is a child of a tutorial image. It is therefore inactive in the
        // hierarchy until that image is shown.
        ui.hor = ScrollView("hor", ui.tutorialimage.gameObject);
        ui.hor_34 = ScrollView("hor_34", ui.tutorialimage1.gameObject);
        ui.content = ui.hor.gameObject;
        ui.content1 = ui.hor_34.gameObject;

        AdManager ads = Add<AdManager>("AdManager");
        ads.preloader = new GameObject("preloader");
        GoogleMobileAdsManager google = Add<GoogleMobileAdsManager>("GoogleMobileAdsManager");
        google.loadAttempts = 3;
        google.AndroidBannerAdUnitID = "test-banner";
        google.AndroidInterstitialAdUnitID = "test-interstitial";
        google.AndroidRewardedVideoAdUnitID = "test-rewarded";
        MusicPlay music = Add<MusicPlay>("MusicPlay");
        // The button clips carry names, so PlayOneShot records "button1" or "button2" in
        // AudioSource.played, which the state command lists.
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        music.button1 = new AudioClip { name = "button1" };
        music.button2 = new AudioClip { name = "button2" };
        Add<Purchaser>("Purchaser");

        // What the inspector wires: persistent listeners run before those the scripts add.
        ui.lb.onClick.AddListener(ui.lb.gameObject.AddComponent<testleaderboard>().PressButton);
        // Only hor reports page changes to pgChnge; hor_34 has no listener here.
        ui.hor.onPageChange.AddListener(ui.pgChnge);
        ForTutorial tips = Add<ForTutorial>("ForTutorial");
        tips.panel1 = Inactive(new GameObject("panel1"));
        tips.panel2 = Inactive(new GameObject("panel2"));
        // The second action button opens the tutorial, and nextTip1 closes its panels, which start
        // switched off.
        ui.actions[1].onClick.AddListener(tips.Tutorial);
        ui.nextTip1.onClick.AddListener(tips.panelOff);
        ui.tutorialimage.gameObject.AddComponent<NewBehaviourScript>().hor1 = ui.hor;
        ui.tutorialimage1.gameObject.AddComponent<NewBehaviourScript>().hor1 = ui.hor_34;

        TextPic links = Add<TextPic>("TextPic");
        // The shown text is "Read the rules or rate us in the store". Characters 9 to 13 are the
        // "rules" link and 33 to 37 the "store" link, so "link 9" raises onHrefClick with "rules".
        links.text = "Read the <a href=rules>rules</a> or rate us in the <a href=store>store</a>";
        links.gameObject.AddComponent<testHref>();
        Add<Reporter>("Reporter").gameObject.AddComponent<ReporterGUI>();
        Line2 line = Add<Line2>("Line");
        line.lineRender = line.gameObject.AddComponent<LineRenderer>();
        new GameObject("LeaderboardsLink").AddComponent<LeaderboardsLink>();
        BallMove menuBall = Add<BallMove>("BallMove");
        menuBall.ball = Ball("MenuBall");
        menuBall.ball_ph = menuBall.gameObject.AddComponent<BallPhysics>();
        menuBall.ball_ph.a_y = -0.2f;
        menuBall.g = game;
    }

    static Camera MainCamera()
    {
        Camera cam = Add<Camera>("Main Camera");
        // The default 0.5625 is 9:16 portrait. Passing "--aspect 0.75" gives 4:3, which makes the
        // swipe command use hor_34.
        cam.aspect = aspect;
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        GameObject g = new GameObject(name);
        // A null parent leaves the object at the scene's root.
        if (parent) g.transform.parent = parent.transform;
        return g.AddComponent<T>();
    }

    static GameObject Inactive(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static GameObject Ball(string name)
    {
        GameObject ball = new GameObject(name);
        ball.AddComponent<SpriteRenderer>();
        ball.AddComponent<Transparenter>();
        return ball;
    }

    static Sprite Sprite(string name) { return new Sprite { name = name }; }

    static Button Button(string name, bool active)
    {
        Button button = Add<Button>(name);
        button.gameObject.AddComponent<Image>();
        // Deactivating before the scene is loaded sends no OnDisable. Engine.Load then wakes only
        // the objects that are active in the hierarchy.
        button.gameObject.SetActive(active);
        return button;
    }

    static Text Text(string name, string text, bool active)
    {
        Text t = Add<Text>(name);
        t.text = text;
        t.gameObject.SetActive(active);
        return t;
    }

    static Image Image(string name, bool active)
    {
        Image image = Add<Image>(name);
        image.gameObject.SetActive(active);
        return image;
    }

    // A scroll view of three pages, shown with the tutorial image that holds it.
    static HorizontalScrollSnap ScrollView(string name, GameObject parent)
    {
        HorizontalScrollSnap view = Add<HorizontalScrollSnap>(name, parent);
        // With three pages, CurrentPage is clamped to 0 to 2, so "swipe 5" shows page 2.
        for (int i = 0; i < 3; i++) new GameObject(name + " page " + i).transform.parent = view.transform;
        return view;
    }
}
