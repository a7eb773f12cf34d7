/*
 * Plays the GamePlay scene through the MenuTests helpers, steering it with timed waits, clicks and
 * keys. It reads positions, Animator integers, PlayerPrefs and the screen text. Timing matters:
 * rivals start running at 5 seconds, and the tests start the player at 9.1, once the countdown is
 * over. Tests cover the intro, movement, rival speeds and jumps, checkpoints, the bone boost,
 * winning, losing, the pit and pause.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuTests;

public class RaceTests
{
    /// <summary>
    /// Looked up anew on each use, so it follows the fresh Player after a restart or a second
    /// NewGame.
    /// </summary>
    static Transform Player => Find("Player").transform;

    /// <summary>
    /// Reads the rival's Animator Run integer; the tests treat 1 as running and 2 as jumping.
    /// </summary>
    static int Run(string rival) => Find(rival).GetComponent<Animator>().GetInteger("Run");

    [Fact]
    public void RaceStartsWithTheChosenDinosaurMissionAndCountdown()
    {
        var host = NewGame("GamePlay");
        PlayerPrefs.SetInt("charaerSelect", 2);
        // Set after NewGame and before the first wait, so the scene reads them as it starts. Level
        // 9 shows as Mission 10.
        PlayerPrefs.SetInt("LevelSelected", 9);
        host.Do("wait 4.1");
        var screen = host.Do("show");
        Assert.Contains("Player at (0.0, 0.0, 0.0) walk=0\n  Dino2\nMainCamera\nIntroCam\n", screen);
        Assert.EndsWith("Mission9 \"Mission 10\"", screen);
        Assert.DoesNotContain("Mission0", screen);
        Assert.False(Find("Next").activeSelf);
        Player.position = new Vector3(2, 0, 5);
        host.Do("wait 0.02");
        // The intro camera keeps the offset (6, 3, 12) in the player's frame and catches up one
        // short wait after the move.
        Assert.Equal(Player.TransformPoint(new Vector3(6, 3, 12)), Find("IntroCam").transform.position);
        foreach (var count in new[] { "3", "2", "1", "Go" })
        {
            // Each step lasts one second: 3, 2, 1 and Go. A further second passes before the
            // controls appear and the intro camera goes.
            Assert.Contains("ShowText\n  Countdown \"" + count + "\"\n", host.Do("show"));
            host.Do("wait 1");
        }
        host.Do("wait 1");
        screen = host.Do("show");
        Assert.Contains("Counter\nControls\n  Run\n  Left\n  Right\n  Jump\n", screen);
        Assert.DoesNotContain("IntroCam", screen);
    }

    [Fact]
    public void RunMovesThePlayerAtItsDinosaursSpeedAndTheControlsSteerAndAnimate()
    {
        var host = NewGame("GamePlay");
        PlayerPrefs.SetInt("charaerSelect", 1);
        host.Do("wait 9.1");
        host.Do("click Jump");
        Assert.Contains("Player at (0.0, 0.0, 0.0) walk=0 jump=True\n", host.Do("show"));
        // Clearing the parameters proves that the keys below set walk and jump anew, not the
        // earlier Jump click.
        Find("Player").GetComponent<Animator>().parameters.Clear();
        host.Do("key W");
        host.Do("key Space");
        host.Do("keyup Space");
        host.Do("wait 0.02");
        Assert.Contains("Player at (0.0, 0.0, 0.0) walk=1 jump=True\n", host.Do("show"));
        // Boxreduce leaves a collider height of 2.5 and Boxresize restores 6.5, with width and
        // depth unchanged.
        host.Do("send Player Boxreduce");
        Assert.Equal(new Vector3(3.5f, 2.5f, 11.5f), Find("Player").GetComponent<BoxCollider>().size);
        host.Do("send Player Boxresize");
        Assert.Equal(new Vector3(3.5f, 6.5f, 11.5f), Find("Player").GetComponent<BoxCollider>().size);

        host.Do("down Run");
        host.Do("wait 0.5");
        Assert.InRange(Player.position.z, 16.5f, 17.5f);
        host.Do("up Run");
        // With Run released the player coasts to a stop within two seconds while Left turns it.
        // The yaw wraps below 360, to between 340 and 355.
        host.Do("down Left");
        host.Do("wait 2");
        float stopped = Player.position.z;
        Assert.InRange(stopped, 25, 45);
        Assert.InRange(Player.eulerAngles.y, 340, 355);
        host.Do("wait 1");
        Assert.Equal(stopped, Player.position.z);
        Assert.InRange(Vector3.Distance(Player.position + new Vector3(0, 10, -25), Find("MainCamera").transform.position), 0, 0.1f);
    }

    [Fact]
    public void RivalsRunAfterFiveSecondsAtSpeedsSetByTheirPlace()
    {
        var host = Play("GamePlay", "wait 4.9");
        Assert.DoesNotContain("Run=", host.Do("show"));
        host.Do("wait 0.2");
        var race = Find("Race").GetComponent<CheckPosition>();
        for (int place = 0; place < 4; place++)
        {
            string name = race.positioning[place].text;
            // Rival speed falls with place: 20 for first, 30 for second and 40 further back.
            if (name != "Player") Assert.Equal(place == 0 ? 20 : place == 1 ? 30 : 40, Find(name).GetComponent<MoveForward>().speed);
        }
        Assert.Equal(1, Run("Raptor"));
        host.Do("wait 1");
        Assert.InRange(Find("Raptor").transform.position.z, -75, -60);
        Assert.InRange(Find("Raptor").transform.position.x, -6f, -5f);
    }

    [Fact]
    public void CheckpointsCountOnceAndTheRankingFollowsDistance()
    {
        Play("GamePlay", "wait 7.04");
        var race = Find("Race").GetComponent<CheckPosition>();
        // The ranking sorts racers by distance to the next unpassed checkpoint, nearest first.
        var next = race.chkpoint[CheckPosition.index].transform.position;
        var byDistance = race.players.OrderBy(p => Vector3.Distance(next, p.transform.position)).Select(p => p.name);
        Assert.Equal(byDistance, race.positioning.Select(t => t.text));
        Assert.All(race.positioning, t => Assert.Equal(t.text == "Player" ? Color.blue : Color.white, t.color));
        Engine.Run(20);
        Assert.Equal(3, CheckPosition.index);
        // A passed checkpoint's collider is off, so each counts once. The idle player ends fourth.
        Assert.All(race.chkpoint.Take(3), checkpoint => Assert.False(checkpoint.GetComponent<Collider>().enabled));
        Assert.Equal("Player", race.positioning[3].text);
    }

    [Fact]
    public void RivalsJumpAtTheLogAfterADelaySetByTheirSpeed()
    {
        var host = Play("GamePlay", "wait 9");
        Assert.True(OBstacle.enemy2 && OBstacle.enemy3);
        Assert.Equal(40, Find("Dilo").GetComponent<MoveForward>().speed);
        Assert.Equal(1, Run("Dilo"));
        host.Do("wait 0.2");
        // Dilo and Comp, flagged at the log, jump within 0.2 seconds. Raptor, slower at 30, is
        // flagged later and runs on for a moment before it jumps.
        Assert.Equal((1, 2, 2), (Run("Raptor"), Run("Dilo"), Run("Comp")));
        host.Do("wait 1.6");
        Assert.True(OBstacle.enemy1);
        Assert.Equal(30, Find("Raptor").GetComponent<MoveForward>().speed);
        Assert.Equal(1, Run("Raptor"));
        host.Do("wait 0.4");
        Assert.Equal(2, Run("Raptor"));
        host.Do("send Raptor ResetValueRun");
        Assert.Equal(0, Run("Raptor"));
    }

    [Fact]
    public void TheBoneSpinsAndGivesTenSecondsOfSpeed()
    {
        var host = Play("GamePlay", "wait 0.02");
        float turned = Find("Bone").transform.eulerAngles.y;
        host.Do("wait 0.02");
        // The bone turns 10 degrees in each 0.02-second wait, compared to 3 decimal places.
        Assert.Equal(turned + 10, Find("Bone").transform.eulerAngles.y, 3);
        var move = Find("Player").GetComponent<RigidbodyMOv>();
        // Forward speed is 30 before the bone and 50 after it, which is 50 units in one second of
        // Run. It is back to 30 within about ten seconds.
        Assert.Equal(30, move.moveseting.forwardval);
        foreach (var command in new[] { "wait 9.1", "down Run", "wait 1.5" }) host.Do(command);
        Assert.DoesNotContain("Bone", host.Do("show"));
        Assert.Equal(50, move.moveseting.forwardval);
        float z = Player.position.z;
        host.Do("wait 1");
        Assert.Equal(50, Player.position.z - z, 1);
        host.Do("up Run");
        host.Do("wait 9");
        Assert.Equal(30, move.moveseting.forwardval);
    }

    [Fact]
    public void FinishingFirstWinsBonesAndTheNextLevel()
    {
        var host = Play("GamePlay", "wait 9.1", "down Run", "wait 12");
        Assert.Contains("WinPanel\n  WinText \"You win!\"\n  WinExtra \"+200 bones\"\n  Next\n  Restart\n  Home\n", host.Do("show"));
        // A first place pays 200 bones, opens the next level in JobDone and sets the time scale to
        // 0, so the player stops.
        Assert.Equal((200, 1, 0f), (PlayerPrefs.GetInt("Bones"), PlayerPrefs.GetInt("JobDone"), Time.timeScale));
        float z = Player.position.z;
        host.Do("wait 1");
        Assert.Equal(z, Player.position.z);
        host.Do("click Next");
        host.Do("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelSelected"));
        Assert.EndsWith("Counter\nMission1 \"Mission 2\"", host.Do("show"));
        // A win at the last level, 9, opens no level past it.
        host = NewGame("GamePlay");
        PlayerPrefs.SetInt("LevelSelected", 9);
        PlayerPrefs.SetInt("JobDone", 9);
        foreach (var rival in new[] { "Raptor", "Dilo", "Comp" }) Find(rival).GetComponent<MoveForward>().enabled = false;
        foreach (var command in new[] { "wait 9.1", "down Run", "wait 12" }) host.Do(command);
        Assert.Contains("WinText", host.Do("show"));
        Assert.Equal(9, PlayerPrefs.GetInt("JobDone"));
    }

    [Fact]
    public void FinishingLastShowsThePlaceAndNoNextLevel()
    {
        // Thirty idle seconds let every rival finish ahead, so the player is fourth, with no bones
        // and no Next button.
        var host = Play("GamePlay", "wait 30", "down Run", "wait 20");
        Assert.Contains("WinPanel\n  LostText \"You lost\"\n  Place4 \"Place 4\"\n  Restart\n  Home\n", host.Do("show"));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Bones"), PlayerPrefs.GetInt("JobDone")));
    }

    [Fact]
    public void SteeringIntoThePitEndsTheGame()
    {
        var host = Play("GamePlay", "wait 9.1", "down Run", "wait 0.5");
        // Four half-second pushes to the right while running steer the player into the pit.
        for (int i = 0; i < 4; i++)
        {
            host.Do("down Right");
            host.Do("wait 0.5");
        }
        host.Do("wait 2");
        Assert.Contains("GameOverPanel\n  Restart\n  Home\n", host.Do("show"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        var host = Play("GamePlay", "wait 9.1", "down Run", "wait 0.5", "click Pause");
        float z = Player.position.z;
        host.Do("wait 1");
        // Pause holds the race, so a second of waiting moves nothing.
        Assert.Equal(z, Player.position.z);
        Assert.Contains("Menu\n  Pause\n  PausePanel\n    Resume\n    Restart\n    Home\n", host.Do("show"));
        host.Do("click Resume");
        host.Do("wait 0.5");
        Assert.True(Player.position.z > z + 10);
        host.Do("click Pause");
        host.Do("click Restart");
        host.Do("wait 0.1");
        // Restart reloads the scene with the player at the origin and the time scale back at 1.
        Assert.StartsWith("scene GamePlay\nPlayer at (0.0, 0.0, 0.0)", host.Do("show"));
        Assert.Equal(1, Time.timeScale);
        host.Do("click Pause");
        host.Do("click Home");
        host.Do("wait 0.1");
        Assert.StartsWith("scene MainMein", host.Do("show"));
    }
}
