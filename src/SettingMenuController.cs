/*
 * On Start, copies the active challenge's text from ChallengeManager into the Text component on
 * TodayChallengeValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingMenuController : MonoBehaviour
{

    public GameObject TodayChallengeValue;

    // Use this for initialization
    void Start()
    {
        TodayChallengeValue.GetComponent<Text>().text = ChallengeManager.Instance.ActiveChallenge.ChallengeText;
    }

}
