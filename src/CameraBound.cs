/// <summary>
/// Declares an empty MonoBehaviour component with no members of its own.
/// </summary>
public class CameraBound : UnityEngine.MonoBehaviour
{
}
