/*
 * Plays runs end to end through the Play helpers: key presses, button clicks, spawned animals,
 * coins and pickups, frame steps, and Until loops bounded by a count. It checks lanes and
 * positions, weapon hits, power-up timers, score and high score, the game over choices, pause, ads
 * by platform, the music playlist, and predator warnings. Action reads the controller's last user
 * action, so a test can see which action a catch, kill or pickup reported.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Lane = LevelManager.eThreeLane;

/// <summary>The jobs of a run, played from the keys, the buttons and the spawns.</summary>
public class RunTests : Play
{
    static UserActionController.eUserActions Action
    {
        get { return UserActionController.Instance.UserAction; }
    }

    [Fact]
    public void ARunSpawnsAnimalsAndTilesChangesLanesAndGetsHarder()
    {
        StartRun();
        Key(KeyCode.UpArrow);
        Frames(1);
        Assert.Equal(Lane.TopLane, Player.CurrentLane);
        Assert.Equal(5f, Player.transform.position.y);

        // After 500 frames the run has reached difficulty 2 at speed 9, sheep, coins and tiles
        // beyond x 40 have appeared, and the camera leads the player by 4.5 on x.
        Frames(500);
        Assert.NotNull(Object.FindObjectOfType<Sheep>());
        Assert.Equal("2", Text("Difficulty"));
        Assert.Equal(9f, Player.FixedSpeed);
        Assert.Equal(Player.transform.position.x + 4.5f, Camera.main.transform.position.x, 2);
        Assert.Contains(Object.FindObjectsOfType<TileSpawner>(), t => t.transform.position.x > 40);
        Assert.NotEmpty(Object.FindObjectsOfType<Coin>());
    }

    [Fact]
    public void RopeCatchesASheepAndTheShotgunKillsSheepAndWoundsPredatorsToDeath()
    {
        StartRun();
        Sheep sheep = Spawn<Sheep>(Animal.eAnimalName.Sheep, 6, Lane.MiddleLane);
        Key(KeyCode.Space);
        Until(() => !sheep.gameObject.activeSelf, 100);
        Assert.Equal(UserActionController.eUserActions.CATCH_SHEEP, Action);
        // A second throw must show a rope at once, which needs the first rope to be gone.
        Until(() => !Object.FindObjectOfType<RopeProjectile>(), 200);
        Key(KeyCode.Space);
        Assert.NotNull(Object.FindObjectOfType<RopeProjectile>());
        Until(() => !Object.FindObjectOfType<RopeProjectile>(), 200);
        // With every basic rope trail unit already active, a throw must still end within 200
        // frames.
        Pool(PoolManager.ePoolType.ROPE_TRAIL_BASIC).ForEach(unit => unit.SetActive(true));
        Key(KeyCode.Space);
        Until(() => !Object.FindObjectOfType<RopeProjectile>(), 200);

        // Alpha2 selects the shotgun, as the weapon test shows, so the next sheep is killed rather
        // than caught.
        Key(KeyCode.Alpha2);
        Frames(1);
        sheep = Spawn<Sheep>(Animal.eAnimalName.Sheep, 6, Lane.MiddleLane);
        Key(KeyCode.Space);
        Until(() => sheep.IsDead, 30);
        Assert.Equal(UserActionController.eUserActions.KILL_SHEEP, Action);

        Coyote coyote = Spawn<Coyote>(Animal.eAnimalName.Coyote, 15, Lane.MiddleLane);
        // One shot at a time until Health reaches 1. At that point the health bar's foreground
        // must be scaled to half width, 0.5.
        Until(() => { Key(KeyCode.Space); return coyote.Health == 1; }, 40);
        Frames(1);
        Assert.Equal(0.5f, coyote.GetComponentsInChildren<AnimalHealthBar>()[0].ForegroundSprite.localScale.x);
        Until(() => { Key(KeyCode.Space); return coyote.IsDead; }, 40);
        Assert.Equal(UserActionController.eUserActions.KILL_COYOTEE, Action);
        Assert.False(Player.IsDead);
    }

    [Fact]
    public void ElephantsOvertakeThePlayerFromTheirFirstLevelAndTheShotgunKillsThem()
    {
        StartRun();
        // Difficulty 19 and speed 17.5 are set before IncreaseDifficultyAndReadjustStuff, so the
        // run is readjusted from that point. The elephant, spawned 30 behind, must then pass the
        // player by 1.2 within 300 frames.
        LevelManager.Instance.DifficultyLevel = 19;
        Player.FixedSpeed = 17.5f;
        AIManager.Instance.IncreaseDifficultyAndReadjustStuff();
        Key(KeyCode.Alpha2);
        Elephant elephant = Spawn<Elephant>(Animal.eAnimalName.Elephant, -30, Lane.TopLane);
        Until(() => elephant.transform.position.x > Player.transform.position.x + 1.2f, 300);
        Key(KeyCode.UpArrow);
        // The player moves up into the elephant's lane, then fires a shot and waits a frame per
        // step until it dies.
        Until(() => { Key(KeyCode.Space); Frames(1); return elephant.IsDead; }, 100);
        Assert.Equal(UserActionController.eUserActions.KILL_ELEPHANT, Action);
    }

    [Fact]
    public void WeaponKeysSwitchWeaponsAndTheSuperWeaponLastsItsTime()
    {
        StartRun();
        Key(KeyCode.UpArrow);
        Key(KeyCode.Alpha2);
        Assert.Equal(Player.eEqippedWeapon.Shotgun, Player.GetEquippedWeapon());
        Assert.True(WeaponManager.WeaponShotgunPrefab.activeSelf);
        Key(KeyCode.Alpha3);
        Assert.Equal(Player.eEqippedWeapon.Rifle, Player.GetEquippedWeapon());
        // Alpha1 returns to the rope, whose prefab is checked again once the super weapon ends.
        Key(KeyCode.Alpha1);

        Pickup<SuperWeaponGadget>();
        Assert.True(WeaponManager.SuperWeaponRopePrefab.activeSelf);
        Assert.False(WeaponManager.WeaponRopePrefab.activeSelf);
        Assert.True(Player.SuperEffect.activeSelf);
        Assert.Equal("8", Text("SuperWeaponTimer"));
        // The super weapon lasts more than 390 frames and ends by frame 401, with its label
        // starting at 8.
        Frames(390);
        Assert.True(LevelManager.Instance.GetSuperMode());
        Frames(11);
        Assert.False(LevelManager.Instance.GetSuperMode());
        Assert.True(WeaponManager.WeaponRopePrefab.activeSelf);
    }

    [Fact]
    public void MagnetPullsCoinsSnailSlowsTimeAndSheepOfTimeIsKept()
    {
        // The saved snail level is set before the run so the snail button has a level to use.
        PlayerPrefs.SetInt("SnailLevel", 1);
        StartRun();
        Pickup<MagnetGadget>();
        Assert.True(Player.PlayerMagnet.gameObject.activeSelf);
        Assert.Equal(UserActionController.eUserActions.PICK_MAGNET, Action);
        // The coin at 5, 2 is off the player's path, so it can only vanish by the magnet's pull,
        // and it gives one point.
        GameObject coin = Coin(5, 2);
        Until(() => !coin.activeSelf, 100);
        Assert.Equal(1, GameManager.Instance.Points);

        Click("SnailButton");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("7", Text("SnailTimer"));
        // Slow motion lasts up to 351 frames. After that, a second click leaves the scale at 1.
        Frames(351);
        Assert.Equal(1f, Time.timeScale);
        Click("SnailButton");
        Assert.Equal(1f, Time.timeScale);

        Pickup<SheepOfTimeGadget>();
        Assert.Equal(1, PlayerPrefs.GetInt("SheepOfTimeCount"));
    }

    [Fact]
    public void CoinsGivePointsAndANewHighScoreShowsOnce()
    {
        StartRun();
        GameObject coin = Coin(2, 0);
        Until(() => !coin.activeSelf, 30);
        // The collected coin is handed out again for the next placement, which shows pool reuse.
        Assert.Same(coin, Coin(0, 0));
        Until(() => !coin.activeSelf, 30);
        Frames(1);
        Assert.Equal("2", Text("Score"));
        Assert.Equal("2", Text("HighestScore"));
        // The high score label is drawn through GUI.Label, so it appears in Engine.Labels.
        Assert.Contains(" New HighScore ", Engine.Labels);
    }

    [Fact]
    public void ChallengesCompleteInOrderWithAStarAndItsCoins()
    {
        StartRun();
        foreach (KeyCode key in new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.UpArrow, KeyCode.DownArrow })
            Key(key);
        Frames(1);
        Assert.Equal(1, InventoryManager.Instance.Inventory.StarCount);
        Assert.Equal("Move Left Right Left Right", Text("ChallengeText"));
        // The Left and Right moves are made only after points reach 20.
        Until(() => GameManager.Instance.Points >= 20, 300);

        foreach (KeyCode key in new[] { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.RightArrow })
            Key(key);
        Frames(1);
        Assert.Equal("Catch a Sheep", Text("ChallengeText"));

        Until(() => !Object.FindObjectOfType<Star>(), 300);
        // With every challenge-complete coin already active and moved far away, a second ShowStar
        // must still end with the star gone.
        Pool(PoolManager.ePoolType.CHALLENGE_COMPLETE_COINS).ForEach(coin => { coin.transform.position = new Vector3(-100, 0); coin.SetActive(true); });
        LevelManager.Instance.ShowStar();
        Until(() => !Object.FindObjectOfType<Star>(), 300);
    }

    [Fact]
    public void DeathShowsGameOverThenPlayAgainSheepOfTimeOrMainMenu()
    {
        StartRun();
        GameObject coin = Coin(2, 0);
        Until(() => !coin.activeSelf, 30);
        Die();
        Assert.True(Player.IsDead);
        // Die is expected to report a wildebeest as the cause, and the high score of 1 from the
        // coin is saved at death.
        Assert.Equal(UserActionController.eDamageBy.WILDEBEEST, UserActionController.Instance.DamageBy);
        Assert.Equal(1, PlayerPrefs.GetInt("ProfileHighestScore"));
        int coins = InventoryManager.Instance.Inventory.TotalCoins;
        Click("PlayAgainButton");
        Frames(2);
        // Play again banks the collected coin, so the saved total rises by one, and the new run
        // starts alive with 0 points.
        Assert.Equal(coins + 1, PlayerPrefs.GetInt("Coins"));
        Assert.False(Player.IsDead);
        Assert.Equal(0, GameManager.Instance.Points);

        InventoryManager.Instance.Inventory.SheepOfTimeCount = 1;
        Frames(500);
        int difficulty = LevelManager.Instance.DifficultyLevel;
        Die();
        // Sheep of Time revives the player at the same difficulty, spends the saved one, and
        // raises the number needed next time to 2.
        Click("SheepOfTimeButton");
        Frames(2);
        Assert.False(Player.IsDead);
        Assert.Equal(difficulty, LevelManager.Instance.DifficultyLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("SheepOfTimeCount"));
        Assert.Equal(2, GameManager.Instance.RequiredSheepOfTime);

        coin = Coin(2, 0);
        Until(() => !coin.activeSelf, 30);
        Die();
        Click("MainMenuButton");
        Frames(2);
        Assert.Equal("startup", SceneManager.GetActiveScene().name);
        Assert.Equal(0, GameManager.Instance.Points);
    }

    [Fact]
    public void PauseKeyStopsAndResumesTheRun()
    {
        StartRun();
        Key(KeyCode.P);
        Assert.True(Active("PauseMenu"));
        float x = Player.transform.position.x;
        Frames(50);
        // While paused, 50 frames leave the player's x unchanged. After the resume, one frame
        // moves it forward.
        Assert.Equal(x, Player.transform.position.x);
        Key(KeyCode.P);
        Assert.False(Active("PauseMenu"));
        Frames(1);
        Assert.True(Player.transform.position.x > x);
    }

    [Fact]
    public void InterstitialShowsAtGameOverOnAndroidOnly()
    {
        Scenes.Platform = GameManager.ePlatform.Platform_UNITY_ANDROID;
        StartRun();
        Die();
        Assert.Contains(Engine.Calls, c => c.StartsWith("InterstitialAd.Show"));

        Scenes.Platform = GameManager.ePlatform.Platform_UNITY_STANDALONE_WIN;
        // The check below relies on Restart clearing the Android call from Engine.Calls, since
        // that call was recorded before it.
        Restart();
        StartRun();
        Die();
        Assert.DoesNotContain(Engine.Calls, c => c.StartsWith("InterstitialAd.Show"));
    }

    [Fact]
    public void MusicPlaysItsPlaylistAndDucksUnderAnAnimalCall()
    {
        StartRun();
        AudioManager music = LevelManager.Instance.LevelAudioManager;
        Assert.Same(music.MainTrackStart, music.LevelAudioSource.clip);
        Spawn<Sheep>(Animal.eAnimalName.Sheep, 30, Lane.TopLane);
        // A spawned sheep ducks the music to 0.3, and 30 frames later the volume is back to 1.
        Assert.Equal(0.3f, music.LevelAudioSource.volume);
        Frames(30);
        Assert.Equal(1f, music.LevelAudioSource.volume);
        Frames(130);
        // 130 frames later the playlist has moved on to the first secondary track, which must be
        // playing.
        Assert.Same(music.MainTrackSecondary[0], music.LevelAudioSource.clip);
        Assert.True(music.LevelAudioSource.isPlaying);
    }

    [Fact]
    public void PredatorAheadGetsAWarningIconUntilItIsOnScreen()
    {
        StartRun();
        Lion lion = Spawn<Lion>(Animal.eAnimalName.Lion, 33, Lane.TopLane);
        Frames(2);
        IndicationIconController icon = Object.FindObjectOfType<IndicationIconController>();
        Assert.NotNull(icon);
        Spawn<Coyote>(Animal.eAnimalName.Coyote, 45, Lane.BottomLane);
        Frames(30);
        // The indication bar is partly filled at this point, not at either end.
        Assert.InRange(icon.IndicationBar.transform.localScale.x, 0.01f, 0.99f);
        Until(() => !icon, 200);
        // With the stub camera's default orthographicSize of 5 at 1920 × 1080, the half-width is 5
        // × 1920 / 1080 ≈ 8.89, so x + 8.9 is the right edge of the screen. The lion's icon is
        // gone once the lion is on screen.
        Assert.True(lion.transform.position.x < Camera.main.transform.position.x + 8.9f);
        // The coyote's icon is still shown and enemy-sighted is still on. Both clear once no icon
        // is left.
        Assert.NotNull(Object.FindObjectOfType<IndicationIconController>());
        Assert.True(LevelManager.Instance.GetEnemySighted());
        Until(() => !Object.FindObjectOfType<IndicationIconController>(), 200);
        Assert.False(LevelManager.Instance.GetEnemySighted());
    }

    [Fact]
    public void HudFlashesWhileAPredatorIsSighted()
    {
        StartRun();
        Image frame = GameObject.Find("HudFrame").GetComponent<Image>();
        Color normal = frame.color;
        Frames(30);
        Assert.Equal(normal, frame.color);
        Spawn<Lion>(Animal.eAnimalName.Lion, 33, Lane.TopLane);
        // Without a predator the frame keeps its color for 30 frames. With a lion spawned, it must
        // turn pure red within 30 frames.
        Until(() => !frame.color.Equals(normal), 30);
        Assert.Equal(new Color(1, 0, 0), frame.color);
    }
}
