/*
 * Moves an enemy back and forth along x, between its starting point and 3.95 units to the right,
 * and flips it to face the way it is heading.
 */
using UnityEngine;

public class WormMovement : MonoBehaviour
{
    float moveSpeed;
    Vector3 pos1, pos2;

    void Start()
    {
        moveSpeed = 0.8f;
        pos1 = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        pos2 = new Vector3(transform.position.x + 3.95f, transform.position.y, transform.position.z);

    }

    
    void Update()
    {
        
        // At speed 0.8 the PingPong value goes from 0 to 1 in 1.25 s, so one full round trip takes
        // 2.5 s.
        transform.position = Vector2.Lerp(pos1, pos2, Mathf.PingPong(Time.time * moveSpeed, 1.0f));
        // The 0.5 margins turn the sprite just before each end, because the lerp only touches the
        // exact endpoints for an instant.
        if (transform.position.x <= pos1.x + 0.5f)
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if(transform.position.x >= pos2.x - 0.5f)
        {
            transform.rotation = Quaternion.Euler(0, 0f, 0);
        }
    }
}
