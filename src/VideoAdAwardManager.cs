/// <summary>
/// Rolls a random video-ad reward on construction: one of three types is picked, then only the
/// matching field is filled, leaving the others at zero or false.
/// </summary>
public class VideoAdAwardManager
{
    public int RewardedCoins;
    public int RewardedSheep;
    public bool ChallengeUnlocked;
    public eRewardType RewardType;

    public VideoAdAwardManager()
    {
        RewardedCoins = 0;
        RewardedSheep = 0;
        ChallengeUnlocked = false;
        SetRewardType();
        SetReward();
    }

    public enum eRewardType
    {
        COINS,
        SHEEP_OF_TIME,
        CHALLENGE_UNLOCK
    }

    public void SetRewardType()
    {
        // Integer Random.Range excludes the upper bound, so this gives 0, 1 or 2 with equal odds.
        int random = UnityEngine.Random.Range(0, 3); // between coins, sheep and challenge
        if (random == 0)
        {
            RewardType = eRewardType.COINS;
        }
        else if (random == 1)
        {
            RewardType = eRewardType.SHEEP_OF_TIME;
        }
        else if (random == 2)
        {
            RewardType = eRewardType.CHALLENGE_UNLOCK;
        }
    }

    public void SetReward()
    {
        if (RewardType == eRewardType.COINS)
        {
            // The +1 makes the upper bound inclusive, giving 10000 to 50000 coins here and 1 to 10
            // sheep below.
            RewardedCoins = UnityEngine.Random.Range(10000, 50000 + 1);
        }
        else if (RewardType == eRewardType.SHEEP_OF_TIME)
        {
            RewardedSheep = UnityEngine.Random.Range(1, 10 + 1);
        }
        else if (RewardType == eRewardType.CHALLENGE_UNLOCK)
        {
            ChallengeUnlocked = true;
        }
    }
}
