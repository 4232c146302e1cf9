/*
 * Drives levels through Engine and checks each enemy script by what it visibly does: positions,
 * rotations, the Health slider, printed lines, the shared kill counter and flash objects near a
 * source. Each test starts a level with Level(n), then advances time with Engine.Run or
 * Engine.Frame. Some tests write a public counter field to jump straight to the case under test.
 * Gamemanager.totalenemy and the Health slider are shared by every enemy, so tests refill health
 * or read the counter just before acting.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void RunningSoldierRunsToAWaypointThenTurnsAndFires()
    {
        Level(1);
        var soldier = All<EnemyAi>()[0];
        // Right after the level starts, the running soldier has already picked a waypoint whose
        // object name starts with "target".
        Assert.StartsWith("target", soldier.targetposition.name);
        // Eleven seconds are enough for it to get within 5 units of the waypoint, face the player
        // (dot above 0.9, within about 26 degrees) and fire at least once, which is why health is
        // below 1.
        Engine.Run(11);
        Assert.True(Vector3.Distance(soldier.transform.position, soldier.targetposition.transform.position) < 5);
        var toPlayer = (soldier.player.transform.position - soldier.transform.position).normalized;
        Assert.True(Vector3.Dot(soldier.transform.rotation * Vector3.forward, toPlayer) > 0.9f);
        Assert.InRange(soldier.bulletcount, 1, 3);
        Assert.True(Health.value < 1);
        // changeposition keeps the count at 2 shots but resets it to 0 at 3, so the soldier moves
        // on after three shots; the NavMeshAgent is then expected to run at speed 10.
        soldier.bulletcount = 2;
        soldier.changeposition();
        Assert.Equal(2, soldier.bulletcount);
        soldier.bulletcount = 3;
        soldier.changeposition();
        Assert.Equal(0, soldier.bulletcount);
        Assert.Equal(10, soldier.GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
    }

    [Fact]
    public void StandingSoldiersFireEveryOneAndAHalfSeconds()
    {
        Level(1);
        // The first standing-soldier shot lands just after 1.5 s, and each shot costs 0.001.
        // Health goes 1 to 0.999, then 0.998 after another 1.5 s, compared to four decimals.
        Engine.Run(1.6f);
        Assert.Equal(0.999f, Health.value, 4);
        Engine.Run(1.5f);
        Assert.Equal(0.998f, Health.value, 4);

        Level(9);
        // This call throws away what the level load printed, so the next call holds only the 1.6
        // seconds that follow.
        Printed();
        Engine.Run(1.6f);
        Assert.Single(Printed().Split('\n'), line => line == "player hit");
    }

    [Fact]
    public void JeepSoldierHoldsFireBeyondTwoHundredUnits()
    {
        Level(9);
        // The jeep is moved, not the player. At z 250 it must stay silent for 3 s; at z 150 it
        // must hit within 1.6 s.
        Find<Transform>("3ds file (1)").position = new Vector3(0, 0, 250);
        Printed();
        Engine.Run(3);
        Assert.DoesNotContain("player hit", Printed());
        Find<Transform>("3ds file (1)").position = new Vector3(0, 0, 150);
        Engine.Run(1.6f);
        Assert.Contains("player hit", Printed());
    }

    [Fact]
    public void EachEnemyFightsOnUntilItsLastHitAndCountsOnce()
    {
        Level(9);
        // Time enough for all eight enemy types to be active, since each is looked up among the
        // active objects.
        Engine.Run(11.5f);
        foreach (var (type, counter, hits) in new[]
        {
            (typeof(TankAi1), "tankhit", 4), (typeof(TankAi), "tankhit", 4), (typeof(HeliAi), "helifire", 4), (typeof(HeliAi1), "helifire", 4),
            (typeof(EnemyAi), "bulletfire", 2), (typeof(StandAi), "standbulletfire", 2), (typeof(StandAi1), "jeepstandbulletfire", 2), (typeof(heliliftAi), "bulletfire", 2),
        })
        {
            // Health is refilled every round so the player outlives the five-second wait while the
            // other enemies keep firing.
            Health.value = 1;
            var enemy = Engine.Active().Select(g => g.GetComponent(type)).First(c => c != null);
            var hit = type.GetField(counter);
            // Read per round, because earlier rounds have already lowered the shared counter.
            int left = Gamemanager.totalenemy;
            // The hit counter is a public field reached by reflection. One short of the threshold
            // (a tank at 3 of 4) must leave the count alone. The threshold takes exactly one off.
            // Five more seconds must not count the same enemy again before it is switched off.
            hit.SetValue(enemy, hits - 1);
            Engine.Run(0.5f);
            Assert.Equal(left, Gamemanager.totalenemy);
            hit.SetValue(enemy, hits);
            Engine.Run(0.5f);
            Assert.Equal(left - 1, Gamemanager.totalenemy);
            Engine.Run(5);
            Assert.Equal(left - 1, Gamemanager.totalenemy);
            Assert.False(enemy.gameObject.activeInHierarchy, type.Name);
        }
    }

    [Fact]
    public void AttackHelicoptersFlyToTheirMarkersAndFireVolleys()
    {
        Level(9);
        // By 6.2 s both attack helicopters are within 2 units of their markers; 1.5 s later each
        // has left two Muzzle flashes within 4 units of itself.
        Engine.Run(6.2f);
        var heli = All<HeliAi>()[0];
        var heli1 = All<HeliAi1>()[0];
        Assert.True(heli.distance < 2 && heli1.distance < 2);
        Engine.Run(1.5f);
        Assert.Equal(2, Flashes("Muzzle", heli));
        Assert.Equal(2, Flashes("Muzzle", heli1));
        var before = heli.transform.position;
        // change() does nothing at 4 shots, but at 5 moves the helicopter toward the object named
        // GameObject, so its distance to it shrinks.
        heli.bulletcount = 4;
        heli.change();
        Assert.Equal(before, heli.transform.position);
        heli.bulletcount = 5;
        heli.change();
        Assert.True(Vector3.Distance(heli.transform.position, GameObject.Find("GameObject").transform.position) < Vector3.Distance(before, GameObject.Find("GameObject").transform.position));
    }

    [Fact]
    public void TanksFireWhileNearTheirTankObject()
    {
        Level(9);
        // 1.55 s is just past the first shot, so each tank has left exactly one big muzzle flash
        // beside its spawn point.
        Engine.Run(1.55f);
        Assert.Equal(1, Flashes("GunMuzzleBig", All<TankAi>()[0].spawn.transform));
        Assert.Equal(1, Flashes("GunMuzzleBig", All<TankAi1>()[0].spawn.transform));
    }

    [Fact]
    public void TroopHelicoptersDropTheirSoldiersAndFlyBack()
    {
        // Levels 5 and 7 each use a different troop helicopter, dropping 3 and 5 soldiers.
        foreach (var (level, name, soldiers) in new[] { (5, "Z11W BF3 (4)", 3), (7, "Z11W BF3 (3)", 5) })
        {
            Level(level);
            var heli = GameObject.Find(name);
            // The rope is the one "roop"-tagged child of that helicopter. It stays hidden for the
            // first 10 s and shows during the eleventh.
            var rope = Engine.objects.Single(g => g.tag == "roop" && g.transform.parent == heli.transform).transform;
            Engine.Run(10);
            Assert.False(rope.gameObject.activeSelf);
            Engine.Run(1);
            Assert.True(rope.gameObject.activeSelf);
            // At first only one lift soldier exists; two seconds later it is grounded at height 0.
            var soldier = All<heliliftAi>().Single();
            Engine.Run(2);
            Assert.True(soldier.isground);
            Assert.Equal(0, soldier.transform.position.y);
            // Health is refilled so the player lives while 4 s per soldier lets the rest drop: 12
            // s for 3 soldiers, 20 s for 5.
            Health.value = 1;
            Engine.Run(4 * soldiers);
            Assert.Equal(soldiers, All<heliliftAi>().Length);
            // By then the first soldier has run to within 7 units of the entry it chose from its
            // targets array.
            Assert.True(Vector3.Distance(soldier.transform.position, soldier.targets[soldier.target].transform.position) < 7);
            var atLiftpoint = heli.transform.position;
            // Six seconds later the rope is hidden again, and the helicopter is nearer the object
            // named H than where it stood while dropping.
            Engine.Run(6);
            Assert.False(rope.gameObject.activeSelf);
            Assert.True(Vector3.Distance(heli.transform.position, GameObject.Find("H").transform.position) < Vector3.Distance(atLiftpoint, GameObject.Find("H").transform.position));
        }
    }

    [Fact]
    public void JeepExplodesOnTheThirdHitAndRoundHelicopterOnTheFourth()
    {
        Level(9);
        var jeep = Find<jeepdestroy>("3ds file (1)");
        // jeepblast at 2 changes nothing (level 9 still counts 21). At 3 the explosion shows on
        // the next frame, and half a second later the jeep is gone and the count is 20.
        jeep.jeepblast = 2;
        Engine.Run(0.5f);
        Assert.Equal(21, Gamemanager.totalenemy);
        jeep.jeepblast = 3;
        Engine.Frame();
        Assert.Equal(1, Flashes("Explosion", jeep.spawn.transform));
        Engine.Run(0.5f);
        Assert.False(Shown("3ds file (1)"));
        Assert.Equal(20, Gamemanager.totalenemy);

        Level(1);
        var round = Find<helirounddestroy>("Z11W BF3 (2)");
        // The round helicopter uses firehit the same way: 3 keeps it and 4 blows it up. Afterwards
        // level 1's starting count of 4 is still shown.
        round.firehit = 3;
        Engine.Run(0.5f);
        Assert.True(Shown("Z11W BF3 (2)"));
        round.firehit = 4;
        Engine.Frame();
        Assert.Equal(1, Flashes("Explosion", round));
        Engine.Run(0.5f);
        Assert.False(Shown("Z11W BF3 (2)"));
        Assert.Equal(4, Gamemanager.totalenemy);
    }

    [Fact]
    public void EnemyBulletFliesAtThePlayerAndItAndTheFlashAreGoneAfterTwoSeconds()
    {
        Level(1);
        // At 1.52 s exactly one bullet and one muzzle flash exist. 0.4 s later the bullet is
        // within 0.1 of the player and playerhit has printed. By 2.1 s both objects are inactive.
        Engine.Run(1.52f);
        var bullet = All<Bullet>().Single();
        var flash = All<destroymuzzle>().Single();
        Engine.Run(0.4f);
        Assert.True(Vector3.Distance(bullet.transform.position, bullet.player.transform.position) < 0.1f);
        Assert.Contains("playerhit", Printed());
        Engine.Run(1.7f);
        Assert.False(bullet.gameObject.activeInHierarchy || flash.gameObject.activeInHierarchy);
    }

    [Fact]
    public void CrosshairTurnsRedOnAnEnemy()
    {
        Level(1);
        // After the five-second intro, one frame turns the crosshair red when the camera looks at
        // the round helicopter and back to white when it looks at the ground.
        Engine.Run(5);
        var cross = Find<GUITexture>("cross");
        Camera.main.transform.LookAt(GameObject.Find("Z11W BF3 (2)").transform.position);
        Engine.Frame();
        Assert.Equal(Color.red, cross.color);
        Camera.main.transform.LookAt(GameObject.Find("Ground").transform.position);
        Engine.Frame();
        Assert.Equal(Color.white, cross.color);
    }

    [Fact]
    public void MoversTurnEachFrameAndTheRoundHelicopterMovesOnItsPath()
    {
        Level(9);
        // upper, back and barrel turn every frame, so one frame changes their local rotation. The
        // rear tyre gets 0.1 s and must move its up axis by more than 0.5, about 29 degrees.
        var parts = new[] { "upper", "back", "barrel" }.Select(n => GameObject.Find(n).transform).ToArray();
        var before = parts.Select(t => t.localRotation).ToArray();
        Engine.Frame();
        Assert.All(parts.Zip(before), p => Assert.NotEqual(p.Second, p.First.localRotation));
        var tyre = GameObject.Find("backtyre").transform;
        var tyreUp = tyre.rotation * Vector3.up;
        Engine.Run(0.1f);
        Assert.True(Vector3.Distance(tyre.rotation * Vector3.up, tyreUp) > 0.5f);

        Load("Menu");
        var cube = GameObject.Find("cube").transform;
        var cubeBefore = cube.localRotation;
        Engine.Frame();
        Assert.NotEqual(cubeBefore, cube.localRotation);

        Level(1);
        var round = GameObject.Find("Z11W BF3 (2)").transform;
        // On its path the round helicopter is between x -10 and 0 at 9 s, and sits exactly on
        // position2 by 20 s.
        Engine.Run(9);
        Assert.True(round.position.x > -10 && round.position.x < 0);
        Engine.Run(11);
        Assert.Equal(GameObject.Find("position2").transform.position, round.position);
    }

    [Fact]
    public void CarGetsTheInputAxesEachPhysicsStep()
    {
        Level(1);
        // As the expected array shows, the vertical axis feeds both accel and footbrake, and Jump
        // feeds the handbrake; one frame carries the values across.
        Input.axes["Horizontal"] = -0.5f;
        Input.axes["Vertical"] = 0.8f;
        Input.axes["Jump"] = 1;
        Engine.Frame();
        var car = Find<CarController>("Car");
        Assert.Equal(new[] { -0.5f, 0.8f, 0.8f, 1 }, new[] { car.steering, car.accel, car.footbrake, car.handbrake });
    }
}
