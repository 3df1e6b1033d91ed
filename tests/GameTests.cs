/*
 * Drives the game through Program.Frame with typed key lines, as the console host does, and checks
 * the scene's objects afterwards. Each test starts with the local Load, which also clears
 * Application.hasQuit, since that flag and the other static state outlive a test. Play and
 * PlayWhile repeat one line per frame at 1/60 s. PlayWhile gives up after 600 frames, ten seconds
 * of game time, so a condition that never turns false cannot hang a test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    static Vector3 Position => Program.character.transform.position;

    static void Load(string scene)
    {
        Program.Load(scene);
        Application.hasQuit = false;
    }

    /// <summary>
    /// The counter is decremented before the check, so Play(60) plays exactly 60 frames.
    /// </summary>
    static void Play(int frames, string line = "") => PlayWhile(() => --frames >= 0, line);

    static void PlayWhile(Func<bool> condition, string line = "")
    {
        for (int i = 0; i < 600 && condition(); i++) Program.Frame(line);
    }

    [Fact]
    public void StartButtonPulses()
    {
        Load("Title Screen");
        var scales = Enumerable.Range(0, 120).Select(_ => { Program.Frame(""); return Program.button.transform.localScale.x; }).ToList();
        Assert.InRange(scales.Min(), 0.899f, 0.91f);
        Assert.InRange(scales.Max(), 0.99f, 1.001f);
    }

    [Theory]
    [InlineData("Title Screen", "Level 1")]
    [InlineData("Lose", "Level 1")]
    [InlineData("Win", "Title Screen")]
    public void EnterLoadsNextScene(string scene, string next)
    {
        Load(scene);
        Program.Frame("return");
        Assert.Equal(next, Program.scene);
    }

    [Theory]
    [InlineData("Level 1")]
    [InlineData("Lose")]
    [InlineData("Win")]
    public void EscapeQuits(string scene)
    {
        Load(scene);
        Program.Frame("escape");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void RunsForwardWithinFortyAndCameraTrails()
    {
        Load("Level 1");
        Play(60, "right");
        Assert.Equal(40, Position.x);
        // 60 frames are one second, so the expected 200 is the forward distance per second.
        Assert.Equal(200, Position.z, 0.5f);
        Play(70, "left");
        Assert.Equal(-40, Position.x);
        Assert.Equal(0, Program.camera.transform.position.x);
        Assert.Equal(Position.z - 50, Program.camera.transform.position.z);
    }

    [Fact]
    public void JumpRisesAndLands()
    {
        Load("Level 1");
        Program.Frame("up");
        var heights = Enumerable.Range(0, 60).Select(_ => { Program.Frame(""); return Position.y; }).ToList();
        Assert.True(heights.Max() > 40);
        // One "up" frame starts the jump; after 60 idle frames the character is expected back at
        // its start height 13.6.
        Assert.Equal(13.6f, heights.Last());
    }

    [Fact]
    public void DuckTiltsForwardAndBackWithoutJumping()
    {
        Load("Level 1");
        Program.Frame("down");
        // Up is held while ducking, and the test expects no jump from it.
        var tilts = Enumerable.Range(0, 40).Select(_ => { Program.Frame("up"); return Program.character.transform.eulerAngles.x; }).ToList();
        Assert.InRange(tilts.Max(), 60, 70);
        Assert.Equal(13.6f, Position.y);
        Play(10);
        Assert.InRange(Program.character.transform.eulerAngles.x, 0, 5);
    }

    [Fact]
    public void SpikeSlowsAndBlinksForTwoSeconds()
    {
        Load("Level 1");
        PlayWhile(() => Program.visuals.activeInHierarchy);
        var z = Position.z;
        // Once the visuals turn off the spike has been hit; the next second should cover 170
        // instead of 200 and show the visuals on only part of the frames.
        var framesShown = Enumerable.Range(0, 60).Count(_ => { Program.Frame(""); return Program.visuals.activeInHierarchy; });
        Assert.Equal(170, Position.z - z, 0.5f);
        Assert.InRange(framesShown, 12, 36);
        Play(80);
        Assert.True(Program.visuals.activeInHierarchy);
        z = Position.z;
        Play(60);
        Assert.Equal(200, Position.z - z, 0.5f);
    }

    [Theory]
    [InlineData("", "Win")]
    [InlineData("right", "Lose")]
    public void CatchingTheBeeWinsElseItReachesItsHive(string line, string next)
    {
        Load("Level 1");
        PlayWhile(() => Program.scene == "Level 1", line);
        Assert.Equal(next, Program.scene);
    }
}
