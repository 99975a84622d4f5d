using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    static Transform Player { get { return Game.Find("Player").transform; } }

    static float Distance(GameObject a, Transform b) { return Vector3.Distance(a.transform.position, b.position); }

    [Fact]
    public void JeepLosesHealthToEachGunOnceItsRiderIsDeadThenBurnsAndIsRemoved()
    {
        Game.Start(2);
        Game.Wait(10.2f);
        GameObject jeep = Game.All("Jeep(Clone)")[0];
        Image bar = (Image)jeep.GetComponentsInChildren(typeof(Image))[0];
        Assert.False(jeep.GetComponent<BoxCollider>().enabled);
        Game.Fire();
        Game.Wait(1.1f);
        Assert.Null(jeep.transform.Find("E1"));
        Assert.True(jeep.GetComponent<BoxCollider>().enabled);
        Game.Fire();
        Assert.Equal(0.65f, bar.fillAmount, 3);
        Game.Press("texDifGun");
        Game.Fire();
        Assert.Equal(0.55f, bar.fillAmount, 3);
        Game.Wait(1);
        Game.Press("texRL");
        Game.Fire();
        Assert.True(bar.fillAmount <= 0);
        Assert.False(jeep.rigidbody.isKinematic);
        Assert.True(jeep.rigidbody.velocity.y > 0);
        Assert.NotEqual(Vector3.zero, jeep.constantForce.torque);
        Game.Wait(0.6f);
        Assert.NotNull(jeep.transform.Find("Fire2(Clone)"));
        Assert.Equal("Blast", jeep.audio.lastPlayed.name);
        Game.Wait(4);
        Assert.True(jeep == null);
        Assert.Equal("9", Game.Get<Text>("Remaining").text);
    }

    [Fact]
    public void ShipTakesTenTwentyAndThirtyAndEachShipThatDocksCostsThePlayer300()
    {
        Game.Start(3);
        Game.Wait(5.2f);
        GameObject ship = Game.All("Ship(Clone)")[0];
        Image bar = (Image)ship.GetComponentsInChildren(typeof(Image))[0];
        for (int i = 1; i <= 4; i++) UnityEngine.Object.Destroy(ship.transform.Find("E" + i).gameObject);
        Assert.False(ship.GetComponent<BoxCollider>().enabled);
        Game.Wait(0.04f);
        Assert.True(ship.GetComponent<BoxCollider>().enabled);
        ship.SendMessage("HitByPistol");
        Assert.Equal(0.9f, bar.fillAmount, 3);
        ship.SendMessage("HitByMachineGun");
        Assert.Equal(0.7f, bar.fillAmount, 3);
        ship.SendMessage("HitByRocketLauncher");
        ship.SendMessage("HitByRocketLauncher");
        ship.SendMessage("HitByRocketLauncher");
        Assert.True(bar.fillAmount <= 0);
        Game.Wait(20);
        Assert.True(ship == null);
        Assert.Empty(Game.All("Ship(Clone)"));
        Assert.Equal(100, Game.Get<PlayerProperties>("Main Camera").playerHealth);
    }

    [Fact]
    public void CheckpointWavesFireAtThePlayerAndTheRigTravelsOnUntilTheLastIsClear()
    {
        Game.Start(8);
        CharacterEnemyAI ai = Game.Get<CharacterEnemyAI>("CheckPointEnemies");
        GameObject[][] waves = typeof(CharacterEnemyAI).GetFields().Where(f => f.Name.EndsWith("WaypointEnemyArray")).Select(f => (GameObject[])f.GetValue(ai)).ToArray();
        Game.Wait(2.1f);
        Assert.Equal(3, waves[0].Count(e => e.activeSelf));
        bool sparks = false;
        for (int i = 0; i < 100; i++, Engine.Frame()) sparks |= Game.All("Spark(Clone)").Any() && waves[0].Any(e => e.transform.Find("Flame").gameObject.activeSelf);
        Assert.True(sparks);
        Assert.True(Game.Get<PlayerProperties>("Main Camera").playerHealth < 1000);
        Game.Wait(5);
        Assert.Equal(4, waves[0].Count(e => e.activeSelf));
        Transform rig = Game.Find("Main Camera").transform;
        for (int k = 0; k < 11; k++)
        {
            for (int i = 0; i < 500 && !waves[k][0].activeSelf; i++) Engine.Frame();
            Assert.Equal(Game.Find("CheckPoint" + (k + 1)).transform.position, rig.position);
            Assert.False(Game.Active("CompletePanel"));
            foreach (GameObject e in waves[k]) UnityEngine.Object.Destroy(e);
            Game.Kill("MiniTank");
        }
        Game.Wait(2);
        Assert.True(Game.Active("CompletePanel"));
    }

    [Fact]
    public void MiniTankTurnsToThePlayerAndFiresBurstsOfFifteenThenRests()
    {
        Game.Start(8);
        Game.Find("CheckPointEnemies").SetActive(false);
        GameObject tank = Game.Find("MiniTank");
        tank.SetActive(true);
        PlayerProperties player = Game.Get<PlayerProperties>("Main Camera");
        Game.Wait(0.1f);
        Rigidbody bullet = Game.All("Bullet(Clone)")[0].rigidbody;
        Vector3 speed = bullet.velocity;
        Engine.Frame();
        Assert.True(bullet.velocity != speed);
        HashSet<GameObject> bullets = new HashSet<GameObject>();
        for (int i = 0; i < 170; i++, Engine.Frame()) bullets.UnionWith(Game.All("Bullet(Clone)"));
        Assert.Equal(15, bullets.Count);
        float lost = 1000 - player.playerHealth;
        Assert.True(lost > 0 && lost % 7 == 0);
        Game.Wait(1.5f);
        Assert.Empty(Game.All("Bullet(Clone)"));
        Assert.Equal(1000 - lost, player.playerHealth);
        Vector3 away = tank.transform.position - Game.Find("EnemyFirePos").transform.position;
        Assert.Equal(Quaternion.LookRotation(away).eulerAngles.y, tank.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void FootSoldiersWalkToTheirPointsAndTurnToAttack()
    {
        Game.Start(8);
        Game.Wait(6);
        GameObject walker = Game.Find("Walker");
        Assert.InRange(Distance(walker, Game.Find("WalkerPoint").transform), 0, 1);
        Assert.True(walker.animation.IsPlaying("Fire"));
        Game.Find("WalkerPoint").transform.position += new Vector3(0, 0, -5); // and walks on when its point moves
        Game.Wait(2);
        Assert.InRange(Distance(walker, Game.Find("WalkerPoint").transform), 0, 1);
        GameObject enemy = Game.All("Enemy")[0];
        Vector3 toCamera = Game.Find("Main Camera").transform.position - enemy.transform.position;
        Assert.Equal(Quaternion.LookRotation(toCamera).eulerAngles.y, enemy.transform.eulerAngles.y, 0);
        Game.Start(10);
        Game.Wait(6);
        GameObject soldier = Game.All("Soldier")[0];
        Assert.InRange(Distance(soldier, Player), 4.5f, 5);
        Assert.True(soldier.animation.IsPlaying("Fire"));
    }

    [Fact]
    public void RifleEnemyRunsToItsPointFiresEveryHalfSecondWithAFlashAndItsRemovalIsCounted()
    {
        Game.Start(7);
        PlayerProperties player = Game.Get<PlayerProperties>("Main Camera");
        GameObject rifle = Game.All("Rifle")[0];
        Game.Wait(3);
        Assert.InRange(Distance(rifle, Game.Find("Point1").transform), 4.5f, 5);
        float before = player.playerHealth;
        bool flash = false;
        for (int i = 0; i < 100; i++, Engine.Frame()) flash |= Game.All("MuzzleFlash(Clone)").Any();
        Assert.True(flash);
        Assert.Equal(before - 2 * 4 * 0.1f, player.playerHealth, 1);
        UnityEngine.Object.Destroy(rifle);
        Engine.Frame();
        Assert.Equal("1", Game.Get<Text>("Remaining").text);
    }

    [Fact]
    public void RocketEnemyComesAtThePlayerAndThrowsARocketEvery2Point8sThatSetsOffTheExplosion()
    {
        Game.Start(1);
        Game.Wait(19);
        Assert.InRange(Distance(Game.All("Enemy1(Clone)")[0], Player), 0, 5);
        Assert.True(Game.Active("Explosion"));
        Assert.True(Game.Get<ParticleSystem>("Explosion").isPlaying);
        int rockets = Engine.log.Count(l => l == "Rocket");
        Game.Wait(2.8f);
        Assert.Equal(rockets + 1, Engine.log.Count(l => l == "Rocket"));
        int shots = Engine.log.Count(l => l.All(char.IsDigit));
        Assert.Equal(1000 - 10 * (rockets + 1) - shots, GameManager.MAX_HEALTH);
    }

    [Fact]
    public void EnemyWavesKeepFourUpFrom16sUntil25HaveComeThenCompleteOnceAllAreGone()
    {
        Game.Start(1);
        Game.Wait(15.9f);
        Assert.Empty(Game.All("Rifle(Clone)"));
        Game.Wait(0.3f);
        Assert.Equal(3, Game.All("Rifle(Clone)").Length);
        Assert.Single(Game.All("Enemy1(Clone)"));
        HashSet<GameObject> seen = new HashSet<GameObject>();
        for (int i = 0; i < 100 && !Game.Active("CompletePanel"); i++)
        {
            GameObject[] up = Game.All("Rifle(Clone)").Concat(Game.All("Enemy1(Clone)")).ToArray();
            seen.UnionWith(up);
            Assert.True(up.Length == 4 || seen.Count == 25);
            foreach (GameObject g in up) UnityEngine.Object.Destroy(g); // several in one frame
            Game.Wait(0.1f);
        }
        Assert.Equal(25, seen.Count);
        Assert.True(Game.Active("CompletePanel"));
    }

    [Fact]
    public void ApacheComesAtOneOfSevenPointsAfter5sAndAgain180sAfterItIsDestroyed()
    {
        Game.Start(1);
        Game.Wait(4.9f);
        Assert.Empty(Game.All("Apache(Clone)"));
        Game.Wait(0.2f);
        GameObject heli = Game.All("Apache(Clone)").Single();
        Assert.Contains(Game.Get<HeliInstantiate>("HeliInstantiate").heliStartPosition, p => p.position == heli.transform.position);
        Transform fan = heli.transform.Find("TopFan");
        float before = fan.eulerAngles.z;
        Engine.Frame();
        Assert.Equal(20, (fan.eulerAngles.z - before + 360) % 360, 1);
        UnityEngine.Object.Destroy(heli);
        Game.Wait(184.9f - Time.time);
        Assert.Empty(Game.All("Apache(Clone)"));
        Game.Wait(0.2f);
        Assert.Single(Game.All("Apache(Clone)"));
    }

    [Fact]
    public void HelicopterCirclesItsTargetAt40DegreesASecondFacingIt()
    {
        Game.Start(4);
        Game.Wait(3.2f);
        Transform heli = Game.All("Apache(Clone)")[0].transform, target = heli.GetComponent<RotationTowardTarget>().target;
        Vector3 before = heli.position - target.position;
        Game.Wait(1);
        Vector3 after = heli.position - target.position;
        double turned = Math.Atan2(before.x * after.z - before.z * after.x, before.x * after.x + before.z * after.z) * Mathf.Rad2Deg;
        Assert.Equal(40, Math.Abs(turned), 0);
        Assert.True(Vector3.Dot(heli.forward, -after.normalized) > 0.999f);
    }
}
