/*
 * Drives the menu scene and the level flow through the Game helper and checks what each scene
 * shows, saves and logs. Game.Start begins every test with a fresh run, clearing preferences and
 * fixing the random seed. Wait or Frame then advance time, and SendMessage calls named after the
 * canvas's button handlers poke the UI. The tests share static game state, so they rely on the
 * assembly-wide setting that turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuShowsLoadingForFiveSecondsThenTheMainMenuAndTheDoneLevels()
    {
        // The three saved level values are expected to map to the images Stage1, Lock and Stage3,
        // in that order.
        Game.Start(0, "Level1=2", "Level2=9", "Level3=4");
        // Waiting 4.9 s and then 5.1 s in total brackets the five-second loading screen from
        // either side.
        Game.Wait(4.9f);
        Assert.True(Game.Active("Loading"));
        Assert.False(Game.Active("MainMenu"));
        Game.Wait(0.2f);
        Assert.False(Game.Active("Loading"));
        Assert.True(Game.Active("MainMenu"));
        Assert.Contains("Ad: Unity Ads video", Engine.log);
        Assert.Equal(new[] { "Stage1", "Lock", "Stage3" }, new[] { 1, 2, 3 }.Select(i => Game.Get<Image>("LevelImage" + i).sprite.name));
    }

    [Fact]
    public void LevelSelectLoadsAnUnlockedLevelAndNothingForALockedOne()
    {
        Game.Start(0, "Level1=2");
        Game.Wait(5.1f);
        Game.Send("Canvas", "Play");
        Assert.True(Game.Active("SelectionPanel"));
        Assert.False(Game.Active("MainMenu"));
        // Pressing level 3 shows its task panel, but LevelSelect then loads nothing: Task3 is
        // still active after it.
        Game.Send("Canvas", "LevelPressed", 3);
        Game.Send("Canvas", "LevelSelect");
        Game.Wait(0.1f);
        Assert.True(Game.Active("Task3"));
        Game.Send("Canvas", "LevelPressed", 2);
        Assert.True(Game.Active("Task2"));
        Assert.False(Game.Active("Task3"));
        Game.Send("Canvas", "LevelSelect");
        Game.Wait(0.1f);
        // Find returns null because the loaded level has no selection panel at all, not merely an
        // inactive one.
        Assert.Null(Game.Find("SelectionPanel"));
        Assert.True(Game.Active("Level2"));
    }

    [Fact]
    public void MenuExtrasMuteTheMusicOpenAddressesAndHandleEscapeAndQuit()
    {
        Game.Start(0);
        Game.Wait(5.1f);
        // With nothing saved, the run stores SoundOn as "True". Each Music message then flips the
        // mute, the saved string and the sound sprite together.
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Game.Send("Canvas", "Music");
        Assert.True(Game.Get<AudioSource>("Music").mute);
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("SoundOff", Game.Get<Image>("Sound").sprite.name);
        Game.Send("Canvas", "Music");
        Assert.False(Game.Get<AudioSource>("Music").mute);
        Assert.Equal("SoundOn", Game.Get<Image>("Sound").sprite.name);
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Game.Send("Canvas", "More", "https://example.org/games");
        Assert.Contains("OpenURL: https://example.org/games", Engine.log);
        Game.Key(KeyCode.Escape);
        Assert.True(Game.Active("QuitPanel"));
        Game.Send("Canvas", "DontQuit");
        Assert.False(Game.Active("QuitPanel"));
        Game.Send("Canvas", "Play");
        // Escape on the selection panel goes back to the main menu instead of opening the quit
        // panel.
        Game.Key(KeyCode.Escape);
        Assert.True(Game.Active("MainMenu"));
        Assert.False(Game.Active("SelectionPanel"));
        Game.Send("Canvas", "Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelCountsItsEnemiesDownOnScreenAndCompletesAtZero()
    {
        Game.Start(7);
        Assert.True(Game.Active("Level7"));
        Assert.False(Game.Active("Level2"));
        Text remaining = Game.Get<Text>("Remaining");
        Assert.Equal("2", remaining.text);
        Game.Wait(1);
        // Destroy takes effect at the end of the frame, so the counter reads 1 only after
        // Engine.Frame. Kill then removes the last rifle.
        Object.Destroy(Game.All("Rifle")[0]);
        Engine.Frame();
        Assert.Equal("1", remaining.text);
        Assert.False(Game.Active("CompletePanel"));
        Game.Kill("Rifle");
        Assert.Equal("0", remaining.text);
        Assert.True(Game.Active("CompletePanel"));
        // Finishing level 7 is expected to save 8 under the key Level7.
        Assert.Equal(8, PlayerPrefs.GetInt("Level7"));
        Game.Send("Canvas", "MainMenu");
        Engine.Frame();
        Assert.True(Game.Active("Loading"));
    }

    [Fact]
    public void TheFirstOutcomeDecidesTheLevelAndRetryStartsItAgain()
    {
        Game.Start(2);
        // fail arrives first, so the later complete changes nothing. Level2 stays at 0, which
        // GetInt returns for a key that DeleteAll cleared.
        Game.Send("Canvas", "fail");
        Game.Send("Canvas", "complete");
        Assert.True(Game.Active("FailPanel"));
        Assert.False(Game.Active("CompletePanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Game.Send("Canvas", "Retry");
        Game.Wait(0.04f);
        Assert.False(Game.Active("FailPanel"));
        Assert.True(Game.Active("Level2"));
    }

    [Fact]
    public void MoveCameraButtonGlidesTheCameraFromTheFirstWaypointToTheSecond()
    {
        Game.Start(0);
        Transform camera = Game.Find("Main Camera").transform;
        // After 5 s the camera is expected near z = -5, and after 11 s exactly at z = 0.
        Game.Press("Move Camera");
        Game.Wait(5);
        Assert.InRange(camera.position.z, -5.1f, -4.9f);
        Game.Wait(6);
        Assert.Equal(0, camera.position.z, 3);
    }
}
