/*
 * Scales the foreground bar along x by the health fraction and tints it from MinHealthColor when
 * empty to MaxHealthColor when full. For example, 30 of 60 health gives half width and the midway
 * color.
 */
using UnityEngine;

public class AnimalHealthBar : MonoBehaviour
{

    public GameObject AnimalGameObject;
    public Transform ForegroundSprite;
    public SpriteRenderer ForegroundRenderer;

    public Color MaxHealthColor = new Color32(255, 63, 63, 255);
    public Color MinHealthColor = new Color32(64, 137, 255, 255);

    private Animal _animal;
	// Use this for initialization
	public void Start () {
        _animal = AnimalGameObject.GetComponent<Animal>();
	}
	
	// Update is called once per frame
	public void Update () {
        // Skips updates when AnimalGameObject has no Animal.
        if (_animal == null) return;

        float healthPercentage = (float)_animal.Health / (float)_animal.Maxhealth;
        ForegroundSprite.localScale = new Vector3(healthPercentage, 1, 1);
        ForegroundRenderer.color = Color.Lerp(MinHealthColor, MaxHealthColor, healthPercentage);
    }
}
