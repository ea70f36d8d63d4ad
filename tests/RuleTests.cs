/*
 * Checks the game's rules by calling manager methods directly and also through input. It covers
 * challenge matching, the challenge draw after the in-order list, spawn frequency by difficulty,
 * compounding shop prices, the daily award date check, pool reuse and growth, lane heights, pause
 * against slow motion, and the three outcomes of a rewarded video. Its helpers read the star
 * count, force a challenge, and fire one action followed by a frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Lane = LevelManager.eThreeLane;
using Actions = UserActionController.eUserActions;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests : Play
{
    static int Stars
    {
        get { return InventoryManager.Instance.Inventory.StarCount; }
    }

    /// <summary>
    /// Forcing a challenge takes two calls: the manager selects it by the enum value cast to int,
    /// then UpdateActiveChallengeActionPair is called so the action controller takes up the new
    /// challenge.
    /// </summary>
    static void Challenge(ChallengeManager.eChallengeValue value)
    {
        ChallengeManager.Instance.SetNextChallengeSequentially((int)value);
        UserActionController.Instance.UpdateActiveChallengeActionPair();
    }

    static void Act(Actions action)
    {
        UserActionController.Instance.SetUserAction(action);
        Frames(1);
    }

    [Fact]
    public void ChallengeStepsCountOnlyInOrderInTheirLaneAndFromTheirAttacker()
    {
        StartRun();
        // The star comes only once the last four moves read Up, Down, Up, Down. The leading Down
        // and the sequence Up, Up, Down, Up earn nothing until the final Down completes those
        // four.
        Key(KeyCode.DownArrow);
        foreach (KeyCode key in new[] { KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.UpArrow })
            Key(key);
        Assert.Equal(0, Stars);
        Key(KeyCode.DownArrow);
        Frames(1);
        Assert.Equal(1, Stars);

        // The kill made before the two Up presses does not count. Only top-lane kills count, so
        // the star comes on the third of them, not the second.
        Challenge(ChallengeManager.eChallengeValue.KILL_THREE_SHEEPS_IN_TOP_LANE);
        Act(Actions.KILL_SHEEP);
        Key(KeyCode.UpArrow);
        Key(KeyCode.UpArrow);
        Act(Actions.KILL_SHEEP);
        Frames(3);
        Act(Actions.KILL_SHEEP);
        Assert.Equal(1, Stars);
        Act(Actions.KILL_SHEEP);
        Assert.Equal(2, Stars);

        // Death by coyote earns nothing. The star comes one frame after the damage source becomes
        // LION, with no new action set, so the check uses the damage source as it stands on that
        // frame.
        Challenge(ChallengeManager.eChallengeValue.GET_KILLED_BY_LION);
        UserActionController.Instance.SetDamageBy(UserActionController.eDamageBy.COYOTEE);
        Act(Actions.GET_KILLED);
        Assert.Equal(2, Stars);
        UserActionController.Instance.SetDamageBy(UserActionController.eDamageBy.LION);
        Frames(1);
        Assert.Equal(3, Stars);

        // The order matters: a death followed by a kill earns nothing, and the star comes on the
        // next death, which follows that kill.
        Challenge(ChallengeManager.eChallengeValue.GET_KILLED_BY_KILLING_SHEEP);
        Act(Actions.GET_KILLED);
        Act(Actions.KILL_SHEEP);
        Assert.Equal(3, Stars);
        Act(Actions.GET_KILLED);
        Assert.Equal(4, Stars);

        Die();
        Click("PlayAgainButton");
        Frames(2);
        // After a play-again, B is held through a frame before the kill so that it counts as a
        // kill while bending.
        Challenge(ChallengeManager.eChallengeValue.KILL_SHEEP_WHILE_BENDING);
        Engine.Hold(KeyCode.B);
        Frames(1);
        Act(Actions.KILL_SHEEP);
        Assert.Equal(5, Stars);
    }

    [Fact]
    public void AfterTheLastInOrderChallengesAreDrawnFromTheWholeListNeverTwiceInARow()
    {
        Start();
        ChallengeManager challenges = ChallengeManager.Instance;
        // With a list of n challenges, setting the completed count to n − 2 and rewarding once
        // makes the last in-order challenge active. Rewarding that one marks the whole list as
        // done.
        SettingsManager.Instance.Settings.ChallengesCompletedCount = challenges.ChallengeList.Length - 2;
        challenges.RewardActiveChallenge();
        Assert.Equal("die from elephant", challenges.GetActiveChallengeText());
        challenges.RewardActiveChallenge();
        Assert.Equal(1, SettingsManager.Instance.Settings.AllChallengesCompleted);
        System.Collections.Generic.HashSet<string> drawn = new System.Collections.Generic.HashSet<string>();
        // Over 300 random draws the active challenge must change each time, and every challenge in
        // the list must turn up at least once.
        for (int i = 0; i < 300; i++)
        {
            string previous = challenges.GetActiveChallengeText();
            challenges.SetChallenge();
            Assert.NotEqual(previous, challenges.GetActiveChallengeText());
            drawn.Add(challenges.GetActiveChallengeText());
        }
        Assert.Equal(challenges.ChallengeList.Length, drawn.Count);
    }

    [Fact]
    public void SpawnFrequenciesAndCriteriaFollowTheDifficulty()
    {
        StartRun();
        AIManager ai = AIManager.Instance;
        // Pairs of difficulty and expected multiplier in percent, checked to 3 decimals. The last
        // pair expects difficulty 5 to give 0.30, the value left by difficulty 80, not the 0.90
        // that difficulty 10 gave.
        foreach (int[] step in new[] { new[] { 10, 90 }, new[] { 20, 70 }, new[] { 40, 60 }, new[] { 60, 50 }, new[] { 80, 30 }, new[] { 5, 30 } })
        {
            LevelManager.Instance.DifficultyLevel = step[0];
            ai.AdjustAnimalSpawnFrequencies();
            Assert.Equal(step[1] / 100f, ai.AnimalFrequencyMultiplier, 3);
        }

        // At difficulty 20 the criteria allow one lion, so the second SpawnLion adds nothing and
        // no coyote appears. At 50 a second lion and a coyote are allowed.
        LevelManager.Instance.DifficultyLevel = 20;
        ai.SetAnimalSpawnCriteria();
        ai.SpawnLion();
        ai.SpawnLion();
        ai.SpawnCoyote();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Lion>());
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Coyote>());
        LevelManager.Instance.DifficultyLevel = 50;
        ai.SetAnimalSpawnCriteria();
        ai.SpawnLion();
        ai.SpawnCoyote();
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Lion>().Length);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Coyote>());
    }

    [Fact]
    public void ShopPricesCompoundPerLevelUpToTheCap()
    {
        PlayerPrefs.SetInt("Coins", 10000);
        Start();
        Click("ShopButton");
        Frames(1);
        // Each level costs 1.5 times the last price, cut to a whole number: 225 × 1.5 = 337.5
        // gives 337, and 337 × 1.5 = 505.5 gives 505, so compounding works from the cut price.
        // After five levels the price reads MAX and a further click charges nothing.
        foreach (string price in new[] { "100", "150", "225", "337", "505" })
        {
            Assert.Equal(price, Text("MagnetPrice"));
            Click("MagnetUpgradeButton");
        }
        Assert.Equal("MAX", Text("MagnetPrice"));
        int coins = InventoryManager.Instance.Inventory.TotalCoins;
        Click("MagnetUpgradeButton");
        Assert.Equal(coins, InventoryManager.Instance.Inventory.TotalCoins);
        Assert.Equal(5, InventoryManager.Instance.Inventory.MagnetLevel);

        // 149 coins are too few for the first snail level, which stays at 0.
        InventoryManager.Instance.Inventory.TotalCoins = 149;
        Click("SnailUpgradeButton");
        Assert.Equal(0, InventoryManager.Instance.Inventory.SnailLevel);
    }

    [Fact]
    public void DailyAwardComesOnALaterDayMonthOrYearOnly()
    {
        Start();
        // A saved login of today or one day ahead gives no award. One month or one year back gives
        // one.
        foreach (Tuple<DateTime, bool> login in new[]
                 {
                     Tuple.Create(DateTime.Today, false), Tuple.Create(DateTime.Now.AddDays(1), false),
                     Tuple.Create(DateTime.Now.AddMonths(-1), true), Tuple.Create(DateTime.Now.AddYears(-1), true)
                 })
        {
            PlayerPrefs.SetString("PreviousLoggedInTime", login.Item1.ToString());
            Assert.Equal(login.Item2, AwardManager.Instance.ValidateReward());
        }
    }

    [Fact]
    public void PoolsReuseFreeObjectsAndGrowOnlyWhenAllowed()
    {
        StartRun();
        PoolManager pools = PoolManager.Instance;
        // Requests that leave the object inactive get the same free sheep back every time. Once
        // all sheep are active, the next request gives null rather than a new sheep.
        GameObject[] sheep = Enumerable.Range(0, 5).Select(i => pools.GetPooledObject(PoolManager.ePoolType.ANIMAL_SHEEP)).ToArray();
        Assert.All(sheep, s => Assert.Same(sheep[0], s));
        foreach (GameObject s in sheep)
            pools.GetPooledObject(PoolManager.ePoolType.ANIMAL_SHEEP).SetActive(true);
        Assert.Null(pools.GetPooledObject(PoolManager.ePoolType.ANIMAL_SHEEP));
        // A killed and deactivated sheep is free again, and activating it must clear IsDead.
        sheep[0].GetComponent<Sheep>().KillAnimal(null);
        sheep[0].SetActive(false);
        Assert.Same(sheep[0], pools.GetPooledObject(PoolManager.ePoolType.ANIMAL_SHEEP));
        sheep[0].SetActive(true);
        Assert.False(sheep[0].GetComponent<Sheep>().IsDead);

        // Unlike sheep, coins grow: after PooledAmount coins are active, another request still
        // succeeds and PooledAmount rises by one, for example from 30 to 31.
        int coins = pools.PoolInfoArray[pools.GetIndexOfPool(PoolManager.ePoolType.LEVEL_COINS)].PooledAmount;
        for (int i = 0; i < coins; i++)
            pools.GetPooledObject(PoolManager.ePoolType.LEVEL_COINS).SetActive(true);
        Assert.NotNull(pools.GetPooledObject(PoolManager.ePoolType.LEVEL_COINS));
        Assert.Equal(coins + 1, pools.PoolInfoArray[pools.GetIndexOfPool(PoolManager.ePoolType.LEVEL_COINS)].PooledAmount);
    }

    [Fact]
    public void PlayerAndAnimalsArePinnedToTheirLanes()
    {
        StartRun();
        // Two Down presses pin the player to the bottom lane at y 1. A sheep spawned in the top
        // lane sits at y 5 after a frame.
        Key(KeyCode.DownArrow);
        Key(KeyCode.DownArrow);
        Frames(1);
        Assert.Equal(Lane.BottomLane, Player.CurrentLane);
        Assert.Equal(1f, Player.transform.position.y);
        Sheep sheep = Spawn<Sheep>(Animal.eAnimalName.Sheep, 20, Lane.TopLane);
        Frames(1);
        Assert.Equal(5f, sheep.transform.position.y);
    }

    [Fact]
    public void PauseKeepsTheSlowMotionScaleForTheResume()
    {
        StartRun();
        // Pause sets the scale to 0 while the snail's 0.5 is kept. A SetSlowMotion(false) made
        // while paused leaves slow motion on, so the resume restores 0.5.
        Click("SnailButton");
        Key(KeyCode.P);
        Assert.Equal(0f, Time.timeScale);
        LevelManager.Instance.SetSlowMotion(false);
        Assert.True(LevelManager.Instance.GetSlowMotionStatus());
        Key(KeyCode.P);
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void EachRewardedVideoGivesCoinsSheepOfTimeOrTheNextChallenge()
    {
        Start();
        Frames(1);
        System.Collections.Generic.HashSet<string> kinds = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 12; i++)
        {
            InventoryManager.PlayerInventory before = InventoryManager.Instance.Inventory;
            string challenge = ChallengeManager.Instance.GetActiveChallengeText();
            Click("RewardVideoButton");
            InventoryManager.PlayerInventory after = InventoryManager.Instance.Inventory;
            string text = Text("RewardText");
            // The second word marks the kind of reward: "Coins" from "25000 Coins Awarded!",
            // "Sheep" from "2 Sheep of Time Awarded!", "Unlocked:" from a challenge unlock. All
            // three must appear within 12 videos, and only an unlock adds a star.
            kinds.Add(text.Split(' ')[1]);
            if (text.EndsWith("Coins Awarded!"))
                Assert.InRange(after.TotalCoins - before.TotalCoins, 10000, 50000);
            else if (text.EndsWith("Sheep of Time Awarded!"))
                Assert.Equal(text, string.Format("{0} Sheep of Time Awarded!", after.SheepOfTimeCount - before.SheepOfTimeCount));
            else
                Assert.Equal(string.Format("Challenge Unlocked: {0} ", challenge), text);
            Assert.Equal(text.StartsWith("Challenge") ? before.StarCount + 1 : before.StarCount, after.StarCount);
        }
        Assert.Equal(3, kinds.Count);
    }
}
