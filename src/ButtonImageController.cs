/*
 * Swaps the sprite on this object's Image between a normal and a pressed look; the Image is
 * fetched once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonImageController : MonoBehaviour
{
	public Sprite NormalSprite;
	public Sprite PressedSprite;

	private Image _buttonImageRef;

	public void Awake()
	{
		_buttonImageRef = GetComponent<Image>();
	}
	
	public void SetNormalSprite()
	{
		_buttonImageRef.sprite = NormalSprite;
	}

	public void SetPressedSprite()
	{
		_buttonImageRef.sprite = PressedSprite;
	}
}
