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
}
