/*
 * Plays the gun and camera controls as a player would, then reads the state those inputs change.
 * Game.Fire taps the fire button and Press taps textured OnGUI buttons. The tests read
 * PlayerRotation, PlayerProperties and the camera on the Main Camera. Most tests run level 5 or 2,
 * waiting for enemies or the GUI before shooting; the gunner-mode tests run level 1. Targets are
 * plain boxes placed ahead of the camera and retagged between shots, so one object covers each
 * tag's handling.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Looked up on every use, since each Game.Start loads a new scene and with it a new Main
    /// Camera.
    /// </summary>
    static PlayerRotation Gun { get { return Game.Get<PlayerRotation>("Main Camera"); } }

    // a box with that tag straight ahead of the camera
    static GameObject Target(string tag, float distance)
    {
        // The box goes distance units along world +z from the camera, which is straight ahead only
        // while the camera faces +z; no test drags before placing one. Its BoxCollider keeps the
        // default size of 1.
        GameObject target = new GameObject("Target") { tag = tag };
        target.AddComponent<BoxCollider>();
        target.AddComponent<Animation>();
        target.transform.position = Game.Find("Main Camera").transform.position + new Vector3(0, 0, distance);
        return target;
    }

    [Fact]
    public void FireButtonShootsWhatTheCentreRayHitsAndTwoHitsKillAnEnemy1()
    {
        Game.Start(5);
        // After 5.2 s the first jet is in the centre ray. The first shot plays the knock-back
        // animation and the second, 0.2 s later, one of two death animations; 1.5 s after that the
        // jet is destroyed.
        Game.Wait(5.2f);
        GameObject jet = Game.All("Jet1(Clone)")[0];
        float height = Game.Find("Main Camera").transform.position.y;
        Game.Fire();
        Assert.True(jet.animation.IsPlaying("Recovery_knocked_backward"));
        Game.Wait(0.2f);
        Game.Fire();
        Assert.True(jet.animation.IsPlaying("Dayingonbelt") || jet.animation.IsPlaying("Daying_on_back"));
        Game.Wait(1.5f);
        Assert.True(jet == null);
        // Shooting must leave the camera's height unchanged.
        Assert.Equal(height, Game.Find("Main Camera").transform.position.y);
    }

    [Fact]
    public void PistolReloadsAfterEightRounds()
    {
        Game.Start(5, "SelectedGun=1");
        // Seven shots a second apart leave one round of the pistol's eight. The eighth shot
        // empties it, and the counter is back at 8 with the reload animation playing.
        for (int i = 0; i < 7; i++)
        {
            Game.Fire();
            Game.Wait(1);
        }
        Assert.Equal(1, Gun.DplayerGunBurst);
        Game.Fire();
        Assert.Equal(8, Gun.DplayerGunBurst);
        Assert.True(Gun.SPlayerProperties.GunTT.animation.IsPlaying("TTReload"));
    }

    [Fact]
    public void MachineGunReloadsForFourSecondsEveryThirtyRoundsUntilTheReserveIsEmpty()
    {
        Game.Start(5);
        // Each burst is 30 shots 0.1 s apart plus one more that triggers the reload. From a
        // reserve of 90, countReload reads 60, 30 and 0 after bursts 1 to 3. After burst 4 nothing
        // is left, so playerGunBurst stays 0 too. Each 4 s wait lets a reload finish.
        for (int burst = 1; burst <= 4; burst++)
        {
            for (int i = 0; i < 30; i++)
            {
                Game.Fire();
                Game.Wait(0.1f);
            }
            Game.Fire();
            Assert.Equal(burst < 4 ? 30 : 0, Gun.playerGunBurst);
            Assert.Equal(burst < 4 ? 90 - 30 * burst : 0, Gun.countReload);
            if (burst == 1)
            {
                // Pressing the gun switch during the first reload must leave the machine gun
                // shown.
                Game.Press("texDifGun"); // no switch while it reloads
                Assert.True(Gun.SPlayerProperties.GunMachine.activeSelf);
            }
            Game.Wait(4);
        }
    }

    [Fact]
    public void RocketsBlowUpATankAndTheHelicopterAndRunOutAfterTwo()
    {
        Game.Start(4);
        Game.Wait(3.2f);
        // Tank index 2 is the one the first rocket is expected to hit. The soldiers are killed and
        // every tank's MiniTankAI is switched off, so their AI does not run during the shots.
        GameObject tank = Game.All("Tank(Clone)")[2], heli = Game.All("Apache(Clone)")[0];
        Game.Kill("Soldier");
        foreach (GameObject t in Game.All("Tank(Clone)")) t.GetComponent<MiniTankAI>().enabled = false;
        Game.Wait(0.5f);
        Game.Press("texRL");
        Game.Fire();
        Game.Press("texSecGun");
        GameObject box = Target("Untagged", 5);
        // A gun shot during the rocket's flight must not destroy the box five units ahead, while
        // the rocket still removes the tank.
        Game.Fire(); // another shot while the rocket flies
        Game.Wait(0.6f);
        Assert.True(tank == null);
        Assert.True(box != null);
        UnityEngine.Object.Destroy(box);
        Game.Press("texRL");
        Game.Wait(1);
        // The helicopter is moved to (0, 1, 15) so the second rocket meets it. A third Fire after
        // that adds no RLRocket clone.
        heli.transform.position = new Vector3(0, 1, 15);
        Game.Fire();
        Game.Wait(0.6f);
        Assert.True(heli == null);
        Game.Wait(1);
        int rockets = Game.All("RLRocket(Clone)").Length;
        Game.Fire();
        Assert.Equal(rockets, Game.All("RLRocket(Clone)").Length);
    }

    [Fact]
    public void ShotsAreHandledByTheTagOfWhatTheyHit()
    {
        Game.Start(5);
        PlayerProperties player = Gun.SPlayerProperties;
        GameObject target = Target("traffic", 5);
        Game.Fire();
        // A hit on a traffic-tagged object costs the player one health point, 1000 to 999.
        Assert.Equal(999, player.playerHealth);
        target.tag = "Health";
        player.playerHealth = 500;
        Game.Wait(0.2f);
        Game.Fire();
        // A Health-tagged target refills health from 500 to 1000 and is switched off. The bar
        // returns to its full width of 239 / 1.18, about 202.5 units.
        Assert.Equal(1000, player.playerHealth);
        Assert.Equal(239 / 1.18f, GUI.drawn.First(d => d.what == "clockFG").rect.width, 2); // a full bar again
        Assert.False(target.activeSelf);
        target.SetActive(true);
        target.tag = "Container";
        Game.Wait(0.2f);
        Game.Fire();
        // The effect appears at the hit point on the box's near face, 0.5 in front of its centre:
        // half the default collider size of 1.
        Assert.Equal(target.transform.position.z - 0.5f, Game.All("Effect(Clone)").Last().transform.position.z, 3);
        target.tag = "female";
        Game.Wait(0.2f);
        Game.Fire();
        // Shooting a female-tagged target fails the level.
        Assert.True(Game.Active("FailPanel"));
    }

    [Fact]
    public void SideButtonsSwitchAndRememberTheGunAndTheSniperButtonZoomsInAndBack()
    {
        Game.Start(2);
        Game.Wait(0.1f);
        // A first run with no saved gun stores 2 and shows GunMachine. The second Start saves
        // SelectedGun=1, which shows GunTT instead.
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedGun")); // a first run keeps the machine gun that it shows
        Assert.True(Gun.SPlayerProperties.GunMachine.activeSelf);
        Game.Start(2, "SelectedGun=1");
        Game.Wait(0.1f);
        PlayerProperties props = Gun.SPlayerProperties;
        Assert.True(props.GunTT.activeSelf);
        Assert.False(props.GunMachine.activeSelf);
        Game.Press("texSecGun");
        Assert.True(props.GunMachine.activeSelf);
        Assert.False(props.GunTT.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedGun"));
        // The sniper button toggles the field of view between 10 and 40, along with the scope
        // overlay, read after one more frame.
        Game.Press("texSnipper");
        Engine.Frame();
        Assert.Equal(10, Gun.camera.fieldOfView);
        Assert.True(Game.Drawn("scope"));
        Game.Press("texSnipper");
        Engine.Frame();
        Assert.Equal(40, Gun.camera.fieldOfView);
        Assert.False(Game.Drawn("scope"));
    }

    [Fact]
    public void HealthBarFollowsHealthThePauseDialogWorksAndTheLevelFailsAtZero()
    {
        Game.Start(2);
        Game.Wait(0.1f);
        Game.Send("Main Camera", "ReduceHealth", 500);
        Game.Send("Main Camera", "ReduceHealth2", 100f);
        Engine.Frame();
        // Health falls by 500 and then 100, to 400, so the bar is 400 / 1000 of 239 / 1.18, about
        // 81 units.
        Assert.Equal(400 / 1000f * 239 / 1.18f, GUI.drawn.First(d => d.what == "clockFG").rect.width, 2);
        Game.Press("texPause");
        Assert.True(PlayerRotation.isPause);
        Game.Press("texResume");
        Assert.False(PlayerRotation.isPause);
        // Press looks buttons up among what OnGUI drew, so a frame passes after resuming before
        // texPause is looked up again.
        Engine.Frame();
        Game.Press("texPause");
        Game.Press("texRestart");
        Game.Wait(0.1f);
        // Restart from the pause dialog reloads the level with full health. Losing all 1000 then
        // shows the fail panel.
        Assert.Equal(1000, Gun.SPlayerProperties.playerHealth);
        Game.Send("Main Camera", "ReduceHealth", 1000);
        Engine.Frame();
        Assert.True(Game.Active("FailPanel"));
        Game.Start(2);
        Game.Wait(0.1f);
        Game.Press("texPause");
        // The pause dialog's menu button goes to the loading screen.
        Game.Press("texMenu");
        Assert.True(Game.Active("Loading"));
    }

    [Fact]
    public void DraggingTurnsTheCameraWithinItsLimitsAndSlowerInSniperView()
    {
        Game.Start(2);
        Game.Wait(0.1f);
        MouseLock look = Game.Get<MouseLock>("Main Camera");
        // A 40-unit horizontal drag turns the yaw by 20 degrees, half a degree per unit. A
        // 100-unit vertical drag leaves the pitch at 340, 20 degrees from level. In sniper view
        // the same 40 units add only 12 degrees, 20 to 32; with zoom off they add 20 again, 32 to
        // 52.
        Input.Drag(40, 0);
        Engine.Frame();
        Assert.Equal(20, look.transform.eulerAngles.y, 1);
        Input.Drag(0, 100);
        Engine.Frame();
        Assert.Equal(340, look.transform.eulerAngles.x, 1);
        Game.Press("texSnipper");
        Input.Drag(40, 0);
        Engine.Frame();
        Assert.Equal(32, look.transform.eulerAngles.y, 1);
        Game.Press("texSnipper");
        Input.Drag(40, 0);
        Engine.Frame();
        Assert.Equal(52, look.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void GunnerModeScoresHitsWithAMuzzleFlashAndSavesTheBestScoreAtDeath()
    {
        Game.Start(1);
        // Gunner mode is left 18 s before shooting. A hit scores 10, and the muzzle flash is on in
        // the frame after the shot and off in the one after that.
        Game.Wait(18);
        Renderer flash = Game.Get<Renderer>("MuzzleFlash");
        Game.Fire();
        Assert.True(Game.Drawn("Score : 10"));
        Engine.Frame();
        Assert.True(flash.enabled);
        Engine.Frame();
        Assert.False(flash.enabled);
        // Setting MAX_HEALTH to 0 ends the run: the game-over background is drawn, the score is
        // saved as bestScore and the fail panel shows. A later run scoring 10 against a saved 30
        // keeps 30.
        GameManager.MAX_HEALTH = 0;
        Engine.Frame();
        Assert.True(Game.Drawn("game-over-bg"));
        Assert.Equal(10, PlayerPrefs.GetInt("bestScore"));
        Assert.True(Game.Active("FailPanel"));
        Engine.Frame();
        Assert.True(Game.Drawn("game-over-bg")); // the death screen stays, and its buttons work
        Game.Press("texRestart");
        Game.Wait(0.1f);
        Assert.False(Game.Active("FailPanel"));
        Game.Start(1, "bestScore=30");
        Game.Wait(18);
        Game.Fire();
        GameManager.MAX_HEALTH = 0;
        Engine.Frame();
        Assert.Equal(30, PlayerPrefs.GetInt("bestScore"));
    }

    [Fact]
    public void GunnerModeCallsOutWithSoundOnAndShakeStartsTheHeadbobber()
    {
        Game.Start(1, "SoundOn=True");
        AudioSource voice = Game.Get<AudioSource>("Main Camera");
        // With SoundOn set, the camera's voice plays CircleBack by 1.1 s and TooManyOfThem by 19.1
        // s.
        Game.Wait(1.1f);
        Assert.Equal("CircleBack", voice.lastPlayed.name);
        Game.Wait(18);
        Assert.Equal("TooManyOfThem", voice.lastPlayed.name);
        Headbobber bobber = Game.Get<Headbobber>("Main Camera");
        // shake is sent until the headbobber turns on, at most 50 times, so the test holds however
        // many calls that takes. Once on, the bobber moves the camera's height within 0.1 s.
        for (int i = 0; i < 50 && !bobber.enabled; i++) Game.Send("Main Camera", "shake");
        Assert.True(bobber.enabled);
        float y = bobber.transform.position.y;
        Game.Wait(0.1f);
        Assert.NotEqual(y, bobber.transform.position.y);
    }

    [Fact]
    public void GunnerModeGuiHidesZoomsPausesAndTowerAndRoofAnswerShots()
    {
        Game.Start(1);
        AudioSource sound = Game.Get<AudioSource>("Main Camera");
        // A Tower hit plays the Metal sound and a Roof hit the Concrete sound. After both hits
        // exactly one Effect clone is left.
        Target("Tower", 5);
        Game.Fire();
        Assert.Equal("Metal", sound.lastPlayed.name);
        Game.Kill("Target");
        Target("Roof", 5);
        Game.Wait(0.2f);
        Game.Fire();
        Assert.Equal("Concrete", sound.lastPlayed.name);
        Assert.Single(Game.All("Effect(Clone)"));
        Game.Send("Main Camera", "HideGui");
        Engine.Frame();
        // HideGui stops the sniper button and the score label from being drawn until ShowGui.
        // After that, zooming gives a field of view of 10, and pausing draws texResume, which
        // clears GameManager.isPause.
        Assert.False(Game.Drawn("texSnipper") || Game.Drawn("Score : 0"));
        Game.Send("Main Camera", "ShowGui");
        Engine.Frame();
        Game.Press("texSnipper");
        Engine.Frame();
        Assert.Equal(10, sound.GetComponent<Camera>().fieldOfView);
        Game.Press("texPause");
        Engine.Frame();
        Assert.True(Game.Drawn("texResume"));
        Game.Press("texResume");
        Assert.False(GameManager.isPause);
    }
}
