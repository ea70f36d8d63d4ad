/*
 * Exposes the most recently awakened instance statically and clears the current UI selection on
 * the object named "EventSystem".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemController : MonoBehaviour
{
	public static EventSystemController Instance { get; private set; }
	
	private void Awake ()
	{
		Instance = this;
	}

	public void DeselectGameObjects()
	{
		var buttonObject = GameObject.Find("EventSystem");
		buttonObject.GetComponent<EventSystem>().SetSelectedGameObject(null);
	}
}
