/*
 * Drives the game through a Host that takes text commands such as wait, click and show, and checks
 * the screen text it returns and the values in PlayerPrefs. NewGame clears the statics of the
 * assembly holding CheckPosition before it builds the Host, so each test starts like a fresh run.
 * Play also demands that each setup command answers with an empty string, which is the host's sign
 * of success. The other test classes import these helpers.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    internal static GameObject Find(string name) => Engine.Objects().First(g => g.name == name);

    // A new run of the game: its statics start at zero, as in a new process.
    internal static Host NewGame(string scene)
    {
        // Value-typed fields get their zero value from Activator.CreateInstance and all others
        // become null, so counters such as CheckPosition.index restart at 0.
        foreach (var field in typeof(CheckPosition).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        return new Host(scene);
    }

    internal static Host Play(string scene, params string[] commands)
    {
        var host = NewGame(scene);
        foreach (var command in commands) Assert.Equal("", host.Do(command));
        return host;
    }

    [Fact]
    public void ShopShowsOneDinosaurAtATimeAndSellsThem()
    {
        // With nothing saved, Left lands on Dino3, so the list wraps round at its start.
        var host = Play("MainMein", "wait 0.1", "click Left", "wait 0.02");
        var screen = host.Do("show");
        Assert.Contains("  Dino3\n", screen);
        Assert.DoesNotContain("  Dino0\n", screen);
        host.Do("click Right");
        host.Do("click Right");
        host.Do("wait 0.02");
        screen = host.Do("show");
        // Two Rights from Dino3 pass Dino0 and land on Dino1, which costs 1000 of the 1500
        // starting bones. After the purchase 500 are left, and Buy gives way to Play.
        Assert.Contains("  Dino1\nLeft\nRight\nBuy\n  Price \"1000\"\nBones \"1500\"", screen);
        host.Do("click Buy");
        host.Do("wait 0.02");
        Assert.Contains("Right\nPlay\nBones \"500\"", host.Do("show"));
        Assert.Equal(1, PlayerPrefs.GetInt("Dino1"));
        // Dino2 then takes the last 500 bones, so buying Dino3 at 300 fails with a message that is
        // gone about a second later.
        foreach (var command in new[] { "click Right", "wait 0.02", "click Buy", "click Right", "wait 0.02", "click Buy", "wait 0.02" }) host.Do(command);
        screen = host.Do("show");
        Assert.Contains("  Dino3\n", screen);
        Assert.Contains("Price \"300\"\nBones \"0\"\nBones1 \"0\"\nMessage \"Not enough bones\"", screen);
        host.Do("wait 1.1");
        Assert.DoesNotContain("Message", host.Do("show"));
        // An unbought dinosaur shows no Play button, so the click returns an error string instead
        // of an empty one.
        Assert.Equal("no button to press: Play", host.Do("click Play"));
        host.Do("click Left");
        host.Do("wait 0.02");
        host.Do("click Play");
        Assert.Equal(0, PlayerPrefs.GetInt("Bones"));
        Assert.Equal(2, PlayerPrefs.GetInt("charaerSelect"));
        // Back in the shop, Play keeps the saved dinosaur that it shows.
        foreach (var command in new[] { "click Start", "wait 0.1", "click Pause", "click Home", "wait 0.1", "click Play" }) host.Do(command);
        Assert.Contains("  Dino2\nLeft\nRight\nPlay\n", host.Do("show"));
        Assert.Equal(2, PlayerPrefs.GetInt("charaerSelect"));
    }

    [Fact]
    public void OpenLevelsCanBeChosenAndStartLoadsTheRace()
    {
        var host = NewGame("MainMein");
        PlayerPrefs.SetInt("JobDone", 2);
        host.Do("wait 0.1");
        var screen = host.Do("show");
        // JobDone 2 leaves levels 0 to 2 open and level 3 unpressable. It is set after NewGame but
        // before the first wait, so the menu reads it when it starts.
        Assert.Contains("  Level2\n  Unlock3\n  Level3 (can't press)\n", screen);
        Assert.Contains("TotalBones \"1500\"", screen);
        Assert.Equal("no button to press: Level3", host.Do("click Level3"));
        host.Do("click Level1");
        screen = host.Do("show");
        Assert.Contains("  Level0\n  Unlock1\n  Level1\n  Level2\n  Level3", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelSelected"));
        host.Do("click Start");
        Assert.Contains("  Loading\n", host.Do("show"));
        host.Do("wait 0.02");
        Assert.StartsWith("scene GamePlay", host.Do("show"));
    }

    [Fact]
    public void MusicLoopsMutesAndKeepsTheChoice()
    {
        var host = Play("MainMein", "wait 0.1", "click Right");
        Assert.Contains("Music clip Theme (loop), played Theme Click\n  MusicOn", host.Do("show"));
        // Muting swaps MusicOn for MusicOff while the theme keeps looping, and the choice survives
        // a trip into the race and back.
        host.Do("click MusicOn");
        host.Do("click Left");
        Assert.EndsWith("Music clip Theme (loop), played Theme Click, muted\n  MusicOff", host.Do("show"));
        host.Do("click Start");
        host.Do("wait 0.1");
        host.Do("click Pause");
        host.Do("click Home");
        host.Do("wait 0.1");
        Assert.EndsWith("Music clip Theme (loop), played Theme, muted\n  MusicOff", host.Do("show"));
        host.Do("click MusicOff");
        host.Do("click Left");
        Assert.EndsWith("Music clip Theme (loop), played Theme Click\n  MusicOn", host.Do("show"));
    }
}
