/*
 * Checks each level's setup, how a level ends and the in-game buttons, through the Gamemanager on
 * Gamemaster. Each test picks a level with Level(n) and runs time. It then reads the static
 * counters totalenemy and score, which panels are shown, Time.timeScale, AudioListener.volume and
 * the saved unlock keys L2 to L10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void EachLevelSetsItsKillTargetAndVehicles()
    {
        // The vehicles that are shown are joined in this order, so each expected string lists the
        // ones active after loading that level.
        string[] vehicles = { "tank1", "Z11W BF3", "Z11W BF3 (1)", "Z11W BF3 (2)", "Z11W BF3 (3)", "Z11W BF3 (4)", "3ds file (1)", "3ds file" };
        var expected = new (int target, string shown)[]
        {
            (4, "Z11W BF3 (2)"), (6, "Z11W BF3 (2)"), (8, "Z11W BF3 (2)"), (9, "Z11W BF3 (2)"),
            (12, "Z11W BF3 (2),Z11W BF3 (4)"), (13, "Z11W BF3 (2),Z11W BF3 (4)"), (15, "Z11W BF3 (2),Z11W BF3 (3)"), (16, "Z11W BF3 (3)"),
            (21, "tank1,Z11W BF3,Z11W BF3 (1),Z11W BF3 (3),3ds file (1)"), (22, "tank1,Z11W BF3,Z11W BF3 (1),Z11W BF3 (3),3ds file (1)"),
        };
        // expected is indexed by level - 1; every level also starts with two running soldiers and
        // one standing soldier.
        for (int level = 1; level <= 10; level++)
        {
            Level(level);
            Assert.Equal(expected[level - 1].target, Gamemanager.totalenemy);
            Assert.Equal(expected[level - 1].shown, string.Join(",", vehicles.Where(Shown)));
            Assert.Equal(2, All<EnemyAi>().Length);
            Assert.Single(All<StandAi>());
        }
    }

    [Fact]
    public void CompleteUnlocksTheNextLevelOnly()
    {
        for (int level = 1; level <= 10; level++)
        {
            // Keys are cleared each round, so the only 1 is the key this completion sets; level 10
            // sets none of L2 to L10.
            PlayerPrefs.DeleteAll();
            // complete is started as a coroutine by name, and 1.4 s later completepanel is the
            // chosen panel.
            Level(level).StartCoroutine("complete");
            Engine.Run(1.4f);
            Assert.Equal("completepanel", Find<Gamemanager>("Gamemaster").Panelname);
            for (int other = 2; other <= 10; other++)
                Assert.Equal(other == level + 1 ? 1 : 0, PlayerPrefs.GetInt("L" + other));
        }
    }

    [Fact]
    public void HudFollowsTheCountersAndSoldiersSpawnOnTheirTimers()
    {
        var game = Level(3);
        // The labels follow the static counters a frame later: 8 left on level 3, then a score of
        // 15 once it is set.
        Engine.Run(5);
        Assert.Equal("8", game.enemyleft.text);
        Gamemanager.score = 15;
        Engine.Frame();
        Assert.Equal("15", game.scorelabel.text);
        Assert.True(Shown("Gameplaypanel"));
        // A third running soldier appears between 14.8 s and 15.1 s of run time, a second standing
        // soldier by 18.1 s, and a fourth running soldier by 30.1 s.
        Engine.Run(9.8f);
        Assert.Equal(2, All<EnemyAi>().Length);
        Engine.Run(0.3f);
        Assert.Equal(3, All<EnemyAi>().Length);
        Assert.Single(All<StandAi>());
        Engine.Run(3);
        Assert.Equal(2, All<StandAi>().Length);
        Engine.Run(12);
        Assert.Equal(4, All<EnemyAi>().Length);
        // Setting Panelname is enough to switch panels on the next frame; game over also stops
        // time and mutes audio.
        game.Panelname = "gameoverpanel";
        Engine.Frame();
        Assert.True(Shown("gameoverpanel") && !Shown("Gameplaypanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void PauseResumeRestartMenuAndNextButtons()
    {
        var game = Level(1);
        Engine.Run(5);
        // Pausing hides the player and the gameplay panel, stops time and prints the same show
        // call that level completion prints; resume undoes it.
        game.pausebutt0n();
        Engine.Frame();
        Assert.True(Shown("pausepanel") && !Shown("Gameplaypanel") && !Shown("Player"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("ShowUnityAdmobHeyzap", Printed());
        game.resume();
        Engine.Frame();
        Assert.True(Shown("Gameplaypanel") && Shown("Player") && !Shown("pausepanel"));
        Assert.Equal(1, Time.timeScale);
        // restart reloads scene 2 with the level kept, so level 1's count of 4 is set again. Menu
        // loads scene 1, where the counter reads 0.
        game.restart();
        Engine.Run(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Shown("Helicopter"));
        Assert.Equal(4, Gamemanager.totalenemy);
        Find<Gamemanager>("Gamemaster").Menu();
        Engine.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("Mainmenu"));
        Assert.Equal(0, Gamemanager.totalenemy);
    }

    [Fact]
    public void LastKillWithHealthLeftCompletesTheLevel()
    {
        var game = Level(1);
        // Every soldier present at 15.5 s is set to its kill count of 2, which takes totalenemy
        // from 4 to 0 within 1.2 s. The complete panel and the L2 key follow only after a further
        // short delay.
        Engine.Run(15.5f);
        foreach (var soldier in All<EnemyAi>()) soldier.bulletfire = 2;
        All<StandAi>()[0].standbulletfire = 2;
        Engine.Run(1.2f);
        Assert.Equal(0, Gamemanager.totalenemy);
        Assert.Equal(15, Gamemanager.score);
        Assert.False(Shown("completepanel"));
        Engine.Run(0.2f);
        Assert.True(Shown("completepanel") && !Shown("Gameplaypanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("L2"));
        Assert.Contains("ShowUnityAdmobHeyzap", Printed());
    }

    [Fact]
    public void EnemyFireRunsHealthDownToGameOver()
    {
        Level(1);
        Engine.Run(8);
        // Health is set low enough that 8 s of fire empties it; the slider stops at 0, and the
        // game-over panel stops time.
        Health.value = 0.02f;
        Engine.Run(8);
        Assert.Equal(0, Health.value);
        Assert.True(Shown("gameoverpanel") && !Shown("Gameplaypanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void NoFireAndNoGameOverOnceNoKillIsLeft()
    {
        Level(1);
        // With no kills left the soldiers hold fire, and even an empty health bar opens no
        // game-over panel.
        Gamemanager.totalenemy = 0;
        Engine.Run(8);
        Assert.Equal(1, Health.value);
        Health.value = 0;
        Engine.Run(3);
        Assert.False(Shown("gameoverpanel"));
    }

    [Fact]
    public void HelicopterIntroHidesThePlayerUntilItArrives()
    {
        var game = Level(1);
        // During the intro the player, CF-FPP and Helicopter move are hidden. The helicopter is up
        // by 3.5 s and gone by 4.5 s, when they appear and the gameplay panel is chosen.
        Assert.False(Shown("Player") || Shown("CF-FPP") || Shown("Helicopter move"));
        Engine.Run(3.5f);
        Assert.True(Shown("Helicopter"));
        Engine.Run(1);
        Assert.False(Shown("Helicopter"));
        Assert.True(Shown("Player") && Shown("CF-FPP") && Shown("Helicopter move"));
        Assert.Equal("Gameplaypanel", game.Panelname);
    }
}
