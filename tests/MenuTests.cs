/*
 * Drives the intro and startup menus through the Play helpers: it starts the game, clicks buttons,
 * flips toggles, presses keys and steps frames, then checks which objects are active, label texts,
 * saved PlayerPrefs and the calls listed in Engine.Calls. Restart shows what survives a new start.
 * Where a test sets PlayerPrefs or Scenes.Platform, it does so before Start so that startup reads
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the intro and the startup menus.</summary>
public class MenuTests : Play
{
    [Fact]
    public void IntroPlaysItsMovieThenOpensTheStartupMenu()
    {
        Start();
        Assert.Contains("PlayFullScreenMovie intro.mp4", Engine.Calls);
        Assert.Equal("startup", SceneManager.GetActiveScene().name);
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void SoundAndSkipIntroSettingsAreSavedAndKeptAfterARestart()
    {
        Start();
        Click("SettingsButton");
        // A frame passes after the settings open and before the toggles are flipped; the shop
        // tests wait the same way before reading prices.
        Frames(1);
        Flip("AudioToggle");
        Flip("SkipIntroToggle");
        Assert.True(GameAudioManager.Instance.StartupSceneAudioSource.mute);
        Click("SettingsCloseButton");
        string profile = ProfileManager.Instance.ProSettings.FinalNameAndKey;

        // After the restart the saved state must hold: the same profile, no intro movie because
        // skip-intro is on, the startup scene, audio still muted, and both toggles showing it.
        Restart();
        Assert.Equal(profile, ProfileManager.Instance.ProSettings.FinalNameAndKey);
        Assert.DoesNotContain("PlayFullScreenMovie intro.mp4", Engine.Calls);
        Assert.Equal("startup", SceneManager.GetActiveScene().name);
        Assert.True(GameAudioManager.Instance.StartupSceneAudioSource.mute);
        Click("SettingsButton");
        Frames(1);
        Assert.False(GameObject.Find("AudioToggle").GetComponent<Toggle>().isOn);
        Assert.True(GameObject.Find("SkipIntroToggle").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void DailyAwardShowsOnceADay()
    {
        Start();
        Assert.True(Active("AwardMenu"));
        // The saved balance starts with no coins here, so the first award of 200 to 400 is the
        // whole saved balance.
        int award = int.Parse(Text("AwardCoins"));
        Assert.InRange(award, 200, 400);
        Assert.Equal(award, PlayerPrefs.GetInt("Coins"));

        Restart();
        Assert.False(Active("AwardMenu"));

        // Moving the last login back a day makes the next start give an award again, and the coins
        // add up: an award of 250 followed by one of 300 leaves 550.
        PlayerPrefs.SetString("PreviousLoggedInTime", DateTime.Now.AddDays(-1).ToString());
        Restart();
        Assert.True(Active("AwardMenu"));
        Assert.Equal(award + int.Parse(Text("AwardCoins")), PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void ShopSellsUpgradesAndSheepOfTimeForCoins()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        Start();
        // Read after Start, not taken as 1000, because the startup award is added to the coins.
        int coins = InventoryManager.Instance.Inventory.TotalCoins;
        Click("ShopButton");
        Frames(1);
        Assert.Equal("100", Text("MagnetPrice"));
        Click("MagnetUpgradeButton");
        Assert.Equal("150", Text("MagnetPrice"));
        Click("BuySheepOfTimeButton");
        Click("ShopCloseButton");

        // The magnet costs 100, so the Sheep of Time takes the other 500 of the 600 spent.
        Assert.Equal(coins - 600, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("MagnetLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("SheepOfTimeCount"));
    }

    [Fact]
    public void RewardedVideoOpensTheRewardMenuAndAnUnlockedChallengeIsKept()
    {
        Start();
        Frames(1);
        // A video gives coins, Sheep of Time or a challenge, so the button is clicked again, with
        // 20 as the bound, until a challenge unlock comes up.
        Until(() => { Click("RewardVideoButton"); return Text("RewardText").StartsWith("Challenge Unlocked"); }, 20);
        Assert.Contains("Advertisement.Show rewardedVideo", Engine.Calls);
        string unlocked = ChallengeManager.Instance.GetActiveChallengeText();
        Click("RewardCloseButton");
        Restart();
        Assert.Equal(unlocked, ChallengeManager.Instance.GetActiveChallengeText());
    }

    [Fact]
    public void KongregateLoginSubmitsTheHighScoreToThePage()
    {
        Scenes.Platform = GameManager.ePlatform.Platform_KONGREGATE;
        PlayerPrefs.SetInt("ProfileHighestScore", 40);
        Start();
        Assert.Contains(Engine.Calls, c => c.Contains("kongregateUnitySupport.initAPI('KongAPIObject', 'OnKongregateAPILoaded')"));

        // The loaded callback gets a pipe-separated login string, after which the high score of 40
        // saved before Start must go to the page.
        GameObject.Find("KongAPIObject").SendMessage("OnKongregateAPILoaded", "12|alice|token");
        Assert.Contains("ExternalCall kongregate.stats.submit(HighScore, 40)", Engine.Calls);
    }

    [Fact]
    public void InstructionPanelMovesOnToTheNextInstruction()
    {
        Start();
        Assert.Equal("Move", Text("InstructionLabel"));
        Assert.False(Active("InstructionImage0"));
        Frames(160);
        Assert.Equal("Catch", Text("InstructionLabel"));
        Assert.Equal(InstructionManager.Instance.InstructionSentences[1], Text("InstructionSentenceLabel"));
    }

    [Fact]
    public void ThirdNShowsTheMasterResetButtonWhichClearsTheSettings()
    {
        PlayerPrefs.SetInt("StartAnimationStatus", 1);
        Start();
        // Two N presses are not enough; the third shows the button, which hides again within 100
        // frames, and three more presses bring it back for the click.
        Key(KeyCode.N);
        Key(KeyCode.N);
        Assert.False(Active("MasterResetButton"));
        Key(KeyCode.N);
        Assert.True(Active("MasterResetButton"));
        Frames(100);
        Assert.False(Active("MasterResetButton"));
        Key(KeyCode.N);
        Key(KeyCode.N);
        Key(KeyCode.N);
        Click("MasterResetButton");
        Assert.Equal(0, PlayerPrefs.GetInt("StartAnimationStatus"));
        Assert.Equal(0, SettingsManager.Instance.Settings.SkipStartAnimation);
    }

    [Fact]
    public void MenuButtonsShowTheirHoverSpriteOpenMenusAndLoadAScene()
    {
        Start();
        GameObject settings = GameObject.Find("SettingsButton");
        MenuButtonController button = settings.GetComponent<MenuButtonController>();
        button.OnPointerEnter(new PointerEventData(null));
        Assert.Same(button.PressedSprite, settings.GetComponent<Image>().sprite);
        button.OnPointerExit(new PointerEventData(null));
        Assert.Same(button.NormalSprite, settings.GetComponent<Image>().sprite);
        Click("SettingsButton");
        Assert.True(Active("SettingsMenu"));

        // Setting scene 3 on the button loads nothing by itself. The scene changes only on a
        // click, and Frames(1) follows because a stub load takes effect at the end of the frame.
        GameObject.Find("PlayButton").GetComponent<LoadTargetSceneButton>().LoadSceneNum(3);
        Frames(1);
        Assert.Equal("startup", SceneManager.GetActiveScene().name);
        Click("PlayButton");
        Frames(1);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
    }
}
