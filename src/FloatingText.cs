using UnityEngine;

/// <summary>
/// @file FloatingText.cs
/// @brief Text drawn where its positioner puts it, until the positioner lets it go.
/// </summary>
public class FloatingText : MonoBehaviour
{
  private GUIContent _content;
  private GUIStyle _style;
  private IFloatingTextPositioner _positioner;

  /// <summary>
  /// Makes a GameObject that draws the text with the named GUI style.
  /// </summary>
  public static void Show(string text, string style, IFloatingTextPositioner positioner)
  {
    FloatingText floatingText = new GameObject("FloatingText").AddComponent<FloatingText>();
    floatingText._content = new GUIContent(text);
    floatingText._style = GUI.skin.GetStyle(style);
    floatingText._positioner = positioner;
  }
  private void OnGUI()
  {
    Vector2 position = new Vector2();
    Vector2 size = _style.CalcSize(_content);
    if (!_positioner.GetPosition(ref position, _content, size))
    {
      Destroy(gameObject);
      return;
    }
    GUI.Label(new Rect(position.x, position.y, size.x, size.y), _content, _style);
  }
}
