// Runs the game: builds the scene in code and plays it from standard input.
using UnityEngine;

public static class Game
{
    /// <summary>
    /// Reads commands until end of input and prints State after each one: "restart", "music", or "x
    /// y seconds", which sets the mouse to screen pixel (x, y) and plays that many seconds; any
    /// other line only prints.
    /// </summary>
    public static void Main()
    {
        Load();
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            string[] words = line.Split(' ');
            if (line == "restart")
                Find<GameManager>().RestartGame();
            else if (line == "music")
                Find<GameManager>().Stop();
            else if (words.Length == 3)
            {
                Input.mousePosition = new Vector2(float.Parse(words[0]), float.Parse(words[1]));
                Play(float.Parse(words[2]));
            }
            // A zero-length step gives scripts of a newly built scene their Start call before
            // State is printed, while nothing moves because deltaTime is 0.
            Engine.Step(0);
            System.Console.WriteLine(State());
        }
    }

    public static string State()
    {
        GameManager manager = Find<GameManager>();
        Vector2 ball = Find<TopKontrol>().transform.position, paddle = Find<RaketKontrolu>().transform.position;
        // Positions print with one decimal; the final and best scores are added only while the
        // panel is active.
        return $"{Find<Spawner>().timerText.text} | {Find<ScoreManager>().scoreText.text} | ball {ball.x:0.0} {ball.y:0.0} | paddle {paddle.x:0.0} {paddle.y:0.0} | music {(manager.music.isPlaying ? "on" : "off")}" + (manager.panel.activeSelf ? $" | {manager.scoreText.text} | {manager.highScoreText.text}" : "");
    }

    /// <summary>
    /// Returns the first matching component on an object in Engine.objects, or null; templates
    /// built with live false are not there, so they are never found.
    /// </summary>
    public static T Find<T>() => Object.FindObjectOfType<T>();

    public static void Load()
    {
        // The builder must be set first, because LoadScene clears all objects and then calls it.
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
    }

    public static void Play(float seconds)
    {
        // Each frame is 0.02 s, so Play(2) runs 100 frames.
        for (int frame = 0; frame < seconds * 50; frame++)
            Engine.Step(0.02f);
    }

    static void Build()
    {
        new GameObject().AddComponent<Camera>();
        GameObject ball = Body("Ball", -2, 0.5f);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<TopKontrol>().ses = ball.AddComponent<AudioSource>();
        Body("Raket", -5, 2).AddComponent<RaketKontrolu>();
        Body("Sınır", -6, 14);
        GameObject ui = new();
        ui.AddComponent<ScoreManager>().scoreText = ui.AddComponent<TextMeshProUGUI>();
        GameManager manager = ui.AddComponent<GameManager>();
        manager.music = ui.AddComponent<AudioSource>();
        manager.panel = new();
        manager.scoreText = manager.panel.AddComponent<Text>();
        manager.highScoreText = manager.panel.AddComponent<Text>();
        Spawner spawner = ui.AddComponent<Spawner>();
        spawner.timerText = ui.AddComponent<TextMeshProUGUI>();
        (spawner.point1 = Body(null, 0, 0.5f, true, false)).AddComponent<Point1>();
        (spawner.point5 = Body(null, 0, 0.5f, true, false)).AddComponent<Point5>();
        spawner.bomb = Body(null, 0, 0.5f, true, false);
        spawner.bomb.AddComponent<bomb>().ses = spawner.bomb.AddComponent<AudioSource>();
        (spawner.Wall = Body(null, 0, 3, false, false)).AddComponent<Wall>();
    }

    static GameObject Body(string tag, float y, float width, bool trigger = false, bool live = true)
    {
        // Every body is an axis-aligned box centred at x 0 and height y, 0.5 tall and width wide.
        GameObject body = new(tag, live);
        body.transform.position = new Vector2(0, y);
        Collider2D collider = body.AddComponent<Collider2D>();
        collider.size = new Vector2(width, 0.5f);
        collider.isTrigger = trigger;
        return body;
    }
}
