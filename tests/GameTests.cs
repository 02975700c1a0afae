/*
 * xUnit tests that drive the example game through Game's helpers. The constructor resets the
 * static state that survives between tests (the HighScore and Music prefs, time scale and mouse
 * position) and then loads a fresh scene. Each test then moves the mouse or objects by hand,
 * advances time with Play in 0.02-second frames, and checks the text State prints or the
 * components found in the scene.
 */
using UnityEngine;
using Xunit;
using static Game;

public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.SetInt("HighScore", 0);
        PlayerPrefs.SetInt("Music", 1);
        Time.timeScale = 1;
        Input.mousePosition = default;
        Load();
    }

    static Transform Ball => Find<TopKontrol>().transform;

    [Fact]
    public void PaddleFollowsTheMouse()
    {
        // Through the stub camera, (250, 150) maps to ((250-400)·10/600, (150-300)·10/600) =
        // (-2.5, -2.5).
        Input.mousePosition = new Vector2(250, 150);
        Play(0.02f);
        Assert.Contains("paddle -2.5 -2.5", State());
        Input.mousePosition = new Vector2(800, 600);
        Play(0.02f);
        // The mapped point would be (6.7, 5.0), and the expected values lie below it.
        Assert.Contains("paddle 6.2 2.0", State());
    }

    [Fact]
    public void BallBouncesOffThePaddle()
    {
        Input.mousePosition = new Vector2(430, 120);
        Rigidbody2D ball = Find<Rigidbody2D>();
        Play(0.8f);
        Assert.True(ball.velocity.y < 0 && Ball.position.y > -1);
        Play(0.6f);
        Assert.True(ball.velocity.y > 0 && ball.velocity.x == -4 && Find<TopKontrol>().ses.isPlaying);
    }

    [Fact]
    public void BoundaryEndsTheGame()
    {
        Play(2);
        Assert.Equal(0, Time.timeScale);
        Assert.EndsWith("| Your Score: 0 | Best Score: 0", State());
    }

    [Fact]
    public void PointsScore()
    {
        Play(1.1f);
        Find<Point1>().transform.position = Find<Point5>().transform.position = Ball.position;
        Find<bomb>().transform.position = new Vector2(0, -5.99f);
        Play(0.04f);
        Assert.Contains("| Score: 6 |", State());
        Assert.Equal(6, Engine.objects.Count);
    }

    [Fact]
    public void BombEndsTheGame()
    {
        // The first round stores a best of 5, and the second, scoring 0, checks that the best
        // stays 5.
        foreach (int score in new[] { 5, 0 })
        {
            Find<GameManager>().RestartGame();
            Play(1.1f);
            Find<ScoreManager>().ScorePlus(score);
            bomb hit = Find<bomb>();
            hit.transform.position = Ball.position;
            Play(0.02f);
            Assert.True(hit.ses.isPlaying && Time.timeScale == 0);
            Assert.EndsWith($"| Your Score: {score} | Best Score: 5", State());
        }
    }

    [Fact]
    public void SpawnerDropsItems()
    {
        Ball.position = new Vector2(100, 0);
        Play(1.1f);
        Assert.StartsWith("1 |", State());
        Assert.Equal(3, Engine.objects.FindAll(o => o.transform.position.y > 5.7f && System.Math.Abs(o.transform.position.x) <= 2).Count);
        // Play(1) runs after each check, so the wall is checked absent from 1.1 to 36.1 seconds of
        // play and present at 37.1.
        for (int second = 1; second < 37; second++, Play(1))
            Assert.Null(Find<Wall>());
        Assert.NotNull(Find<Wall>());
        Play(30);
        Assert.True(Find<bomb>().transform.position.y > 0);
    }

    [Fact]
    public void MusicButton()
    {
        Play(0.02f);
        Find<GameManager>().Stop();
        Assert.Contains("music off", State());
        Find<GameManager>().RestartGame();
        Play(0.02f);
        Assert.Contains("music off", State());
        Find<GameManager>().Stop();
        Assert.Contains("music on", State());
    }

    [Fact]
    public void RestartBuildsAFreshScene()
    {
        Find<ScoreManager>().ScorePlus(1);
        Play(2);
        Find<GameManager>().RestartGame();
        Play(1.1f);
        Assert.Matches("^1 \\| Score: 0 .* music on$", State());
    }
}
