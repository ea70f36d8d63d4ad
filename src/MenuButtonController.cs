/*
 * Gives a menu button hover feedback and open/close behaviour. Pointer enter and exit swap the
 * sprite and set isOver, while the click handlers show or hide the linked menu when one is
 * assigned. The Image is fetched in Awake, so the sprite methods rely on Awake having run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MenuButtonController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject Menu;
    public Sprite NormalSprite;
    public Sprite PressedSprite;

    private Image _buttonImageRef;

    public bool isOver = false;
    
    public void Awake()
    {
        _buttonImageRef = GetComponent<Image>();
    }
    
    public void OnPointerEnter(PointerEventData eventData)
    {
        isOver = true;
        _buttonImageRef.sprite = PressedSprite;
    }
    
    public void OnPointerExit(PointerEventData eventData)
    {
        isOver = false;
        _buttonImageRef.sprite = NormalSprite; 
    }

    public void SetNormalSprite()
    {
        _buttonImageRef.sprite = NormalSprite;
    }

    public void SetPressedSprite()
    {
        _buttonImageRef.sprite = PressedSprite;
    }

    public void OpenClicked()
    {
        if (Menu)
            Menu.SetActive(true);
    }

    public void CloseClicked()
    {
        if (Menu)
            Menu.SetActive(false);
    }
}
