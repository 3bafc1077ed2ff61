// The game's scene, built as the engine's editor would hold it: the objects with their components
// and inspector values, and each button wired to its handlers. Art and sounds are blank
// placeholders named after their use. Gravity pulls to the right (GravityManager), so balls from
// the spawners on the left drift out at the lower right and score.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// Build is passed as a method group, so Engine.Load receives the builder itself and not a
    /// built scene.
    /// </summary>
    public static void Start()
    {
        Engine.Load(Build);
    }

    // A number runs that many seconds; a name taps that button or flips that toggle; a name and a
    // number set that slider. The engine handles input inside a frame, so one frame follows it.
    public static void Input(string line)
    {
        // Splitting with RemoveEmptyEntries means runs of spaces give no empty words. A blank or
        // empty line gives no words and does nothing.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Only the last word is tested as a number, and it is read in the invariant culture, so
        // "0.5" parses with a dot on any machine. For "MusicVolume 0.5", isNumber is true and
        // number is 0.5.
        bool isNumber = float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number);
        // A lone number runs the engine and returns here, so the extra Engine.Frame at the end
        // only follows widget input.
        if (isNumber && words.Length == 1)
        {
            Engine.Run(number);
            return;
        }
        else if (isNumber && OnScreen<Slider>(words[0]) is Slider slider)
        {
            slider.value = number;
        }
        else if (OnScreen<Button>(words[0]) is Button button)
        {
            button.Tap();
        }
        else if (OnScreen<Toggle>(words[0]) is Toggle toggle)
        {
            // The toggle is flipped, not set, so the same name given twice restores it.
            toggle.isOn = !toggle.isOn;
        }
        else
        {
            // An unknown name, or one whose widget is off screen, prints this and returns without
            // a frame.
            Console.WriteLine("Nothing named " + words[0] + " on screen");
            return;
        }
        Engine.Frame();
    }

    // Each active text, button, slider, toggle and image on screen with its state, and each active
    // sprite of the play field with its place.
    public static string Show()
    {
        // Each match is written on its own line through its ToString. Because && binds tighter
        // than ||, every SpriteRenderer is listed without the Visible test, wherever it sits.
        return string.Join("\n", UnityEngine.Object.FindObjectsOfType<Behaviour>()
            .Where(b => (b is Text || b is Button || b is Slider || b is Toggle || b is Image) && Visible(b) || b is SpriteRenderer));
    }

    /// <summary>
    /// Gives the first visible component of type T on an object with that name, or null. Several
    /// objects share a name, such as the SimplyTurnOffObject buttons, so the first one
    /// FindObjectsOfType returns among those on screen wins.
    /// </summary>
    static T OnScreen<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name && Visible(c));
    }

    // The canvas is in screen pixels, centred: a widget beyond the screen's edge is not seen.
    static bool Visible(Component widget)
    {
        var position = widget.transform.position;
        // Screen.width / 2 is integer division, so an odd width rounds down: a width of 1081 gives
        // a bound of 540. The MoneyCoin is made at 9999, 9999 under parents at the origin, so it
        // falls outside these bounds.
        return Math.Abs(position.x) <= Screen.width / 2 && Math.Abs(position.y) <= Screen.height / 2;
    }

    // The art is missing: a blank placeholder sprite.
    static void Blank(GameObject go)
    {
        // The sprite carries only a name; no texture or bounds are set.
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "blank" };
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. When active
    /// is false, the object is inactive, and so is every child added under it later.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // The text sits on a new child object named after the label, not on the parent itself.
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, bool active = true)
    {
        return Make(name, parent, active).AddComponent<Image>();
    }

    /// <summary>
    /// Handlers are added in argument order, and onClick invokes them in that order. With
    /// NewEasyGame, the game starts before the panel switches itself off.
    /// </summary>
    static Button Wire(GameObject go, params UnityAction[] handlers)
    {
        var button = go.AddComponent<Button>();
        foreach (var handler in handlers) button.onClick.AddListener(handler);
        return button;
    }

    /// <summary>
    /// With no handlers this gives a button whose onClick is empty. ShootBallPusher relies on that
    /// and is wired later, once the pusher exists.
    /// </summary>
    static Button Press(string name, GameObject parent, params UnityAction[] handlers)
    {
        return Wire(Make(name, parent), handlers);
    }

    static AnimationCurve Linear()
    {
        // The curve goes straight from (0,0) to (1,1), so evaluating it at t in 0 to 1 gives t.
        return new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    }

    // A panel that fades in when shown and switches itself off when closed.
    static CanvasGroupAnimator Panel(string name, GameObject parent)
    {
        // The panel is made inactive, so every panel built here starts hidden until a handler
        // switches it on.
        var go = Make(name, parent, false);
        go.AddComponent<CanvasGroup>();
        var animator = go.AddComponent<CanvasGroupAnimator>();
        animator.PositionCurve = Linear();
        animator.OpacityCurve = Linear();
        // EndOpacity 1 and EffectsTime 0.5 mean the fade reaches full opacity over half a second.
        animator.EndOpacity = 1;
        animator.EffectsTime = 0.5f;
        return animator;
    }

    static void Set(object target, string field, object value)
    {
        // This looks up a public instance field by name, ignoring case, and assigns it by
        // reflection. A name with no such field makes GetField return null, and the SetValue call
        // then throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(target, value);
    }

    static Difficulty.DifficultyLevel Preset(int id, int spawnRate, double costFactor, int requirement, float cooldown)
    {
        // The base costs are the same in every preset. Only the spawn rate, the single growth
        // factor shared by all seven cost increases, the first level requirement and the cooldown
        // differ.
        return new Difficulty.DifficultyLevel
        {
            DifficultyID = id, SpawnRate = spawnRate, PriceMultiplier = 1, RotationSpeed = 0.2f,
            BallPusherSizeCost = 8, RotationSpeedCost = 3, BallPusherCooldownCost = 10,
            Branch1Cost = 3, Branch2Cost = 15, Branch3Cost = 30, Branch4Cost = 50,
            BallPusherSizeCostIncrease = costFactor, RotationSpeedCostIncrease = costFactor,
            BallPusherCooldownCostIncrease = costFactor, Branch1CostIncrease = costFactor,
            Branch2CostIncrease = costFactor, Branch3CostIncrease = costFactor, Branch4CostIncrease = costFactor,
            LevelRequirements = Enumerable.Range(0, 10).Select(level => requirement + 2 * level).ToArray(),
            BallPusherCooldown = cooldown
        };
    }

    /// <summary>
    /// Components refer to each other directly, so each object must exist before anything that is
    /// handed it. That is why the balls and pickups come before the coin and the spawners.
    /// </summary>
    static void Build()
    {
        // The project's 2D gravity, as GravityManager keeps it: to the right.
        Physics2D.gravity = Vector2.right;
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        // The MainCamera tag lets Camera.main find this camera. An orthographic size of 11 shows
        // 11 units above and 11 below the centre.
        camera.AddComponent<Camera>().orthographicSize = 11;
        var background = Make("Background");
        // The bounds are 10.8 by 19.2 units, centred on the origin, and are set before
        // BackgroundResizer is added.
        background.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "background", bounds = new Bounds(new Vector3(0, 0, 0), new Vector3(10.8f, 19.2f, 0)) };
        background.AddComponent<BackgroundResizer>();

        // Always on: music, sounds and the services.
        var music = Make("BackgroundMusic");
        var musicSource = music.AddComponent<AudioSource>();
        // musicSource and sfxSource are handed to SettingsView as well, so the settings panel
        // works on these same two sources.
        music.AddComponent<BackgroundMusic>().BackgroundMusicSource = musicSource;
        var sfx = Make("SFX");
        var sfxSource = sfx.AddComponent<AudioSource>();
        var sounds = sfx.AddComponent<SFXManager>();
        sounds.SFXSource = sfxSource;
        // The order fixes the slots: "black hole" is 3, "bouncy" is 7 and "magnet" is 8, as
        // SFXClips names them. Reordering this list moves those sounds.
        sounds.SoundEffects = new[] { "ball scored", "level up", "spawn rate", "black hole", "click", "money coin", "victory",
            "bouncy", "magnet", "price multiplier 0", "price multiplier up", "upgrade", "pusher" }.Select(n => new AudioClip { name = n }).ToArray();
        var services = Make("Services");
        // All four services share one object.
        var playServices = services.AddComponent<PlayServicesScript>();
        var facebook = services.AddComponent<FacebookShare>();
        var twitter = services.AddComponent<TwitterShare>();
        var purchaser = services.AddComponent<Purchaser>();

        // Prefabs: balls 0 to 9 and the pickups, under an inactive holder.
        var prefabs = Make("Prefabs", null, false);
        // Each ball is a child of the inactive Prefabs object, so it stays out of play and serves
        // only as a template in the balls array.
        var balls = Enumerable.Range(0, 10).Select(id =>
        {
            var ball = Make("Ball" + id, prefabs);
            ball.tag = "Ball";
            var behaviour = ball.AddComponent<BallBehaviour>();
            behaviour.BallID = id;
            // Prices scale with the id: ball 0 gets 1, 1.5 and 2, and ball 9 gets 10, 15 and 20.
            behaviour.BallPriceArray = new double[] { id + 1, (id + 1) * 1.5, (id + 1) * 2 };
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<Collider2D>();
            ball.AddComponent<GravityManager>();
            // The first ball in play shows how balls score.
            ball.AddComponent<TutorialManager>().TargetPanel = 8;
            Blank(ball);
            return ball;
        }).ToArray();
        // Every pickup is tagged Powerup and placed under Prefabs. Its tutorial number follows the
        // order of tutorialTexts below: 0 black hole, 1 bouncy, 2 magnet, 3 price multiplier, 4
        // spawn rate. The coin uses 5 and the balls use 8.
        GameObject Pickup(string name, int tutorial)
        {
            var pickup = Make(name, prefabs);
            pickup.tag = "Powerup";
            pickup.AddComponent<Rigidbody2D>();
            pickup.AddComponent<Collider2D>();
            pickup.AddComponent<TutorialManager>().TargetPanel = tutorial;
            Blank(pickup);
            return pickup;
        }
        var blackHole = Pickup("BlackHolePickup", 0);
        blackHole.AddComponent<BlackHole>();
        var bouncy = Pickup("BouncyPickup", 1);
        bouncy.AddComponent<Bouncy>();
        var magnetDown = Pickup("MagnetDownPickup", 2);
        // Direction 0 goes with the down magnet and 1 with the up one. Both share tutorial 2.
        magnetDown.AddComponent<Magnet>().MagnetDirection = 0;
        var magnetUp = Pickup("MagnetUpPickup", 2);
        magnetUp.AddComponent<Magnet>().MagnetDirection = 1;
        // Select is deferred, so these three pickups are only made when the ToArray on pickups
        // enumerates the query, after magnetUp.
        var multipliers = new[] { 0, 2, 3 }.Select(x =>
        {
            var pickup = Pickup("PriceMultiplier" + x + "Pickup", 3);
            pickup.AddComponent<PriceMultiplier>().xAmount = x;
            return pickup;
        });
        var spawnRates = new[] { 2, -2 }.Select(amount =>
        {
            // The format "+0;-0" gives the names SpawnRate+2Pickup and SpawnRate-2Pickup.
            var pickup = Pickup("SpawnRate" + amount.ToString("+0;-0") + "Pickup", 4);
            pickup.AddComponent<SpawnRate>().AddOrSubtractAmount = amount;
            return pickup;
        });
        // ToArray runs both deferred queries exactly once. Enumerating multipliers or spawnRates
        // again would make a second set of objects.
        var pickups = new[] { blackHole, bouncy, magnetDown, magnetUp }.Concat(multipliers).Concat(spawnRates).ToArray();

        // The Canvas carries the scripts that the others find on it.
        var canvas = Make("Canvas");
        var upgrades = canvas.AddComponent<Upgrades>();
        var scenes = canvas.AddComponent<SwitchingBetweenScenes>();
        var score = canvas.AddComponent<ScoreTime>();
        var pause = canvas.AddComponent<PauseManager>();
        var difficulty = canvas.AddComponent<Difficulty>();
        // The presets are listed in id order 0 to 2. Preset 1, for example, has spawn rate 9,
        // growth factor 1.75, requirements 15 to 33 and cooldown 12.
        difficulty.DifficultyLevels = new[] { Preset(0, 7, 1.5, 10, 10), Preset(1, 9, 1.75, 15, 12), Preset(2, 11, 2, 20, 15) };

        // Unlike the panels, the main menu is made active, so it is what shows first.
        var mainMenu = Make("MainMenu", canvas);
        mainMenu.AddComponent<CanvasGroup>();
        scenes.MainMenu = mainMenu;
        var menu = mainMenu.AddComponent<MainMenuAnimation>();
        // The end place is 2000 pixels below the centre, beyond Visible's bounds for any screen
        // under 4000 pixels tall.
        menu.EndPosition = new Vector3(0, -2000, 0);
        menu.PositionCurve = Linear();
        menu.OpacityCurve = Linear();
        menu.StartOpacity = 1;
        menu.EffectsTime = 0.5f;
        // Each of these three buttons runs the scene switch first and then menu.DisableMainMenu.
        Press("OpenGameDifficultyPanel", mainMenu, scenes.OpenGameDifficultyPanel, menu.DisableMainMenu);
        var resume = Press("ResumeButton", mainMenu, scenes.SwitchToGamePlay, menu.DisableMainMenu);
        // ResumeGameButton is given the button on its own object.
        resume.gameObject.AddComponent<ResumeGameButton>().ResumeGame = resume;
        // Slides in, its text grey while there is no run to resume.
        resume.gameObject.AddComponent<Image>();
        var resumeAnimator = resume.gameObject.AddComponent<ButtonAnimator>();
        resumeAnimator.StartPosition = new Vector3(0, -100, 0);
        resumeAnimator.PositionCurve = Linear();
        resumeAnimator.OpacityCurve = Linear();
        resumeAnimator.EndOpacity = 1;
        // The delay of 0.5 seconds equals the menu's EffectsTime.
        resumeAnimator.Delaytime = 0.5f;
        resumeAnimator.ButtonText = Label("ResumeText", resume.gameObject, "Resume");
        scenes.ResumeButton = resume.gameObject;
        Press("SwitchTo10of10", mainMenu, scenes.SwitchTo10of10, menu.DisableMainMenu);
        // Unlike the three buttons above, the buttons from here to the end of the menu don't call
        // DisableMainMenu.
        Press("OpenTutorialPanel", mainMenu, scenes.OpenTutorialPanel);
        Press("OpenSecondGameTutorialPanel", mainMenu, scenes.OpenSecondGameTutorialPanel);
        Press("OpenSettingsPanel", mainMenu, scenes.OpenSettingsPanel);
        Press("OpenAfterAdsPanel", mainMenu, scenes.OpenAfterAdsPanel);
        Press("OpenPrivacyPolicy", mainMenu, scenes.OpenPrivacyPolicy);
        Press("ClickSound", mainMenu, scenes.ClickSound);
        // These three buttons call the service components on the Services object directly, as do
        // the two purchase buttons below.
        Press("ShareOnFacebook", mainMenu, facebook.ShareOnFacebook);
        Press("ShareOnTwitter", mainMenu, twitter.ShareOnTwitter);
        Press("ShowLeaderboardsUI", mainMenu, playServices.ShowLeaderboardsUI);
        Press("BuyRemoveAds", mainMenu, purchaser.BuyRemoveAds);
        Press("RestorePurchases", mainMenu, purchaser.RestorePurchases);

        var difficultyPanel = Panel("GameDifficultyPanel", canvas);
        scenes.GameDifficultyPanel = difficultyPanel.gameObject;
        // The game is started first, and then the difficulty panel turns itself off.
        Press("NewEasyGame", difficultyPanel.gameObject, difficulty.NewEasyGame, difficultyPanel.SimplyTurnOffObject);
        Press("NewNormalGame", difficultyPanel.gameObject, difficulty.NewNormalGame, difficultyPanel.SimplyTurnOffObject);
        Press("NewHardGame", difficultyPanel.gameObject, difficulty.NewHardGame, difficultyPanel.SimplyTurnOffObject);

        // Gameplay UI: fades in, then switches the gameplay objects and the upgrades on.
        var gameplayUI = Panel("GameplayUI", canvas);
        var ui = gameplayUI.gameObject;
        scenes.GameplayUI = ui;
        // No other panel built here sets ShouldThisActivateGamePlay.
        gameplayUI.ShouldThisActivateGamePlay = true;
        upgrades.MoneyDisplay = Label("MoneyDisplay", ui);
        score.TimerText = Label("TimerText", ui);
        // Going back to the menu both switches scenes and disables this UI.
        Press("SwitchToMainMenu", ui, scenes.SwitchToMainMenu, gameplayUI.DisableGameplayUI);
        Press("OpenStatsPanel", ui, scenes.OpenStatsPanel);
        // Pausing and unpausing are two separate buttons, not one toggle.
        Press("PauseGame", ui, pause.PauseGame);
        Press("UnPauseGame", ui, pause.UnPauseGame);
        Press("OpenNativeAdsPanel", ui, scenes.OpenNativeAdsPanel);

        var colorSlider = Make("ColorSlider", ui);
        // LevelManager sits on the same object as its Slider, which is also named ColorSlider, so
        // "ColorSlider 3" sets it from input.
        var levels = colorSlider.AddComponent<LevelManager>();
        levels.LevelSlider = colorSlider.AddComponent<Slider>();
        levels.SliderFill = Picture("SliderFill", colorSlider);
        // Red rises and blue falls with the level: level 0 is (0, 0.5, 1) and level 9 is (1, 0.5,
        // 0).
        levels.SliderColors = Enumerable.Range(0, 10).Select(level => new Color(level / 9f, 0.5f, 1 - level / 9f)).ToArray();
        // Nine panels for levels 1 to 9 read "Level 2" to "Level 10", since the text adds one.
        // Element 0 of LevelUpPanels therefore shows "Level 2".
        levels.LevelUpPanels = Enumerable.Range(1, 9).Select(level =>
        {
            var panel = Picture("LevelUpPanel" + level, ui, false);
            var animator = panel.gameObject.AddComponent<ButtonAnimator>();
            animator.PositionCurve = Linear();
            animator.OpacityCurve = Linear();
            animator.EndOpacity = 1;
            animator.Delaytime = 2;
            animator.EffectsTime = 0.5f;
            animator.ShouldThisBeDisabledAfterAnimation = true;
            Label("LevelUpText", panel.gameObject, "Level " + (level + 1));
            return panel.gameObject;
        }).ToArray();

        var spawnMeter = Make("SpawnRateMeter", ui);
        var meter = spawnMeter.AddComponent<SpawnRateMeter>();
        meter.SpawnOMeter = spawnMeter.AddComponent<Image>();
        // Five states, named for gaps of 11 down to 3 in steps of 2. The presets' spawn rates of
        // 7, 9 and 11 are among them.
        meter.SpawnStates = new[] { 11, 9, 7, 5, 3 }.Select(gap => new Sprite { name = "spawn gap " + gap }).ToArray();
        scenes.SpawnMeter = spawnMeter;

        var multiplierMeter = Make("PriceMultiplierMeter", ui);
        var multiplier = multiplierMeter.AddComponent<PriceMultiplierMeter>();
        // The states x0, x2 and x3 follow the xAmount values of the three multiplier pickups, in
        // the same order. Each state starts inactive.
        multiplier.PriceMultiplierStates = new[] { 0, 2, 3 }.Select(x => Picture("PriceMultiplier x" + x, multiplierMeter, false).gameObject).ToArray();
        multiplier.LoadingImage = Picture("PriceMultiplierLoading", multiplierMeter);
        multiplier.MultiplierActiveTime = 15;

        var bouncyIcon = Make("BouncyIcon", ui, false);
        // The loading image is a child of the inactive icon, so it is hidden along with it.
        var bouncyLoading = Picture("BouncyLoading", bouncyIcon);
        var shoot = Press("ShootBallPusher", ui);
        shoot.gameObject.AddComponent<Image>();

        var coinObject = Make("MoneyCoin", ui, true, 9999, 9999);
        var coin = coinObject.AddComponent<MoneyCoin>();
        coin.MaxCooldown = 40;
        coin.StayActiveTime = 5;
        // The coin gets the same ball templates as the spawners.
        coin.BallsArray = balls;
        coin.Canvas = canvas;
        coin.CircleLoading = Picture("CircleLoading", coinObject);
        coinObject.AddComponent<TutorialManager>().TargetPanel = 5;
        // The coin's own object is wired as the button, after the MoneyCoin component exists.
        Wire(coinObject, coin.ButtonClick);

        var upgradePanel = Make("UpgradePanel", ui, false);
        // The scroll panel starts inactive.
        gameplayUI.UpgradeScrollPanel = upgradePanel;
        foreach (var upgrade in new[] { "BallPusherSize", "RotationSpeed", "BallPusherCooldown", "Branch1", "Branch2", "Branch3", "Branch4" })
        {
            var handler = "Upgrade" + upgrade;
            // Delegate.CreateDelegate binds the method on upgrades named, for example,
            // "UpgradeBranch3". If no such method exists, it throws an ArgumentException while the
            // scene is built.
            var button = Press(handler, upgradePanel, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), upgrades, handler));
            // Each upgrade fills five fields, such as Branch3, Branch3Text, Branch3Cost,
            // Branch3Level and Branch3Available, matched ignoring case. That is 35 fields for the
            // seven upgrades.
            Set(upgrades, upgrade, button);
            Set(upgrades, upgrade + "Text", Label(upgrade + "Text", button.gameObject));
            Set(upgrades, upgrade + "Cost", Label(upgrade + "Cost", button.gameObject));
            Set(upgrades, upgrade + "Level", Label(upgrade + "Level", button.gameObject));
            Set(upgrades, upgrade + "Available", Picture(upgrade + "Available", button.gameObject).gameObject);
        }

        // Panels over the menu and the game.
        var stats = Panel("StatsPanel", canvas);
        scenes.StatsPanel = stats.gameObject;
        stats.gameObject.AddComponent<StatsPanel>().StatsPanelText = Label("StatsPanelText", stats.gameObject);
        // Closing the stats panel also calls UnPauseGame.
        Press("SimplyTurnOffObject", stats.gameObject, stats.SimplyTurnOffObject, pause.UnPauseGame);

        var tutorial = Panel("TutorialPanel", canvas);
        scenes.TutorialPanel = tutorial.gameObject;
        Press("SimplyTurnOffObject", tutorial.gameObject, tutorial.SimplyTurnOffObject);

        var settings = Panel("SettingsPanel", canvas);
        scenes.SettingsPanel = settings.gameObject;
        var view = settings.gameObject.AddComponent<SettingsView>();
        // These widgets are named as Input expects: "SfxVolume 0.5" sets a volume, and "MusicOn"
        // flips its toggle.
        view.SfxVolume = Make("SfxVolume", settings.gameObject).AddComponent<Slider>();
        view.MusicVolume = Make("MusicVolume", settings.gameObject).AddComponent<Slider>();
        view.SfxOn = Make("SfxOn", settings.gameObject).AddComponent<Toggle>();
        view.MusicOn = Make("MusicOn", settings.gameObject).AddComponent<Toggle>();
        view.BtnPlayServices = Press("BtnPlayServices", settings.gameObject);
        view.PlayServicesText = Label("PlayServicesText", view.BtnPlayServices.gameObject);
        view.BackgroundMusicSource = musicSource;
        view.SFXSource = sfxSource;
        Press("SimplyTurnOffObject", settings.gameObject, settings.SimplyTurnOffObject);

        var afterAds = Panel("AfterAdsPanel", canvas);
        scenes.AfterAdsPanel = afterAds.gameObject;
        Press("SimplyTurnOffObject", afterAds.gameObject, afterAds.SimplyTurnOffObject);
        // The native ad shows on its panel; closing it resumes the game.
        var nativeAds = Panel("NativeAdsPanel", canvas);
        // Both fields hold the same panel object.
        scenes.NativeAdsPanel = scenes.AfterNativeAdsPanel = nativeAds.gameObject;
        Press("CloseAfterNativeAdsPanel", nativeAds.gameObject, scenes.CloseAfterNativeAdsPanel);

        var tutorialTexts = new[] { "Black hole: it eats the next balls", "Bouncy: balls bounce", "Magnet: balls are pulled",
            "Price multiplier: balls pay more or nothing", "Spawn rate: balls come faster or slower", "Money coin: tap it",
            "Upgrades", "10 of 10", "Balls that leave at the bottom or the lower right score; at the top or the upper right they are lost" };
        // These nine panels, TutorialPanel0 to TutorialPanel8, are separate from the single
        // TutorialPanel made above. Their index is the one the tutorial numbers use.
        scenes.TutorialPanels = Enumerable.Range(0, 9).Select(panel =>
        {
            var tutorialPanel = Panel("TutorialPanel" + panel, canvas);
            Label("TutorialText", tutorialPanel.gameObject, tutorialTexts[panel]);
            // The game's tutorials pause it, so closing one resumes; the second game's opens on the menu.
            Press("SimplyTurnOffObject", tutorialPanel.gameObject, panel == 7
                ? new UnityAction[] { tutorialPanel.SimplyTurnOffObject }
                : new UnityAction[] { tutorialPanel.SimplyTurnOffObject, pause.UnPauseGame });
            // Panel 7 is the one whose close button leaves the game paused.
            return tutorialPanel.gameObject;
        }).ToArray();

        var victory = Panel("VictoryPanel", canvas);
        scenes.VictoryPanel = victory.gameObject;
        var victoryAnimation = victory.gameObject.AddComponent<VictoryAnimation>();
        victoryAnimation.VictoryLoadingImage = Picture("VictoryLoading", victory.gameObject);
        victoryAnimation.VictoryCup = Picture("VictoryCup", victory.gameObject);
        // The cup sits 220 pixels above the panel's centre.
        victoryAnimation.VictoryCup.transform.localPosition = new Vector3(0, 220, 0);
        victoryAnimation.DifficultyText = Label("DifficultyText", victory.gameObject);
        victoryAnimation.BestScoreText = Label("BestScoreText", victory.gameObject);
        victoryAnimation.YourScoreText = Label("YourScoreText", victory.gameObject);
        victoryAnimation.NewPersonalBest = Make("NewPersonalBest", victory.gameObject, false);
        Label("NewPersonalBestText", victoryAnimation.NewPersonalBest, "New personal best!");
        // The names follow the preset ids: 0 is Easy, 1 is Normal and 2 is Hard.
        victoryAnimation.DifficultyNames = new[] { "Easy", "Normal", "Hard" };
        Press("OpenRateAppPanel", victory.gameObject, scenes.OpenRateAppPanel, victory.SimplyTurnOffObject);

        var rate = Panel("RateAppPanel", canvas);
        // The field name RateApppanel is used as the class spells it.
        scenes.RateApppanel = rate.gameObject;
        Press("RateTheApp", rate.gameObject, scenes.RateTheApp, rate.SimplyTurnOffObject);
        Press("CloseRateAppPanel", rate.gameObject, scenes.CloseRateAppPanel, rate.SimplyTurnOffObject);

        // An inactive root object with no children or components added here.
        scenes.Game10of10 = Make("Game10of10", null, false);
        var ui10of10 = Panel("UI10of10", canvas);
        scenes.UI10of10 = ui10of10.gameObject;
        // Starting a new game leaves this panel on; only the menu button below turns it off.
        Press("New10of10Game", ui10of10.gameObject, difficulty.New10of10Game);
        Press("SwitchToMainMenufrom10of10", ui10of10.gameObject, scenes.SwitchToMainMenufrom10of10, ui10of10.SimplyTurnOffObject);

        // Gameplay objects: switched on by the Gameplay UI's fade-in.
        var stuff = Make("GameplayStuff", null, false);
        // The same root object is handed to both scripts.
        scenes.GameplayStuff = gameplayUI.GameplayStuff = stuff;

        var roller = Make("Roller", stuff, true, 0, -3);
        var rollerBehaviour = roller.AddComponent<RollerBehaviour>();
        Blank(roller);
        upgrades.Roller = roller;
        // The four branches get colliders and are assigned to the fields Branch1 to Branch4 by
        // name, matching the names the upgrade loop uses.
        for (int branch = 1; branch <= 4; branch++)
        {
            var branchObject = Make("Branch" + branch, roller);
            branchObject.AddComponent<Collider2D>();
            Blank(branchObject);
            Set(rollerBehaviour, "Branch" + branch, branchObject);
        }

        var pusherObject = Make("Pusher", stuff, true, -2.12f, 8.65f);
        var pusher = pusherObject.AddComponent<PusherBehaviour>();
        Blank(pusherObject);
        upgrades.Pusher = pusherObject;
        pusher.ShootButton = shoot;
        // The shoot button was made with no handlers; this adds the pusher's handler now that the
        // pusher exists.
        shoot.onClick.AddListener(pusher.ShootBallPusher);
        // There are thirteen collider children, with radius 0.5 plus 0.1 per size: size 1 gives
        // 0.6 and size 13 gives 1.8.
        pusher.Colliders = Enumerable.Range(1, 13).Select(size =>
        {
            var pusherCollider = Make("PusherSize" + size, pusherObject);
            pusherCollider.AddComponent<Collider2D>().radius = 0.5f + 0.1f * size;
            return pusherCollider;
        }).ToArray();

        // Sweeps come more often at higher levels and difficulties.
        var antiPusher = Make("AntiPusher", stuff, true, 7.5f, 2.5f);
        Blank(antiPusher);
        // The interval is 30 minus 2 per level minus 5 per difficulty id: Easy at level 0 gives
        // 30, and Hard at level 9 gives 30 - 18 - 10 = 2.
        antiPusher.AddComponent<AntiPusher>().ResetTimes = Enumerable.Range(0, 3).Select(id =>
            new AntiPusher.IntervalArray { Intervals = Enumerable.Range(0, 10).Select(level => 30f - 2 * level - 5 * id).ToArray() }).ToArray();

        // Ratios: the current level's ball most often, the lower ones now and then.
        var ratios = Enumerable.Range(0, 3).Select(id => new BallSpawner.DifficultiesArray
        {
            IndividualLevelRatios = Enumerable.Range(0, 10).Select(level => new BallSpawner.SpawnablesRatio
            {
                SpawnableBallsRatio = Enumerable.Range(0, 10).Select(ball => ball == level ? 3 + id : ball < level ? 1 : 0).ToArray()
            }).ToArray()
        }).ToArray();
        // Two spawners share the ball templates and the ratio table. In that table, Normal (id 1)
        // at level 2 weights balls 0 and 1 at 1, ball 2 at 4 and every higher ball at 0.
        foreach (var y in new[] { -3f, -8.5f })
        {
            var spawner = Make("BallSpawner", stuff, true, -8, y);
            spawner.tag = "Spawner";
            var ballSpawner = spawner.AddComponent<BallSpawner>();
            ballSpawner.BallArray = balls;
            ballSpawner.DifficultyLevelArray = ratios;
        }
        foreach (var pickup in pickups)
        {
            // All pickup spawners sit at the same place, (-8, -4), and are named after their
            // pickup, for example BouncyPickupSpawner.
            var spawner = Make(pickup.name + "Spawner", stuff, true, -8, -4).AddComponent<PowerupSpawner>();
            // Each interval is 40 plus 10 per difficulty id minus 2 per level. Easy at level 0
            // gives 40, Normal at level 0 gives 50, and Hard at level 9 gives 60 - 18 = 42.
            spawner.PowerupBall = pickup;
            // Pickups come more often at higher levels; the up magnet never comes on Easy.
            spawner.SpawnIntervals = Enumerable.Range(0, 3).Select(id => new PowerupSpawner.PowerupSpawnIntervals
            {
                Intervals = Enumerable.Range(0, 10).Select(level => pickup == magnetUp && id == 0 ? 0 : 40f + 10 * id - 2 * level).ToArray()
            }).ToArray();
        }

        // The trigger is made at 999, 999, far from the play field.
        var blackHoleTrigger = Make("BlackHoleTrigger", stuff, true, 999, 999);
        blackHoleTrigger.AddComponent<BlackHoleBehaviour>();
        Blank(blackHoleTrigger);
        var hole = blackHoleTrigger.AddComponent<Collider2D>();
        hole.isTrigger = true;
        // A trigger zone of radius 2 around the black hole.
        hole.radius = 2;

        var bouncySpawner = Make("BouncySpawner", stuff);
        // The trigger starts inactive, 5 units below its spawner.
        var bouncyTrigger = Make("BouncyTrigger", bouncySpawner, false, 0, -5);
        bouncySpawner.AddComponent<BouncyTriggerManager>().BouncyTrigger = bouncyTrigger;
        var bouncyBehaviour = bouncyTrigger.AddComponent<BouncyBehaviour>();
        Blank(bouncyTrigger);
        bouncyBehaviour.BouncyMaterial = new PhysicsMaterial2D { name = "bouncy" };
        // The bouncy effect lasts 15 seconds. It uses the icon and loading image made in the
        // gameplay UI.
        bouncyBehaviour.ActiveTime = 15;
        bouncyBehaviour.BouncyLoading = bouncyLoading;
        bouncyBehaviour.BouncyIcon = bouncyIcon;
        var bouncyZone = bouncyTrigger.AddComponent<Collider2D>();
        bouncyZone.isTrigger = true;
        // The bouncy zone's radius of 5 matches the magnetic fields' radius.
        bouncyZone.radius = 5;

        var magneticField = Make("MagneticField", stuff);
        var fields = magneticField.AddComponent<MagneticFieldManager>();
        fields.MagnetTime = 10;
        // Power -1 makes the down field and +1 the up one. So element 0 is down and element 1 is
        // up, matching MagnetDirection 0 and 1 on the pickups.
        fields.MagneticFields = new[] { -1f, 1f }.Select(power =>
        {
            // Both fields start inactive at the same place, (-3, -5).
            var field = Make(power < 0 ? "MagneticFieldDown" : "MagneticFieldUp", magneticField, false, -3, -5);
            field.AddComponent<MagneticFieldBehaviour>().MagnetPower = power;
            Blank(field);
            var zone = field.AddComponent<Collider2D>();
            zone.isTrigger = true;
            zone.radius = 5;
            return field;
        }).ToArray();

        // Last, so the spawners and the left-over balls see the reset before it is cleared.
        Make("ResetGameplayStuff", stuff).AddComponent<ResetGameplayStuff>();
    }
}
