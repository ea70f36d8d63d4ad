/*
 * Builds each of the three scenes from plain GameObjects and components carrying their tuned
 * values, and reports the visible state as text. Register hands Intro, Startup and Game to
 * Engine.AddScene and decides which physics layers may touch. The scene builders create every
 * object through the small helpers at the end: Go, Add, Menu, Label, Button, Box, Blank, Silent
 * and Source. Objects are linked by assigned fields and by button listeners. In the game scene,
 * templates for spawned things live under an inactive Prefabs object. State walks the active
 * objects and the manager singletons to give Program one readout per call.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: the three scenes in build order, built in plain code with the inspector values a
/// designer would set, and the readout of what a player would see.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the physics layers used by Box and by the collision matrix in Register. They start
    /// at 8, above Unity's built-in layers, and masks are built from them by shifting, as in 1
    /// &lt;&lt; Coins.
    /// </summary>
    public const int Lanes = 8, CameraBounds = 9, Spawners = 10, Players = 11, Animals = 12, Lions = 13, Coyotes = 14, Coins = 15, Pickups = 16, Projectiles = 17;

    /// <summary>
    /// Set by --platform before Register, otherwise left at the enum's default value. It is copied
    /// into GameManager and PlatformController when their scenes are built.
    /// </summary>
    public static GameManager.ePlatform Platform;
    /// <summary>
    /// Set by --score-service and handed to DBManager when the startup scene is built.
    /// </summary>
    public static string ScoreServiceUrl = "http://127.0.0.1:8080/";

    /// <summary>Registers "intro", "startup" and "game" and sets the collision matrix.</summary>
    public static void Register()
    {
        Engine.AddScene("intro", Intro);
        Engine.AddScene("startup", Startup);
        Engine.AddScene("game", Game);
        int[][] touching =
        {
            new[] { CameraBounds, Spawners }, new[] { Players, Animals }, new[] { Players, Lions }, new[] { Players, Coyotes },
            new[] { Players, Coins }, new[] { Players, Pickups }, new[] { Players, Projectiles }, new[] { Projectiles, Animals }, new[] { Projectiles, Lions },
            new[] { Projectiles, Coyotes }
        };
        // Every pair of the 32 layers is ignored unless it is listed, and Min and Max make the
        // list order-free. For example, a = 11 and b = 15 match {Players, Coins}, so players and
        // coins collide. Coins with Coins, and any pair involving the default layer 0, are
        // ignored.
        for (int a = 0; a < 32; a++)
            for (int b = a; b < 32; b++)
                Physics2D.IgnoreLayerCollision(a, b, !touching.Any(p => p.Min() == a && p.Max() == b));
    }

    static void Intro()
    {
        GameObject video = Go("IntroVideo");
        // This one object carries all the cross-scene managers added below.
        GameObject manager = Go("GameManager");
        Add<PlayIntroVideo>(video).GameManager = manager;
        GameManager game = Add<GameManager>(manager);
        game.Platform = Platform;
        game.ZoneID = "rewardedVideo";
        Add<PlayerPreffManager>(manager);
        Add<SettingsManager>(manager);
        Add<ProfileManager>(manager);
        Add<InventoryManager>(manager);
        Add<ChallengeManager>(manager);
        Add<CurrencyManager>(manager);
        Add<InternetController>(manager);
        Add<AdMobController>(manager);
        Add<EventSystemController>(manager);
        InstructionManager instructions = Add<InstructionManager>(manager);
        // Title i goes with sentence i. Both arrays have five entries, and the startup instruction
        // panel builds five images to match.
        instructions.InstructionTextArray = new[] { "Move", "Catch", "Shoot", "Switch weapon", "Pause" };
        instructions.InstructionSentences = new[]
        {
            "Up and down arrows change lane, left and right step", "Space throws the rope at sheep, ibex and gazelles",
            "Space fires the shotgun at herds and predators", "1, 2 and 3 pick rope, shotgun and rifle", "P pauses the run"
        };
        instructions.TimeOut = 3f;
        Add<KongregateAPI>(Go("KongAPIObject", manager.transform));
    }

    static void Startup()
    {
        Add<EventSystem>(Go("EventSystem"));
        GameAudioManager audio = Add<GameAudioManager>(Go("GameAudioManager"));
        // A looped 30-second silent clip stands in for the startup music.
        audio.StartupSceneAudioSource = Source(audio.gameObject, 30f);
        audio.StartupSceneAudioSource.loop = true;

        // Menus start inactive, so GameObject.Find can't reach their buttons until something
        // activates them.
        GameObject resetDialog = Menu("ResetHighScoreDialog");
        Label("ResetHighScoreText", resetDialog, "Your high score was reset");
        // The listener looks the controller up on the clicked object at click time, because Add
        // runs only after Button has built the object and its listener. Every button whose handler
        // component is added afterwards uses the same pattern.
        Add<MenuButtonController>(Button("ResetDialogCloseButton", resetDialog, c => c.GetComponent<MenuButtonController>().CloseClicked())).Menu = resetDialog;
        DBManager db = Add<DBManager>(Go("DBManager"));
        db.ScoreServiceURL = ScoreServiceUrl;
        db.ResetHighScoreDialog = resetDialog;
        db.PlatformNameKongregate = "Kongregate";
        db.PlatformNameNewGrounds = "Newgrounds";
        db.PlatformNameWebsite = "Website";
        db.PlatformNamePC = "PC";
        db.PlatformNameAndriod = "Android";
        db.PlatformNameIOS = "IOS";
        db.PlatformNameFacebook = "Facebook";

        GameObject board = Menu("GlobalLeaderboardPanel");
        LeaderBoardManager leaderBoard = Add<LeaderBoardManager>(Go("LeaderBoardManager"));
        leaderBoard.GlobalLeaderboardPanel = board;
        leaderBoard.LabelColor = new Color(1, 0.8f, 0);
        // NameLabel1 to NameLabel20 and HighScoreLabel1 to HighScoreLabel20 are filled by name
        // through reflection. Each must be a public instance field, or GetField returns null and
        // SetValue throws.
        for (int i = 1; i <= 20; i++)
        {
            typeof(LeaderBoardManager).GetField("NameLabel" + i).SetValue(leaderBoard, Label("Name" + i, board));
            typeof(LeaderBoardManager).GetField("HighScoreLabel" + i).SetValue(leaderBoard, Label("Score" + i, board));
        }
        Add<LeaderBoardButtonShop>(Button("LeaderboardCloseButton", board, c => c.GetComponent<LeaderBoardButtonShop>().CloseClicked())).Menu = board;
        Add<PlatformController>(Go("PlatformController")).Platform = Platform;

        GameObject shop = Menu("ShopMenu");
        ShopManager shopManager = Add<ShopManager>(shop);
        // There are six level-bar sprites, one more than the max level of 5 set below.
        shopManager.LevelBarImageArray = Enumerable.Range(0, 6).Select(i => Blank()).ToArray();
        shopManager.MagnetLevelBar = Add<Image>(Go("MagnetLevelBar", shop.transform)).gameObject;
        shopManager.SuperWeaponLevelBar = Add<Image>(Go("SuperWeaponLevelBar", shop.transform)).gameObject;
        shopManager.SnailLevelBar = Add<Image>(Go("SnailLevelBar", shop.transform)).gameObject;
        shopManager.MagnetUpdatePriceLabel = Label("MagnetPrice", shop).gameObject;
        shopManager.SuperWeaponUpdatePriceLabel = Label("SuperWeaponPrice", shop).gameObject;
        shopManager.SnailUpdatePriceLabel = Label("SnailPrice", shop).gameObject;
        shopManager.SheepOfTimePriceLabel = Label("SheepOfTimePrice", shop).gameObject;
        shopManager.SheepOfTimePrice = 500;
        shopManager.MagnetStartPrice = 100;
        shopManager.SuperWeaponStartPrice = 200;
        shopManager.SnailStartPrice = 150;
        shopManager.MagnetUpdatefactor = shopManager.SuperWeaponUpdatefactor = shopManager.SnailUpdatefactor = 1.5f;
        shopManager.MagnetMaxLevel = shopManager.SuperWeaponMaxLevel = shopManager.SnailMaxLevel = 5;
        shopManager.MaxLevelReached = "MAX";
        shopManager.AudioSrc = Source(shop, 0.5f);
        // These listeners capture shopManager directly, since it already exists when they are
        // made.
        Button("MagnetUpgradeButton", shop, c => shopManager.OnButtonClickedMagnetUpgrade());
        Button("SuperWeaponUpgradeButton", shop, c => shopManager.OnButtonClickedSuperWeaponUpgrade());
        Button("SnailUpgradeButton", shop, c => shopManager.OnButtonClickedSnailUpgrade());
        Button("BuySheepOfTimeButton", shop, c => shopManager.OnButtonClickedBuySheepOfTime());
        Add<MenuButtonShop>(Button("ShopCloseButton", shop, c => c.GetComponent<MenuButtonShop>().CloseClicked())).Menu = shop;

        GameObject settings = Menu("SettingsMenu");
        Add<SettingMenuController>(settings).TodayChallengeValue = Label("SettingsTodayChallenge", settings).gameObject;
        AudioCheckboxController audioBox = Add<AudioCheckboxController>(Go("AudioToggle", settings.transform));
        audioBox.AudioToggle = Add<Toggle>(audioBox.gameObject);
        // Any change of isOn, including the toggle command's flip, calls the matching checkbox
        // handler. The new value itself is not passed on.
        audioBox.AudioToggle.onValueChanged.AddListener(on => audioBox.OnCheckBoxClickGameAudio());
        AnimationCheckboxController introBox = Add<AnimationCheckboxController>(Go("SkipIntroToggle", settings.transform));
        introBox.StartAnimationToggle = Add<Toggle>(introBox.gameObject);
        introBox.StartAnimationToggle.onValueChanged.AddListener(on => introBox.OnCheckBoxSkipAnimation());
        Add<MenuButtonShop>(Button("SettingsCloseButton", settings, c => c.GetComponent<MenuButtonShop>().CloseClicked())).Menu = settings;

        GameObject award = Menu("AwardMenu");
        AwardMenuController awardMenu = Add<AwardMenuController>(award);
        awardMenu.CoinsAwardedValue = Label("AwardCoins", award).gameObject;
        awardMenu.TodayChallengeValue = Label("AwardTodayChallenge", award).gameObject;
        awardMenu.AwardMultiplierRange = new[] { 2, 5 };
        awardMenu.AudioSrc = Source(award, 0.5f);
        Add<MenuButtonController>(Button("AwardCloseButton", award, c => c.GetComponent<MenuButtonController>().CloseClicked())).Menu = award;
        Add<AwardManager>(Go("AwardManager")).AwardMenu = award;

        GameObject reward = Menu("RewardMenu");
        RewardMenuController rewardMenu = Add<RewardMenuController>(reward);
        rewardMenu.RewardText = Label("RewardText", reward);
        rewardMenu.AudioSrc = Source(reward, 0.5f);
        Add<MenuButtonShop>(Button("RewardCloseButton", reward, c => c.GetComponent<MenuButtonShop>().CloseClicked())).Menu = reward;

        // MainMenu is the only menu built active, so it is what the startup scene shows first.
        GameObject main = Menu("MainMenu", true);
        // Scene number 2 is "game", the third scene Register adds.
        Add<LoadTargetSceneButton>(Button("PlayButton", main, c => c.GetComponent<LoadTargetSceneButton>().LoadSceneNum(2)));
        Add<MenuButtonShop>(Button("ShopButton", main, c => c.GetComponent<MenuButtonShop>().OpenClicked())).Menu = shop;
        MenuButtonController settingsButton = Add<MenuButtonController>(Button("SettingsButton", main, c => c.GetComponent<MenuButtonController>().OpenClicked()));
        settingsButton.Menu = settings;
        settingsButton.NormalSprite = Blank();
        settingsButton.PressedSprite = Blank();
        Add<LeaderBoardButtonShop>(Button("LeaderboardButton", main, c => c.GetComponent<LeaderBoardButtonShop>().OpenClicked()));
        GameObject adButton = Button("RewardVideoButton", main, c => c.GetComponent<UnityAdsRewardedButton>().OnClickRewardButton());
        Add<UnityAdsRewardedButton>(adButton).RewardMenu = reward;
        Add<UnityVideoAdButtonController>(Go("AdAvailability", main.transform)).AdButtonGO = adButton;
        MasterResetController masterReset = Add<MasterResetController>(main);
        masterReset.ActiveTime = 2f;
        masterReset.MasterResetButton = Button("MasterResetButton", main, c =>
        {
            SettingsManager.Instance.ResetSettings();
            SettingsManager.Instance.LoadSettings();
        });
        // The reset button is built hidden, so it can't be clicked by name until something
        // activates it.
        masterReset.MasterResetButton.SetActive(false);

        InstructionPanelController panel = Add<InstructionPanelController>(Go("InstructionPanel", main.transform));
        panel.InstructionLabel = Label("InstructionLabel", panel.gameObject);
        panel.InstructionSentenceLabel = Label("InstructionSentenceLabel", panel.gameObject);
        // There are five instruction images, one for each entry in the InstructionManager arrays.
        panel.InstructionImageGOArray = Enumerable.Range(0, 5).Select(i => Add<Image>(Go("InstructionImage" + i, panel.transform)).gameObject).ToArray();
        panel.TimeOut = 3f;
    }

    static void Game()
    {
        Add<EventSystem>(Go("EventSystem"));
        Add<GameAudioManager>(Go("GameAudioManager"));
        // Lane i sits at y = 5 - 2i: top at 5, middle at 3, bottom at 1, each tagged with its own
        // name.
        string[] laneTags = { "toplane", "middlelane", "bottomlane" };
        for (int i = 0; i < 3; i++)
        {
            GameObject lane = Go(laneTags[i], null, 0, 5 - 2 * i);
            lane.tag = laneTags[i];
            // Each lane gets a collider a million units wide on the Lanes layer, which the matrix
            // lets touch nothing.
            Box(lane, Lanes, 1e6f, 2);
        }
        // The camera starts at x 10, y 3, level with the middle lane. Its 17.8 by 10 box on
        // CameraBounds touches only Spawners.
        GameObject cam = Go("Main Camera", null, 10, 3);
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        Add<CameraController>(cam).XOffsetFactor = 0.5f;
        Add<CameraBound>(cam);
        Box(cam, CameraBounds, 17.8f, 10);

        // Templates hang under this inactive holder, so their scripts don't update and
        // FindObjectsOfType, and therefore State, never lists them.
        GameObject holder = Go("Prefabs");
        holder.SetActive(false);
        Transform prefabs = holder.transform;
        GameObject rip = Go("RIP", prefabs);
        Add<RIPController>(rip).MoveUpFactor = 0.05f;
        GameObject coin = Go("Coin", prefabs);
        Box(coin, Coins, 0.5f, 0.5f);
        Coin coinScript = Add<Coin>(coin);
        coinScript.Speed = 20;
        coinScript.HitCoinSound = Silent(0.2f);
        GameObject star = Go("Star", prefabs);
        Box(star, Pickups, 1, 1);
        Star starScript = Add<Star>(star);
        starScript.CoinSpawnNozzle = Go("CoinSpawnNozzle", star.transform);
        starScript.CoinPrefab = coin;
        starScript.AttachedTime = 1f;
        GameObject lionIcon = Icon("LionIcon", prefabs), coyoteIcon = Icon("CoyoteIcon", prefabs);

        GameObject trail = Go("RopeTrail", prefabs);
        // A 100 by 20 pixel sprite is 1 by 0.2 units at Sprite.Create's default of 100 pixels per
        // unit, matching RopeTrailSingleUnitWidth and RopeTrailSingleUnitHeight.
        Add<SpriteRenderer>(Go("RopeTrailTexture", trail.transform)).sprite = Blank(100, 20);
        GameObject ropeProjectile = Go("RopeProjectile", prefabs);
        Box(ropeProjectile, Projectiles, 0.5f, 0.5f);
        RopeProjectile ropeScript = Add<RopeProjectile>(ropeProjectile);
        ropeScript.RopeTrailSingleUnitWidth = 1;
        ropeScript.RopeTrailSingleUnitHeight = 0.2f;
        ropeScript.RopeLoopGameobject = Go("RopeLoop", ropeProjectile.transform);
        Add<SpriteRenderer>(ropeScript.RopeLoopGameobject).sprite = Blank();
        Go("TrailOrigin", ropeProjectile.transform);
        ropeScript.SheepCaptured = Blank();
        ropeScript.IbexCaptured = Blank();
        ropeScript.GazelleCaptured = Blank();
        GameObject pellet = Go("Pellet", prefabs);
        Box(pellet, Projectiles, 0.3f, 0.3f);
        ShotgunProjectile pelletScript = Add<ShotgunProjectile>(pellet);
        pelletScript.MaxDistanceToLive = 12;
        pelletScript.DamageToAnimal = 1;
        GameObject flash = Go("MuzzleFlash", prefabs);
        Add<GenericDestroyGameObject>(flash).DestroyTime = 0.1f;

        // Weapon's arguments are speed, maximum projectile distance and damage. The ropes deal 0
        // damage, the shotgun 1 and the super shotgun 2. Both ropes fire the same RopeProjectile
        // template.
        GameObject rope = Weapon<Rope>("Rope", prefabs, 20, 12, 0), superRope = Weapon<Rope>("SuperRope", prefabs, 30, 18, 0);
        rope.tag = superRope.tag = "WeaponRope";
        rope.GetComponent<Rope>().ProjectileRope = superRope.GetComponent<Rope>().ProjectileRope = ropeScript;
        GameObject shotgun = Weapon<Shotgun>("Shotgun", prefabs, 30, 12, 1), superShotgun = Weapon<Shotgun>("SuperShotgun", prefabs, 30, 12, 2);
        shotgun.GetComponent<Shotgun>().ProjectileCount = 3;
        superShotgun.GetComponent<Shotgun>().ProjectileCount = 5;
        // This is set after Weapon, which gives every weapon a FireRate of 0.5.
        superShotgun.GetComponent<Shotgun>().FireRate = 0.3f;

        GameObject player = Go("Player", prefabs);
        Box(player, Players, 1, 1);
        Player playerScript = Add<Player>(player);
        playerScript.FixedSpeed = 8;
        playerScript.SpeedIncrease = 0.5f;
        playerScript.StepDistance = 2;
        playerScript.TopPadding = 1;
        playerScript.RIPPrefab = rip;
        playerScript.WeaponLocation = Go("WeaponLocation", player.transform, 0.5f, 0);
        Magnet magnet = Add<Magnet>(Go("Magnet", player.transform));
        magnet.transform.localScale = new Vector3(1, 4, 1);
        // This mask selects only bit 15, the Coins layer: 1 << 15 = 32768.
        magnet.CoinLayerMask = 1 << Coins;
        magnet.RayRadius = 12;
        magnet.TotalRaysForMagnet = 5;
        // The magnet, and the super effect below, start inactive.
        magnet.gameObject.SetActive(false);
        playerScript.PlayerMagnet = magnet;
        playerScript.SuperEffect = Go("SuperEffect", player.transform);
        playerScript.SuperEffect.SetActive(false);
        Add<PlayerBounds>(player);

        // Add<T> serves as the gadget factory, so each tile template gets one gadget type. Tile0,
        // built live at x 0, gets none.
        GameObject tile1 = Tile("Tile1", prefabs, 0, Add<MagnetGadget>), tile2 = Tile("Tile2", prefabs, 0, Add<SuperWeaponGadget>);
        GameObject tile3 = Tile("Tile3", prefabs, 0, Add<SheepOfTimeGadget>);
        // includeInactive is true because the templates sit under the inactive holder; Tile0 is
        // active and needs no flag. Every spawner, template or live, is given all three tile
        // templates.
        foreach (TileSpawner tileSpawner in new[] { tile1, tile2, tile3 }.Select(t => t.GetComponentsInChildren<TileSpawner>(true)[0])
                     .Concat(new[] { Tile("Tile0", null, 0, null).GetComponentsInChildren<TileSpawner>()[0] }))
        {
            tileSpawner.TileType1Prefab = tile1;
            tileSpawner.TileType2Prefab = tile2;
            tileSpawner.TileType3Prefab = tile3;
        }

        PoolManager pools = Add<PoolManager>(Go("PoolManager"));
        // The pellet pools hold 9 and 15, three times the 3 and 5 pellets per shot. Both coin
        // pools share the coin template, and only the flash and level-coin pools may grow.
        // Animal's arguments are layer, speed and health. Lions and coyotes get their own layers
        // and negative speeds.
        pools.PoolInfoArray = new[]
        {
            Pool(PoolManager.ePoolType.ROPE_TRAIL_BASIC, trail, 30, false),
            Pool(PoolManager.ePoolType.SHOTGUN_BULLET_BASIC, pellet, 9, false),
            Pool(PoolManager.ePoolType.SHOTGUN_BULLET_SUPER, pellet, 15, false),
            Pool(PoolManager.ePoolType.SHOTGUN_BULLET_BASIC_EFFECT, flash, 3, true),
            Pool(PoolManager.ePoolType.CHALLENGE_COMPLETE_COINS, coin, 20, false),
            Pool(PoolManager.ePoolType.LEVEL_COINS, coin, 30, true),
            Pool(PoolManager.ePoolType.ANIMAL_SHEEP, Animal<Sheep>("Sheep", prefabs, Animals, 4, 1, rip), 5, false),
            Pool(PoolManager.ePoolType.ANIMAL_IBEX, Animal<Ibex>("Ibex", prefabs, Animals, 5, 1, rip), 3, false),
            Pool(PoolManager.ePoolType.ANIMAL_GAZELLE, Animal<Gazelle>("Gazelle", prefabs, Animals, 6, 1, rip), 3, false),
            Pool(PoolManager.ePoolType.ANIMAL_WILDEBEEST, Animal<Wildebeast>("Wildebeest", prefabs, Animals, 16, 3, rip), 6, false),
            Pool(PoolManager.ePoolType.ANIMAL_ELEPHANT, Animal<Elephant>("Elephant", prefabs, Animals, 25, 5, rip), 3, false),
            Pool(PoolManager.ePoolType.ANIMAL_LION, Animal<Lion>("Lion", prefabs, Lions, -3, 3, rip), 2, false),
            Pool(PoolManager.ePoolType.ANIMAL_COYOTEE, Animal<Coyote>("Coyote", prefabs, Coyotes, -4, 2, rip), 2, false)
        };
        Add<TileManager>(Go("TileManager"));

        GameObject hud = Go("GameHud");
        GameHud gameHud = Add<GameHud>(hud);
        gameHud.GameScoreLabel = Label("Score", hud);
        gameHud.TotalSheepOfTimeLabel = Label("SheepOfTimeCount", hud);
        gameHud.DifficultyLevelLabel = Label("Difficulty", hud);
        gameHud.StarCountLabel = Label("Stars", hud);
        FlashUIController flashUI = Add<FlashUIController>(hud);
        flashUI.UIComponents = new[] { Add<Image>(Go("HudFrame", hud.transform)).gameObject };
        flashUI.FlashTime = 0.25f;
        flashUI.FlashColor = new Color(1, 0, 0);
        GadgetsManager gadgets = Add<GadgetsManager>(Go("GadgetsManager"));
        gadgets.MagnetTimeOut = 10;
        gadgets.SnailTimeOut = 5;
        gadgets.SuperWeaponTimeOut = 8;
        gadgets.TimeOutPerLevel = 2;
        gadgets.SnailTimerLabel = Label("SnailTimer", hud);
        gadgets.SuperWeaponTimerLabel = Label("SuperWeaponTimer", hud);
        gadgets.SnailTimerLabel.gameObject.SetActive(false);
        gadgets.SuperWeaponTimerLabel.gameObject.SetActive(false);
        SlowMotionGameController snail = Add<SlowMotionGameController>(Button("SnailButton", hud, c => c.GetComponent<SlowMotionGameController>().OnButtonClickSlowMotion()));
        snail.CoolDownTime = 10;

        GameObject ai = Go("AIManager");
        AIManager aiManager = Add<AIManager>(ai);
        AnimalSpawnManager spawner = aiManager.AnimalSpawnManager = Add<AnimalSpawnManager>(ai);
        spawner.PlayerPrefabRef = player;
        aiManager.SheepSpawnFrequency = 3;
        aiManager.IbexSpawnFrequency = 7;
        aiManager.GazelleSpawnFrequency = 9;
        aiManager.WildeBeastHerdSpawnFrequency = 8;
        aiManager.ElephantHerdSpawnFrequency = 20;
        aiManager.LionSpawnFrequency = 15;
        aiManager.CoyoteSpawnFrequency = 12;
        aiManager.MaxDifficulty = 100;
        aiManager.MaxWildebeestSpawnedInHerd = 5;
        aiManager.MaxElephantSpawnedInHerd = 2;
        aiManager.DifficultyLevelIncreaseTime = 10;
        aiManager.SheepSpawnRangeHi = aiManager.IbexSpawnRangeHi = aiManager.GazelleSpawnRangeHi = 20;
        aiManager.LionSpawnRangeLow = aiManager.CoyoteeSpawnRangeLow = 20;
        aiManager.LionSpawnRangeHi = aiManager.CoyoteeSpawnRangeHi = 40;

        GameObject levelObject = Go("LevelManager");
        WeaponManager weapons = Add<WeaponManager>(Go("WeaponManager"));
        weapons.WeaponRopePrefabRef = rope;
        weapons.WeaponShotgunPrefabRef = shotgun;
        weapons.WeaponRiflePrefabRef = Go("Rifle", prefabs);
        weapons.SuperWeaponRopePrefabRef = superRope;
        weapons.SuperWeaponShotgunPrefabRef = superShotgun;
        weapons.SuperWeaponRiflePrefabRef = Go("SuperRifle", prefabs);
        AudioManager music = Add<AudioManager>(levelObject);
        music.LevelAudioSource = Source(levelObject, 3f);
        // The first track is the level source's own 3-second silent clip.
        music.MainTrackStart = music.LevelAudioSource.clip;
        music.MainTrackSecondary = new[] { Silent(2f), Silent(2f) };
        LevelManager level = Add<LevelManager>(levelObject);
        level.Star = star;
        level.GameSceneAudioSource = music.LevelAudioSource;
        level.LevelAudioManager = music;
        level.WeaponController = weapons;
        level.SlowMoController = snail;
        level.SlowMotionFactor = 0.5f;
        level.HighestScore = Label("HighestScore", hud);
        level.ChallengeText = Label("ChallengeText", hud);
        level.PauseMenu = Menu("PauseMenu");
        // These handlers reach LevelManager through its Instance at click time.
        Button("ResumeButton", level.PauseMenu, c => LevelManager.Instance.PauseToggleKey());
        Button("PauseMainMenuButton", level.PauseMenu, c => LevelManager.Instance.OpenGameStartScene());
        level.GameOverMenu = Menu("GameOverMenu");
        GameOverMenuController gameOver = Add<GameOverMenuController>(level.GameOverMenu);
        Add<GameOverMenuAudioController>(level.GameOverMenu).GameOverSceneAudioSource = Source(level.GameOverMenu, 2f);
        Button("PlayAgainButton", level.GameOverMenu, c => gameOver.PlayAgainButton());
        Button("MainMenuButton", level.GameOverMenu, c => gameOver.MainMenuButton());
        SheepOfTime sheepOfTime = Add<SheepOfTime>(Button("SheepOfTimeButton", level.GameOverMenu, c => c.GetComponent<SheepOfTime>().OnButtonClickUseSheepOfTime()));
        sheepOfTime.SheepOfTimeNeededLabel = Label("SheepOfTimeNeeded", sheepOfTime.gameObject);

        // The radar is a child of the camera, 3 units above its centre, so it moves with the view.
        // Its 40-unit ray distance equals the MaxDistance of the icon bars built by Icon.
        AnimalIconController radar = Add<AnimalIconController>(Go("PredatorRadar", cam.transform, 0, 3));
        radar.transform.localScale = new Vector3(1, 5, 1);
        radar.LionLayerMask = 1 << Lions;
        radar.CoyoteLayerMask = 1 << Coyotes;
        radar.RayDistance = 40;
        radar.TotalHorizontalRaysLion = radar.TotalHorizontalRaysCoyote = 9;
        radar.IndicationLionPrefab = lionIcon;
        radar.IndicationCoyotePrefab = coyoteIcon;
        radar.SpriteWidth = 2;
    }

    /// <summary>A tile 40 units long: its spawner adds the next tile, its coin spawner a row of
    /// coins, and the gadget, if any, lies in the middle lane.</summary>
    static GameObject Tile(string name, Transform parent, float x, Func<GameObject, Component> gadget)
    {
        GameObject tile = Go(name, parent, x, 0);
        Add<SpriteRenderer>(Go("obj2", tile.transform)).sprite = Blank();
        Add<SpriteRenderer>(Go("obj5_front", tile.transform)).sprite = Blank();
        Add<DestroyGameObjectTimer>(tile).DestroyTime = 30;
        // The next-tile trigger sits 40 units ahead on the Spawners layer. That layer touches only
        // CameraBounds, so only the camera's box can reach it.
        GameObject next = Go("TileSpawner", tile.transform, 40, 0);
        Add<TileSpawner>(next);
        Box(next, Spawners, 1, 20);
        // Relative to this spawner at y 3, the coin rows sit at 3 + 2, 3 and 3 - 2, that is 5, 3
        // and 1. These are the three lane heights when the tile is at y 0.
        GameObject coins = Go("CoinSpawner", tile.transform, 20, 3);
        CoinSpawnManager coinSpawner = Add<CoinSpawnManager>(coins);
        coinSpawner.CoinsOffset = 1.5f;
        coinSpawner.TopRowMidPoint = Go("TopRow", coins.transform, 0, 2);
        coinSpawner.MidRowMidPoint = Go("MidRow", coins.transform, 0, 0);
        coinSpawner.BottomRowMidPoint = Go("BottomRow", coins.transform, 0, -2);
        Box(coins, Spawners, 1, 10);
        // The gadget sits at x 32, y 3, in the middle lane, on the Pickups layer, which touches
        // Players.
        if (gadget != null)
            Box(gadget(Go("Gadget", tile.transform, 32, 3)).gameObject, Pickups, 1, 1);
        return tile;
    }

    static GameObject Animal<T>(string name, Transform parent, int layer, float speed, int health, GameObject rip) where T : Animal
    {
        GameObject go = Go(name, parent);
        Box(go, layer, 1, 1);
        T animal = Add<T>(go);
        animal.Speed = speed;
        animal.Maxhealth = health;
        animal.TopPadding = 1;
        animal.MaxDistanceBehindPlayer = 200;
        animal.MusicVolumeWhileCalling = 0.3f;
        animal.RIPPrefab = rip;
        animal.AnimalAudioSource = Source(go, 0.5f);
        Add<AnimalBounds>(go);
        // Only animals with more than one health point get a bar: wildebeest 3, elephant 5, lion 3
        // and coyote 2.
        if (health > 1)
        {
            AnimalHealthBar bar = Add<AnimalHealthBar>(Go("HealthBar", go.transform, 0, 0.8f));
            bar.AnimalGameObject = go;
            bar.ForegroundRenderer = Add<SpriteRenderer>(Go("Foreground", bar.transform));
            bar.ForegroundSprite = bar.ForegroundRenderer.transform;
        }
        return go;
    }

    static GameObject Weapon<T>(string name, Transform parent, float speed, float distance, float damage) where T : Weapon
    {
        T weapon = Add<T>(Go(name, parent));
        weapon.Speed = speed;
        weapon.MaxProjectileDistance = distance;
        weapon.Damage = damage;
        // Every weapon starts at a fire rate of 0.5, and callers override it afterwards, as the
        // super shotgun does. The shoot sound is the source's own silent clip.
        weapon.FireRate = 0.5f;
        weapon.WeaponAudioSource = Source(weapon.gameObject, 0.3f);
        weapon.WeaponShootSound = weapon.WeaponAudioSource.clip;
        return weapon.gameObject;
    }

    static GameObject Icon(string name, Transform parent)
    {
        GameObject icon = Go(name, parent);
        IndicationIconController controller = Add<IndicationIconController>(icon);
        controller.IndicationBar = Go("IndicationBar", icon.transform);
        // This 40 matches the radar's RayDistance.
        Add<IndicationIconBarController>(controller.IndicationBar).MaxDistance = 40;
        return icon;
    }

    static PoolManager.PoolInfo Pool(PoolManager.ePoolType type, GameObject prefab, int amount, bool grow)
    {
        return new PoolManager.PoolInfo { Type = type, PooledObject = prefab, PooledAmount = amount, WillGrow = grow };
    }

    static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to the parent. With no
        // parent they are world coordinates.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    static GameObject Menu(string name, bool active = false)
    {
        GameObject menu = Go(name);
        menu.SetActive(active);
        return menu;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(Go(name, parent.transform));
        // Labels left empty are skipped by State's text listing until something fills them.
        label.text = text;
        return label;
    }

    static GameObject Button(string name, GameObject parent, Action<GameObject> onClick)
    {
        GameObject go = Go(name, parent.transform);
        Add<Image>(go);
        // Each click passes the button's own object to onClick.
        Add<Button>(go).onClick.AddListener(() => onClick(go));
        return go;
    }

    static void Box(GameObject go, int layer, float width, float height)
    {
        go.layer = layer;
        // The layer must be set so that Register's collision matrix applies to this collider.
        Add<BoxCollider2D>(go).size = new Vector2(width, height);
    }

    /// <summary>Art is missing: a blank placeholder sprite of the given size in pixels.</summary>
    static Sprite Blank(float width = 100, float height = 100)
    {
        // The rect covers the whole texture and the pivot is its centre. At the default 100 pixels
        // per unit, the default size is 1 by 1 unit.
        return Sprite.Create(new Texture2D((int)width, (int)height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>Sound is missing: a silent clip of the given length.</summary>
    static AudioClip Silent(float seconds)
    {
        // The clip is mono at 44100 Hz and not streamed, so 0.2 seconds gives 8820 samples.
        return AudioClip.Create("silence", (int)(seconds * 44100), 1, 44100, false);
    }

    static AudioSource Source(GameObject go, float seconds)
    {
        AudioSource source = Add<AudioSource>(go);
        // The clip stays reachable through source.clip, which Weapon and the level music reuse.
        source.clip = Silent(seconds);
        return source;
    }

    /// <summary>What a player would see now.</summary>
    public static string State()
    {
        StringBuilder s = new StringBuilder();
        // FindObjectsOfType returns only active objects, so the menus line shows only open menus,
        // panels and dialogs, chosen by name suffix.
        GameObject[] active = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).ToArray();
        s.AppendLine("scene: " + SceneManager.GetActiveScene().name);
        s.AppendLine("menus: " + string.Join(", ", active.Where(g => g.name.EndsWith("Menu") || g.name.EndsWith("Panel") || g.name.EndsWith("Dialog")).Select(g => g.name)));
        // These are only the active buttons, the same ones Program's click command can find.
        s.AppendLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => b.name)));
        foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != ""))
            s.AppendLine("text " + text.name + ": " + text.text);
        s.AppendLine("floating: " + string.Join(" | ", Engine.Labels));
        Player player = Object.FindObjectOfType<Player>();
        // The player is found only when it exists in the scene and is active. The template under
        // Prefabs is never found.
        if (player)
            s.AppendLine(string.Format("player: lane {0}, x {1:F1}, speed {2}, {3}, weapon {4}", player.CurrentLane, player.transform.position.x,
                player.FixedSpeed, player.IsDead ? "dead" : "alive", player.GetEquippedWeapon()));
        // Player objects are left out of the animal list.
        s.AppendLine("animals: " + string.Join(", ", Object.FindObjectsOfType<Animal>().Where(a => !(a is Player))
            .Select(a => string.Format("{0} {1} x {2:F1}{3}", a.GetType().Name, a.CurrentLane, a.transform.position.x, a.IsDead ? " dead" : ""))));
        if (GameManager.Instance)
            s.AppendLine("points: " + GameManager.Instance.Points);
        if (InventoryManager.Instance)
        {
            InventoryManager.PlayerInventory i = InventoryManager.Instance.Inventory;
            s.AppendLine(string.Format("inventory: coins {0}, sheep of time {1}, stars {2}, magnet {3}, super weapon {4}, snail {5}",
                i.TotalCoins, i.SheepOfTimeCount, i.StarCount, i.MagnetLevel, i.SuperWeaponLevel, i.SnailLevel));
        }
        // Difficulty details are printed only in the game scene, even if a LevelManager exists
        // elsewhere.
        if (LevelManager.Instance && SceneManager.GetActiveScene().name == "game")
            s.AppendLine(string.Format("difficulty: {0}, time scale {1}, paused {2}, warning icons {3}, enemy sighted {4}", LevelManager.Instance.DifficultyLevel, Time.timeScale,
                LevelManager.Instance.GetPauseStatus(), Object.FindObjectsOfType<IndicationIconController>().Length, LevelManager.Instance.GetEnemySighted()));
        UserActionController actions = Object.FindObjectOfType<UserActionController>();
        if (actions)
            s.AppendLine(string.Format("last action: {0}, special {1}, damage by {2}", actions.UserAction, actions.SpecialAction, actions.DamageBy));
        if (ChallengeManager.Instance)
            s.AppendLine("challenge: " + ChallengeManager.Instance.ActiveChallenge.ChallengeText);
        // The Engine.Calls entries come last, one line each.
        foreach (string call in Engine.Calls)
            s.AppendLine("recorded: " + call);
        return s.ToString();
    }
}
