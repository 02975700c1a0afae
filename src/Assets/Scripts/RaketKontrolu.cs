/*
 * Makes the paddle follow the mouse each frame, clamped to the visible width and a vertical band.
 */
using UnityEngine;

public class RaketKontrolu : MonoBehaviour
{
    void Update()
    {
        Vector2 tikNoktasi = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Keeps the paddle between y = -5 and y = 2 in world units.
        float yPos = Mathf.Clamp(tikNoktasi.y, -5, 2);
        // Gives half the visible world width; with orthographicSize 5 at 1920x1080 it is about
        // 8.89, so x is held within ±8.39.
        float ekranGenisAlan = Camera.main.orthographicSize * Screen.width / Screen.height;
        float xConstrain = Mathf.Clamp(tikNoktasi.x, -ekranGenisAlan + 0.5f, ekranGenisAlan - 0.5f);
        transform.position = new Vector2(xConstrain, yPos);
    }
}
