/*
 * Places floating text above a fixed world point, re-projecting it through the camera each frame
 * and drifting upward until its lifetime runs out, when GetPosition returns false.
 */
using UnityEngine;

public class FromWorldPointTextPositioner : IFloatingTextPositioner
{
    private readonly Camera _camera;
    private readonly Vector3 _worldPosition;
    private float _timeToLive;
    private readonly float _speed;
    private float _yOffset;

    public FromWorldPointTextPositioner(Camera camera, Vector3 worldPosition, float timeToLive, float speed)
    {
        _camera = camera;
        _worldPosition = worldPosition;
        _timeToLive = timeToLive;
        _speed = speed;
    }

    public bool GetPosition(ref Vector2 position, GUIContent content, Vector2 size)
    {
        if ((_timeToLive -= Time.deltaTime) <= 0f)
        {
            return false;
        }

        var pos = _camera.WorldToScreenPoint(_worldPosition);

        position.x = pos.x - size.x/2f;
        // Screen points count y from the bottom while the result counts from the top, hence the
        // flip. The offset grows after use, so the first frame has none; with speed 30 the text
        // rises about 30 pixels per second.
        position.y = Screen.height - pos.y - _yOffset;

        _yOffset += Time.deltaTime*_speed;

        return true;
    }
}
