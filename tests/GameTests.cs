/*
 * Drives the example's scenes through Program.Do and checks the returned status lines and engine
 * state. xUnit builds a new instance for each test, so the constructor clears saved scores,
 * reboots into Start and releases the mouse before each one. Engine state lives in static fields
 * shared by all tests, which is why they stay in one class.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Through the start's own scenes; the engine's state is shared, so one class.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.saved.Clear();
        Program.Boot();
        Program.Do("release");
    }

    /// <summary>
    /// ToList runs every command before Last picks the final status line, so each command steps its
    /// frame.
    /// </summary>
    static string Play(params string[] commands) => commands.Select(Program.Do).ToList().Last();

    static Transform Find(string name) => GameObject.Find(name).transform;

    static bool[] Buttons() => new[] { "start", "exit" }.Select(b => GameObject.Find(b).GetComponent<EventTrigger>().enabled).ToArray();

    [Fact]
    public void MenuShowsBestAndLastScore()
    {
        Assert.Contains("high=0 last=0", Play("step 1"));
        // A first run that enters one level must leave best at 10; the second run scores nothing,
        // so last stays 0.
        Assert.Contains("high=10 last=0", Play("click start", "enter Lvl", "hit kill", "click start", "hit kill"));
    }

    [Fact]
    public void MenuButtonsWaitForRelease()
    {
        Assert.Contains("Start [Start] cursor None shown", Play("click start", "hold", "hit kill", "click start"));
        // Holding the mouse while back at Start keeps both buttons disabled until release.
        Assert.Equal(new[] { false, false }, Buttons());
        Play("release");
        Assert.Equal(new[] { true, true }, Buttons());
    }

    [Fact]
    public void StartLoadsPlayerThenFirstPiece()
    {
        Assert.StartsWith("Player [Player part0] cursor Locked hidden", Play("click start"));
    }

    [Fact]
    public void ExitQuits()
    {
        Play("click exit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void HeldMouseSteersAndScrollsFromSecondStep()
    {
        Play("click start", "mouse 2", "hold");
        Rigidbody body = GameObject.Find("player").GetComponent<Rigidbody>();
        Assert.Equal(0, body.velocity.x);
        Assert.Equal(0, Find("Lvl").position.z);
        Play("step 2");
        // After two frames of steering with mouse 2, velocity must be 2 × 0.02 × 20 × 100 = 80,
        // while the first frame left it at 0.
        Assert.Equal(2 * 0.02f * 20 * 100, body.velocity.x, 3);
        Assert.Equal(-0.1f - 1.001f / 10, Find("Lvl").position.z, 5);
    }

    [Fact]
    public void EscapeTogglesCursor()
    {
        Assert.Contains("cursor None shown", Play("click start", "esc"));
        // A frame with two physics steps.
        Input.keyDown = KeyCode.Escape;
        // Sends a second FixedUpdate while Escape is still down, and the next esc must still flip
        // the cursor back, so one frame toggles it only once.
        GameObject.Find("player").SendMessage("FixedUpdate");
        Assert.Contains("cursor Locked hidden", Play("esc"));
    }

    [Fact]
    public void ScoreCountsAndBestIsShownOnceBeaten()
    {
        PlayerPrefs.SetInt("highScoreSav", 5);
        Assert.Contains("score=1 best=5", Play("click start", "hold", "step 14"));
        Assert.Contains("score=11 best=11", Play("enter Lvl"));
    }

    [Fact]
    public void InverterDropsBetween1000And1500()
    {
        Play("click start");
        // Entries add up: after 100, 101 and 150 level entries the inverter must sit at y 13, 10
        // and 13.
        foreach((int entered, float y) in new[] { (100, 13f), (1, 10f), (49, 13f) })
        {
            Play(Enumerable.Repeat("enter Lvl", entered).ToArray());
            Assert.Equal(new Vector3(0, y, -13), Find("inverter").localPosition);
        }
    }

    [Fact]
    public void EndLvlAddsPieceAndPassingUnloadsIt()
    {
        // The added piece is random among part1 to part3, never part0 again.
        Assert.Matches(@"^Player \[Player part0 part[1-3]\]", Play("click start", "enter EndLvl"));
        Assert.Matches(@"^Player \[Player part[1-3]\]", Play("pass"));
    }

    [Fact]
    public void RunEnds()
    {
        Assert.StartsWith("Start", Play("click start", "hit kill"));
        Assert.StartsWith("Start", Play("click start", "leave Ground"));
        Assert.StartsWith("Player [Player]", Play("click start", "fall"));
    }

    [Fact]
    public void CollisionShakesCamera()
    {
        Play("click start", "hit Lvl");
        Assert.NotEqual(0, Find("camera").position.x);
        Play("step 5");
        Assert.Equal(default, Find("camera").position);
    }

    [Fact]
    public void CollisionPlaysHitSoundExceptOnGround()
    {
        Play("click start");
        AudioSource sound = GameObject.Find("player").GetComponent<AudioSource>();
        Play("hit Ground", "hit Lvl", "hit kill");
        // Of the three hits, Ground plays no sound, so two plays are expected.
        Assert.Equal(2, sound.plays);
    }
}
