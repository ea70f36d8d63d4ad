using System;
using UnityEngine;

/// <summary>
/// @file InstructionManager.cs
/// @brief Holds the instruction texts and moves on to the next step every TimeOut seconds.
/// </summary>
public class InstructionManager : MonoBehaviour
{
  /// <summary>
  /// Instance of InstructionManager.
  /// </summary>
  public static InstructionManager Instance
  {
    get;
    private set;
  }
  /// <summary>
  /// Steps of the instructions; the text arrays hold one entry per step.
  /// </summary>
  public enum eInstructionSeq
  {
    Move,
    Catch,
    Shoot,
    SwitchWeapon,
    Pause
  }
  public string[] InstructionTextArray;
  public string[] InstructionSentences;
  public float TimeOut;
  private eInstructionSeq _instructionSeq;
  private float _timeOut;

  private void Awake()
  {
    Instance = this;
    _timeOut = TimeOut;
  }
  /// <summary>
  /// Moves to the next step on its own timer, wrapping after the last.
  /// </summary>
  private void Update()
  {
    if ((_timeOut -= Time.deltaTime) <= 0.0f)
    {
      _instructionSeq = (eInstructionSeq)(((int)_instructionSeq + 1) % Enum.GetValues(typeof(eInstructionSeq)).Length);
      _timeOut = TimeOut;
    }
  }
  public eInstructionSeq GetInstructionSeq()
  {
    return _instructionSeq;
  }
}
