// Drives the game through the console host, a frame a line, and reads what it prints.
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the game through a fresh Host per test, which xUnit creates with each instance, so every
/// test starts at scene 0's main menu. Play feeds lines as frames and returns the printed state
/// after the last one. Quits counts the quitting events raised by one line. The assertions check
/// the active objects in build order and the player's velocity, gravity scale and ground and vine
/// flags.
/// </summary>
public class GameTests
{
    readonly Host host = new Host();

    /// <summary>
    /// Only the state after the last line is returned.
    /// </summary>
    string Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            host.Frame(line);
        }
        return host.ToString();
    }

    int Quits(string line)
    {
        var quits = 0;
        // The handler stays on the static event, but the count returned covers only this frame.
        Application.quitting += () => quits++;
        host.Frame(line);
        return quits;
    }

    [Fact]
    public void MainMenuQuitsShowsCreditsAndPlays()
    {
        Assert.Equal(1, Quits("click QuitGame"));
        Assert.Equal("scene 0: Credits", Play("click Credits"));
        // Space closes the credits before PlayGame loads scene 1.
        Assert.StartsWith("scene 1: Player", Play("space", "click PlayGame"));
    }

    [Fact]
    public void SpaceLeavesTheCreditsOnly()
    {
        Assert.Equal("scene 0: MainMenu", Play("click Credits", "space"));
        // Space on the main menu changes nothing.
        Assert.Equal("scene 0: MainMenu", Play("space"));
    }

    [Fact]
    public void HorizontalAxisRunsAndStops()
    {
        // An axis of 1 gives a speed of 10, and its sign sets the direction.
        Assert.Contains("velocity (10, 0)", Play("click PlayGame", "Horizontal 1"));
        Assert.Contains("velocity (-10, 0)", Play("Horizontal -1"));
        Assert.Contains("velocity (0, 0)", Play("Horizontal 0"));
    }

    [Fact]
    public void JumpsOnlyFromTheGround()
    {
        // The empty line runs one more frame after the press.
        Assert.Contains("velocity (0, 0)", Play("click PlayGame", "space", ""));
        Assert.Contains("velocity (0, 4)", Play("touch Player Ground", "space", ""));
        Assert.Contains("isGrounded False", Play("leave Player Ground"));
    }

    [Fact]
    public void GravityGrowsWhileFallingUpToItsCap()
    {
        Assert.Contains("gravityScale 1.02 ", Play("click PlayGame", ""));
        // Falling for 800 more frames leaves the scale at its cap of 15.
        Assert.Contains("gravityScale 15 ", Play(Enumerable.Repeat("", 800).ToArray()));
        Assert.Contains("gravityScale 1 ", Play("touch Player Ground", ""));
        Assert.Contains("gravityScale 0.5 ", Play("space", "", "leave Player Ground"));
    }

    [Fact]
    public void VineClimbsAndHolds()
    {
        Assert.Contains("velocity (10, 0) gravityScale 1 isGrounded False isVined True",
            Play("click PlayGame", "Horizontal 1", "touch Player Vine"));
        Assert.Contains("velocity (0, 10)", Play("Vertical 1"));
        Assert.Contains("velocity (0, -10)", Play("Vertical -1"));
        // Horizontal is still held at 1, so the horizontal speed returns.
        Assert.Contains("velocity (10, 0)", Play("Vertical 0"));
        Assert.Contains("isVined False", Play("leave Player Vine"));
    }

    [Fact]
    public void EscapePausesResumesAndQuits()
    {
        // PauseMenu comes after Player because it was built next.
        Assert.Contains("Player PauseMenu", Play("click PlayGame", "escape"));
        Assert.DoesNotContain("PauseMenu", Play("click Resume"));
        Assert.Equal(1, Quits("click QuitGame"));
    }

    [Fact]
    public void RoomCameraFollowsThePlayerWithEitherCollider()
    {
        Play("click PlayGame");
        foreach (var trigger in new[] { true, false })
        {
            // Contact reads isTrigger on each call, so one loop covers both message kinds.
            host.Find("Room").GetComponent<Collider2D>().isTrigger = trigger;
            Assert.Contains("Room RoomCamera", Play("touch Player Room"));
            Assert.DoesNotContain("RoomCamera", Play("leave Player Room"));
        }
    }

    [Fact]
    public void OnlyTheRedBallRevealsTheFullGrid()
    {
        Assert.Contains("ColourMachine RedBall RedGrid Goal",
            Play("click PlayGame", "touch BlueBall ColourMachine", "touch GreenBall ColourMachine"));
        // Before the red ball, the blue and green balls and grids have left the active list.
        Assert.Contains("ColourMachine FullColourGrid Objects Goal", Play("touch RedBall ColourMachine"));
    }

    [Fact]
    public void FinishMenuReplaysTheLevelAndShowsCredits()
    {
        // Scene 2's menu offers the same credits and replay as scene 0's.
        Assert.Equal("scene 2: MainMenu", Play("click PlayGame", "click FinishFunction"));
        Assert.Equal("scene 2: Credits", Play("click Credits"));
        Assert.StartsWith("scene 1: Player", Play("space", "click PlayGame"));
    }
}
