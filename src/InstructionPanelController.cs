/*
 * Shows rotating gameplay instructions taken from InstructionManager, indexed by its current
 * sequence value and re-read every TimeOut seconds. Android and iOS get one image per step and no
 * sentence label. Web, desktop, Facebook and the default Unity platform get a sentence and no
 * images. A platform in neither list is left as set in the scene by Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class InstructionPanelController : MonoBehaviour
{
    public Text InstructionLabel;
    public Text InstructionSentenceLabel;
    public GameObject[] InstructionImageGOArray;
    public float TimeOut;

    private float _timeOut;
    private GameManager.ePlatform _platform;
    
    private void Start()
    {
        _platform = GameManager.Instance.GetPlatform();
        
        _timeOut = TimeOut;

        if (_platform == GameManager.ePlatform.Platform_UNITY_ANDROID || _platform == GameManager.ePlatform.Platform_UNITY_IOS)
        {
            InstructionSentenceLabel.enabled = false;
        }
        else if (_platform == GameManager.ePlatform.Platform_UNITY_WEBGL ||
            _platform == GameManager.ePlatform.Platform_KONGREGATE ||
            _platform == GameManager.ePlatform.Platform_NEWGROUNDS ||
            _platform == GameManager.ePlatform.Platform_UNITY || // default unity 
            _platform == GameManager.ePlatform.Platform_UNITY_STANDALONE_WIN ||
            _platform == GameManager.ePlatform.Platform_FACEBOOK)
        {
            for (int i=0; i < InstructionImageGOArray.Length; i++)
            {
                InstructionImageGOArray[i].SetActive(false);
            }
        }
        
        // Only the main label is filled here; the sentence label is first set at the first
        // timeout, so it keeps its scene text for the first TimeOut seconds.
        InstructionLabel.text = InstructionManager.Instance.InstructionTextArray[(int)InstructionManager.Instance.GetInstructionSeq()];
        
    }
    
    void Update ()
    {
        // The frame time is subtracted inside the test, so with TimeOut 3 the panel refreshes
        // roughly every 3 seconds. The countdown restarts from the full value rather than carrying
        // the overshoot.
        if ((_timeOut -= Time.deltaTime) <= 0)
        {
            InstructionLabel.text = InstructionManager.Instance.InstructionTextArray[(int)InstructionManager.Instance.GetInstructionSeq()];
            _timeOut = TimeOut;
            
            if (_platform == GameManager.ePlatform.Platform_UNITY_WEBGL ||
                _platform == GameManager.ePlatform.Platform_KONGREGATE ||
                _platform == GameManager.ePlatform.Platform_NEWGROUNDS ||
                _platform == GameManager.ePlatform.Platform_UNITY || // default unity 
                _platform == GameManager.ePlatform.Platform_UNITY_STANDALONE_WIN ||
                _platform == GameManager.ePlatform.Platform_FACEBOOK)
            {
                InstructionSentenceLabel.text = InstructionManager.Instance.InstructionSentences[(int)InstructionManager.Instance.GetInstructionSeq()];
            }
            if (_platform == GameManager.ePlatform.Platform_UNITY_ANDROID || _platform == GameManager.ePlatform.Platform_UNITY_IOS)
            {
                for (int i = 0; i < InstructionImageGOArray.Length; i++)
                {
                    InstructionImageGOArray[i].SetActive(false);
                }

                // Every image is hidden, then only the one at the sequence index is shown. The
                // array must therefore be ordered by sequence and hold an entry for each value.
                InstructionImageGOArray[(int)InstructionManager.Instance.GetInstructionSeq()].SetActive(true);
            }
        }
    }
}
