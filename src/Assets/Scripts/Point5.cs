/*
 * Moves a five-point pickup down each frame and removes it below destroyY; touching the Ball adds
 * five points and removes the pickup.
 */
using UnityEngine;

public class Point5 : MonoBehaviour
{
    public float fallSpeed = 2f;
    public float destroyY = -6f;

    void Update()
    {
        

        transform.Translate(Vector2.down * fallSpeed * Time.deltaTime);

        if (transform.position.y < destroyY)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D diger)
    {

        if (diger.CompareTag("Ball"))
        {
            // Removing the pickup right after scoring lets each pickup count only once.
            FindObjectOfType<ScoreManager>().ScorePlus(5);
            Destroy(gameObject);
        }

    }
}
