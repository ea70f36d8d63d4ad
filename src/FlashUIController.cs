/*
 * Blinks a set of UI images while an enemy is sighted. Every FlashTime seconds it alternates
 * between painting them FlashColor and restoring a shared normal colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashUIController : MonoBehaviour
{
	public GameObject[] UIComponents;
	public float FlashTime;
	public Color FlashColor;
	public Color NormalColor;

	private bool _enemySighted;
	private float _flashTime;
	private bool _trigger;

	void Start ()
	{
		_enemySighted = LevelManager.Instance.GetEnemySighted();
		_flashTime = FlashTime;
		_trigger = true;
		// Overwrites the inspector value, so every image is restored to the first image's colour
		// at Start.
		NormalColor = UIComponents[0].GetComponent<Image>().color;
	}
	
	void Update () 
	{
		_enemySighted = LevelManager.Instance.GetEnemySighted();
		FlashUI();
	}

	public void FlashUI()
	{
		
		if ((_flashTime -= Time.deltaTime) < 0)
		{
			
			for (int i = 0; i < UIComponents.Length; i++)
				ChangeAlpha(UIComponents[i], _trigger);

			_trigger = !_trigger;
			_flashTime = FlashTime;   
		}
	}

	public void ChangeAlpha(GameObject gO, bool change)
	{
		
		if (change)
		{
			if (_enemySighted)
			{
				gO.GetComponent<Image>().color = FlashColor;
			}
		} 
		else
		{
			gO.GetComponent<Image>().color = NormalColor;
		}
	}
}
