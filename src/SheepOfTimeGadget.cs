/*
 * A pickup: a collider carrying a Player component that enters its trigger calls
 * GadgetsManager.IncrementSheepOfTime and then destroys this object, while other colliders are
 * ignored.
 */
using UnityEngine;

public class SheepOfTimeGadget : MonoBehaviour
{


    public void OnTriggerEnter2D(Collider2D other)
    {
        Player player = other.GetComponent<Player>();

        if (player == null)
            return;

        GadgetsManager.Instance.IncrementSheepOfTime();

        DestroySheepOfTime();
    }

    public void DestroySheepOfTime()
    {
        Destroy(this.gameObject);
    }

}
