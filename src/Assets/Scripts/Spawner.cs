/*
 * Drops pickups, bombs and walls from random x positions at the top, and shows the elapsed
 * seconds. Point and bomb spawns start repeating after one second. Wall spawns start once 35
 * seconds have passed. At the 60, 80 and 100 second marks the bomb and wall intervals each shrink
 * by one second.
 */
using TMPro;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public float time;
    public TextMeshProUGUI timerText;
    public float spawnTime1 = 3f;
    public float spawnTime5 = 7.3f;
    public float spawnTimeBomb = 6.7f;
    public float spawnTimeWall = 7f;
    public GameObject point1;
    public GameObject point5;
    public GameObject bomb;       
    public GameObject Wall; 
    public float minX = -2f;       
    public float maxX = 2f;
    public float spawnY = 6f;
    /// <summary>
    /// True once wall spawning is scheduled; Hizlan clears it so that walls are rescheduled at the
    /// new interval.
    /// </summary>
    private bool basla;
    private int seconds;

    void Start()
    {
        // The interval is read only here, so changing spawnTime1 or spawnTime5 later has no
        // effect.
        InvokeRepeating("Spawn1", 1f, spawnTime1);
        InvokeRepeating("Spawn5", 1f, spawnTime5);
        InvokeRepeating("SpawnBomb", 1f, spawnTimeBomb);
    }

    void Update()
    {

        time += Time.deltaTime;
        // The previous frame's whole seconds let each threshold fire only on the frame that
        // crosses it.
        int onceki = seconds;
        seconds = Mathf.FloorToInt(time);
        timerText.text = seconds.ToString();

        if (!basla && seconds > 35)
        {
            InvokeRepeating("SpawnWall", 1f, spawnTimeWall);
            basla = true;
        }

        // At 61 s the wall interval goes 7→6 and the bomb interval 6.7→5.7; at 81 s it becomes 5
        // and 4.7; at 101 s it becomes 4 and 3.7.
        if (seconds > 60 && onceki <= 60)
        {
            spawnTimeWall--;
            spawnTimeBomb--;
            Hizlan();
        }
        if (seconds > 80 && onceki <= 80)
        {
            spawnTimeWall--;
            spawnTimeBomb--;
            Hizlan();
        }
        if (seconds > 100 && onceki <= 100)
        {
            spawnTimeWall--;
            spawnTimeBomb--;
            Hizlan();
        }
    }

    /// <summary>
    /// Restarts bomb spawning with the shortened interval as both delay and period, and cancels
    /// walls. Clearing basla makes the next Update rearm walls with a one second delay.
    /// </summary>
    void Hizlan()
    {
        CancelInvoke("SpawnWall");
        CancelInvoke("SpawnBomb");
        InvokeRepeating("SpawnBomb", spawnTimeBomb, spawnTimeBomb);
        basla = false;
    }

    void Spawn1()
    {
        // Random.Range with floats can return any value between minX and maxX, both ends included.
        float rastgeleX = Random.Range(minX, maxX);
        Vector2 spawnPos = new Vector2(rastgeleX, spawnY);
        Instantiate(point1, spawnPos, Quaternion.identity);
    }

    void Spawn5()
    {
        float rastgeleX = Random.Range(minX, maxX);
        Vector2 spawnPos = new Vector2(rastgeleX, spawnY);
        Instantiate(point5, spawnPos, Quaternion.identity);
    }

    void SpawnBomb()
    {
        float rastgeleX = Random.Range(minX, maxX);
        Vector2 spawnPos = new Vector2(rastgeleX, spawnY);
        Instantiate(bomb, spawnPos, Quaternion.identity);
    }
    void SpawnWall()
    {
        float rastgeleX = Random.Range(minX, maxX);
        Vector2 spawnPos = new Vector2(rastgeleX, spawnY);
        Instantiate(Wall, spawnPos, Quaternion.identity);
    }
}
