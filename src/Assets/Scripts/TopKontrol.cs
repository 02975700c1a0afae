/*
 * Launches the ball upward and steers it off the paddle; touching the boundary ends the game.
 */
using UnityEngine;

public class TopKontrol : MonoBehaviour
{
    Rigidbody2D rb;
    public AudioSource ses;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Keeps any existing horizontal speed and sets the upward speed to 6.
        rb.velocity = new Vector2(rb.velocity.x, 6f);
    }

    private void OnCollisionEnter2D(Collision2D çarpışan)
    {
        if (çarpışan.collider.CompareTag("Raket"))
        {
            ses.Play();
            // Measures how far the contact lies from the paddle's centre. A hit 0.25 units right
            // of centre gives an x velocity of 2 with y fixed at 6, so off-centre hits angle the
            // ball.
            float raketDokunma = çarpışan.contacts[0].point.x - çarpışan.transform.position.x;

            Vector2 topYönü = new Vector2(raketDokunma * 8f, 6f);
            // A random spin makes the rebound look less uniform.
            rb.AddTorque(Random.Range(-500f, 500f));
            rb.velocity = topYönü;
        }
        if(çarpışan.collider.CompareTag("Sınır"))
        {
            // Freezes scaled time before the panel appears, as the bomb does.
            Time.timeScale = 0;
            FindObjectOfType<GameManager>().ShowGameOver();
        }
    }
}
