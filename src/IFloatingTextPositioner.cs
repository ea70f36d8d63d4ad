/*
 * Positions floating GUI text of a given size by writing to the position passed by ref, and
 * returns a bool.
 */
using UnityEngine;

public interface IFloatingTextPositioner
{
	bool GetPosition(ref Vector2 position, GUIContent content, Vector2 size);
}
