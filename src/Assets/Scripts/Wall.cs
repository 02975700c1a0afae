/*
 * Moves an obstacle down slightly faster than pickups and removes it below destroyY.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    public float fallSpeed = 2.5f;
    public float destroyY = -6f;

    void Update()
    {
 


        transform.Translate(Vector2.down * fallSpeed * Time.deltaTime);

        if (transform.position.y < destroyY)
        {
            // Removes the wall once it is off screen, so offscreen walls do not pile up.
            Destroy(gameObject);
        }
    }
}
