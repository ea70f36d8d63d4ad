/*
 * Deactivates, rather than destroys, its GameObject DestroyTime seconds after Start.
 */
using UnityEngine;

public class GenericDestroyGameObject : MonoBehaviour {
    public float DestroyTime;
    private float _destroyTime;
    public void Start()
    {
        _destroyTime = DestroyTime;
        // Invoke finds the method by name, so renaming DisableObject breaks this timer.
        Invoke("DisableObject", _destroyTime);
    }

   public void DisableObject()
    {
        gameObject.SetActive(false);
    }
}
