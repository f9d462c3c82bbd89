/*
 * Runs the example's road and menu through the Engine loop at 64 frames a second and checks
 * spawning, scoring, the wall collision that loads level "0", and the saved high score.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

public class GameTests
{
    // A new, empty level for each test.
    public GameTests() => Application.LoadLevel(null);

    static void Run(int seconds)
    {
        for (int frame = 0; frame < seconds * 64; frame++)
            Engine.Step(1f / 64);
    }

    [Fact]
    public void SpawnedPiecesComeAtTheCar()
    {
        Program.Road(10);
        Run(6);
        var road = Assert.Single(Engine.Objects, o => o.name == "Road(Clone)");
        Assert.Equal(new Vector3(0.9f, 0, 80.9f), road.transform.position);
        Run(10);
        Assert.Equal(2, Engine.Objects.FindAll(o => o.name == "Road(Clone)").Count);
    }

    [Fact]
    public void ScoreCountsTwoPointsASecond()
    {
        var score = Program.Road(10);
        // Three seconds at two points a second gives 6.
        Run(3);
        Assert.Equal("Score: 6", score.scoretext.text);
    }

    /// <summary>
    /// After one second the run has 2 points, so a stored best of 1 becomes 2 while a best of 5
    /// stays 5.
    /// </summary>
    [Theory]
    [InlineData(1, 2)]
    [InlineData(5, 5)]
    public void OnlyAWallEndsTheRunAndABetterScoreIsSaved(int best, int saved)
    {
        // PlayerPrefs keeps its values in memory across tests, since LoadLevel does not clear
        // them, so each case sets its own best first.
        PlayerPrefs.SetInt("Score", best);
        var car = Program.Road(10).gameObject;
        Run(1);
        car.SendMessage("OnCollisionEnter", new Collision(new GameObject()));
        Assert.Null(Application.loadedLevelName);
        car.SendMessage("OnCollisionEnter", new Collision(new GameObject { tag = "Wall" }));
        Assert.Equal("0", Application.loadedLevelName);
        Assert.Equal(saved, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void MenuShowsTheBestScore()
    {
        PlayerPrefs.SetInt("Score", 7);
        var menu = Program.Menu();
        Run(1);
        Assert.Equal("HighScore: 7", menu.HighScore.text);
    }
}
