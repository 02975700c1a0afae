/*
 * Moves a hazard straight down at fallSpeed per second and removes it below destroyY; touching the
 * Ball plays its sound, freezes time and shows game over.
 */
using UnityEngine;

public class bomb : MonoBehaviour
{
    public float fallSpeed = 2f;
    public float destroyY = -6f;
    public AudioSource ses;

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
            Play();
            Time.timeScale = 0;
            FindObjectOfType<GameManager>().ShowGameOver();
        }

    }

    public void Play()
    {
        ses.Play();
    }
}
