/*
 * Runs each stage to its outcome and checks the spawn counts, routes, timers and panels the stage
 * is expected to show. Time is advanced and enemies are removed by name, as a player's shots would
 * remove them. Spawned enemies are found by their clone names, and only active objects count.
 * KillAllBut clears a stage except for one enemy, which shows that completion waits for that last
 * one.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    /// <summary>
    /// Read afresh each time from the Timer text, as minutes and seconds.
    /// </summary>
    static string Timer { get { return Game.Get<Text>("Timer").text; } }

    // removes every active object of those names but one, as a player's shots would
    static int KillAllBut(GameObject keep, params string[] names)
    {
        // Unlike Game.Kill, no frame runs here, so the objects are gone only after the caller's
        // next Wait.
        GameObject[] found = names.SelectMany(Game.All).Where(g => g != keep).ToArray();
        foreach (GameObject g in found) UnityEngine.Object.Destroy(g);
        return found.Length;
    }

    [Fact]
    public void Stage1CountsDownFiveMinutesAndFailsAtZero()
    {
        Game.Start(1);
        // With the spawner removed, only the clock can end the stage. Five minutes is 300 s: after
        // 60.5 s, 239.5 s are left, shown as 03:59, and the fail panel appears between 299.9 and
        // 300.1 s.
        UnityEngine.Object.Destroy(Game.Find("EnemyInstantiate"));
        Game.Wait(60.5f);
        Assert.Equal("03:59", Timer);
        Game.Wait(239.4f);
        Assert.False(Game.Active("FailPanel"));
        Game.Wait(0.2f);
        Assert.True(Game.Active("FailPanel"));
    }

    [Fact]
    public void Stage2SendsTenJeepsInPairsEveryTenSecondsAndCompletesWhenAllAreGone()
    {
        Game.Start(2);
        // At 10.1 s only a Jeep is out, and by 20.1 s a Jeep2 has joined it.
        Game.Wait(10.1f);
        Assert.Single(Game.All("Jeep(Clone)"));
        Assert.Empty(Game.All("Jeep2(Clone)"));
        GameObject first = Game.All("Jeep(Clone)")[0];
        // Slowed down, the first jeep outlives the 85 one-second rounds that remove the other
        // nine. The stage completes only once it is gone.
        first.GetComponent<NavMeshAgent>().speed = 0.1f; // on a long road, still on its way after the last pair
        Game.Wait(10);
        Assert.Single(Game.All("Jeep2(Clone)"));
        int jeeps = 0;
        for (int i = 0; i < 85; i++)
        {
            jeeps += KillAllBut(first, "Jeep(Clone)", "Jeep2(Clone)");
            Game.Wait(1);
        }
        Assert.Equal(9, jeeps);
        Assert.False(Game.Active("CompletePanel"));
        Game.Kill("Jeep(Clone)");
        Assert.True(Game.Active("CompletePanel"));
    }

    [Fact]
    public void Stage3SendsFourShipsOneToEachDockAndCompletesWhenAllAreGone()
    {
        Game.Start(3);
        Game.Wait(5.2f);
        GameObject[] ships = Game.All("Ship(Clone)");
        Assert.Equal(4, ships.Length);
        // Ship i is sent to Dock i+1, in the order All returns the clones.
        for (int i = 0; i < 4; i++)
            Assert.Equal(Game.Find("Dock" + (i + 1)).transform.position, ships[i].GetComponent<NavMeshAgent>().destination);
        Game.Kill("Ship(Clone)");
        Game.Wait(0.1f);
        Assert.True(Game.Active("CompletePanel"));
    }

    [Fact]
    public void Stage4SendsTwoWavesOfTanksAndAHelicopterAndCompletesWhenTheyAndTheSoldiersAreGone()
    {
        Game.Start(4);
        // Both soldiers go at once, before any wave is cleared. Each wave brings one Apache and
        // five tanks. With four tanks gone, 3.1 s later only the fifth is left, so no new wave has
        // started. The panel shows only after the second wave, and four more seconds bring no
        // third.
        Assert.Equal(2, Game.Kill("Soldier")); // gone before the first wave is cleared
        for (int wave = 0; wave < 2; wave++)
        {
            Game.Wait(3.1f);
            Assert.Equal(1, Game.Kill("Apache(Clone)"));
            GameObject[] tanks = Game.All("Tank(Clone)");
            Assert.Equal(5, tanks.Length);
            foreach (GameObject t in tanks.Take(4)) UnityEngine.Object.Destroy(t);
            Game.Wait(3.1f);
            Assert.Equal(1, Game.Kill("Tank(Clone)")); // the next wave waits for the fifth tank
            Game.Wait(0.1f);
            Assert.Equal(wave == 1, Game.Active("CompletePanel")); // not in the wait between the waves
        }
        Game.Wait(4);
        Assert.Empty(Game.All("Tank(Clone)"));
    }

    [Fact]
    public void Stage5SendsNineJetsThreeAtATimeWithTheirFansTurning()
    {
        Game.Start(5);
        Game.Wait(5.1f);
        GameObject first = Game.All("Jet1(Clone)")[0];
        Transform fan = first.transform.Find("Fan");
        Vector3 before = fan.rotation * Vector3.up;
        Engine.Frame();
        double turned = Math.Acos(Vector3.Dot(before, fan.rotation * Vector3.up)) * Mathf.Rad2Deg;
        // The fan turns by fanSpeed times the frame's deltaTime, in degrees, to one decimal place.
        Assert.Equal(AirportJetAI.fanSpeed * Time.deltaTime, turned, 1);
        int jets = 0;
        for (int i = 0; i < 45; i++)
        {
            // Forty-five one-second rounds remove the eight jets besides the first, and completion
            // waits for it.
            jets += KillAllBut(first, "Jet1(Clone)", "Jet2(Clone)", "Jet3(Clone)");
            Game.Wait(1);
        }
        Assert.Equal(8, jets);
        Assert.False(Game.Active("CompletePanel")); // a jet of the first wave is still there
        Game.Kill("Jet1(Clone)");
        Game.Wait(0.1f);
        Assert.True(Game.Active("CompletePanel"));
    }

    [Fact]
    public void Stage6SendsTenTypedRifleEnemiesToTheirPointsAndReplacesThemWhileTheCountLasts()
    {
        Game.Start(6);
        Game.Wait(5.1f);
        GameObject[] rifles = Game.All("Rifle(Clone)");
        Assert.Equal(10, rifles.Length);
        Game.Wait(8);
        for (int i = 0; i < 10; i++)
        {
            Transform point = Game.Find("e" + (i + 1)).transform;
            // Rifle i takes point e(i+1) as its player and after 8 s stands 4.5 to 5 units from
            // it; by then the player has lost health. Three rounds of ten kills follow, 30 rifles
            // in all, and the stage completes only after the third.
            Assert.Same(point, rifles[i].GetComponent<RifleEnmey>().player);
            Assert.InRange(Vector3.Distance(point.position, rifles[i].transform.position), 4.5f, 5);
        }
        Assert.True(Game.Get<PlayerProperties>("Main Camera").playerHealth < 1000);
        for (int wave = 0; wave < 3; wave++)
        {
            Assert.False(Game.Active("CompletePanel"));
            Assert.Equal(10, Game.Kill("Rifle(Clone)"));
            Game.Wait(0.1f);
        }
        Assert.True(Game.Active("CompletePanel"));
    }

    [Fact]
    public void Stage7CountsDown700SecondsAndFailsAtZero()
    {
        Game.Start(7);
        Game.Wait(0.5f);
        // 700 s less 0.5 s leaves 699.5, shown as 11:39. Failure comes between 699.7 and 700.2 s.
        Assert.Equal("11:39", Timer);
        Game.Wait(699.2f);
        Assert.False(Game.Active("FailPanel"));
        Game.Wait(0.5f);
        Assert.True(Game.Active("FailPanel"));
    }

    [Fact]
    public void Stage10OpensEachBarrelGroupOnceTheOneBeforeIsClearedAndCompletesWhenAllAreGone()
    {
        Game.Start(10);
        Game.Wait(0.1f);
        GameObject barrel = Game.All("Barrel")[0];
        // ShotFireSound plays GunFireSound on the barrel's own AudioSource.
        barrel.SendMessage("ShotFireSound");
        Assert.True(barrel.audio.isPlaying);
        Assert.Equal("GunFireSound", barrel.audio.lastPlayed.name);
        Assert.False(Game.Active("Barrels2"));
        // Each cleared group opens the next, Barrels2 then Barrels3. Clearing the third is not
        // enough: the soldiers must go as well.
        Game.Kill("Barrel");
        Game.Wait(0.1f);
        Assert.True(Game.Active("Barrels2"));
        Assert.False(Game.Active("Barrels3"));
        Game.Kill("Barrel");
        Game.Wait(0.1f);
        Assert.True(Game.Active("Barrels3"));
        Game.Kill("Barrel");
        Game.Wait(0.1f);
        Assert.False(Game.Active("CompletePanel"));
        Game.Kill("Soldier");
        Game.Wait(0.1f);
        Assert.True(Game.Active("CompletePanel"));
    }

    [Fact]
    public void ABarrelsPauseEveryThingFreezesTime()
    {
        Game.Start(10);
        Game.Wait(0.1f);
        // After PauseEveryThing, a one-second Wait leaves Time.time unchanged.
        Game.All("Barrel")[0].SendMessage("PauseEveryThing");
        float now = Time.time;
        Game.Wait(1);
        Assert.Equal(now, Time.time);
    }
}
