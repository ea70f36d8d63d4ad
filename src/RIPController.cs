/*
 * Rises straight up and destroys its GameObject once more than three seconds have passed.
 */
using UnityEngine;

public class RIPController : MonoBehaviour
{

    public float MoveUpFactor;

    private float _deathTimeCounter;
    private Vector3 _VecPos;

    // Use this for initialization
    public void Start()
    {
        _VecPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {

        _VecPos.x = transform.position.x;
        // MoveUpFactor is added per frame rather than scaled by Time.deltaTime, so the rise speed
        // follows the frame rate: 0.05 at 60 fps is 3 units per second.
        _VecPos.y = transform.position.y + MoveUpFactor;
        _VecPos.z = transform.position.z;
        
        transform.position = _VecPos;

        _deathTimeCounter += Time.deltaTime;

        if (_deathTimeCounter > 3.0f)
        {
            DestroyRIPObject();
        }

    }

    public void DestroyRIPObject()
    {
        Destroy(this.gameObject);
    }
}
