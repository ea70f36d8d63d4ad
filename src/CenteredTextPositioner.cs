using UnityEngine;

public class CenteredTextPositioner : IFloatingTextPositioner
{
    private readonly float _speed;
    private float _textPosition;

    /// <summary>
    /// Speed is fixed at construction; _textPosition starts at 0.
    /// </summary>
    public CenteredTextPositioner(float speed)
    {
        _speed = speed;
    }

    /// <summary>
    /// Centres the text and raises it from the middle of the screen to the top, then returns false.
    /// </summary>
    public bool GetPosition(ref Vector2 position, GUIContent content, Vector2 size)
    {
        _textPosition += Time.deltaTime * _speed;
        if (_textPosition > 1f)
        {
            return false;
        }

        position = new Vector2(Screen.width / 2f - size.x / 2f, Mathf.Lerp(Screen.height / 2f, 0f, _textPosition));

        return true;
    }
}
