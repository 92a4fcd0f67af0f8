/*
 * Drives LevelHandler through simulated levels and checks what it sets up: the camera button,
 * train, stop point and barrier each level selects, the galaxy texture per mood, ad setup, the
 * timed speed-limit text, completion after enough time summed at the stop point, the order of ad
 * fallbacks, unlock rules and weather toggles. Time at the stop point is counted in frames through
 * the Stay helper, and 150 frames there is still one short of completing.
 */
using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelHandlerTests
{
    // One level of each block position 0 to 4: camera button, train, stop point, barrier.
    [Theory]
    [InlineData(1, 0, "Train1", 0f, 0f, 0f, 0f)]
    [InlineData(7, 1, "Train2", 265.56f, 830.15f, 260f, -90f)]
    [InlineData(13, 2, "Train3", 80.9f, 322.02f, 81.79f, 180f)]
    [InlineData(19, 3, "Train4", 149.37f, 352.29f, 144.17f, 270f)]
    [InlineData(25, 2, "Train3", 80.9f, 322.02f, 81.79f, 180f)]
    public void SetsTheLevelUpByItsPlaceInTheBlock(int level, int button, string train, float stopX, float stopZ, float barrierX, float barrierTurn)
    {
        Scene scene = Levels.Start(level, 0);
        LevelHandler handler = scene.Handler;

        // Filtering to active objects and comparing whole sequences means zero or several shown
        // buttons or trains fail, not just a wrong name.
        Assert.Equal(new[] { "CameraButton" + button }, handler.CameraButtons.Where(shown => shown.activeSelf).Select(shown => shown.name));
        Assert.Equal(new[] { train }, scene.Trains.Where(shown => shown.activeSelf).Select(shown => shown.name));
        // Floats are compared exactly, so these coordinates must equal what the handler assigns,
        // not a rounded form of it.
        Assert.Equal(stopX, scene.StopPoint.transform.position.x);
        Assert.Equal(stopZ, scene.StopPoint.transform.position.z);
        Assert.Equal(barrierX, handler.StopBarrier1.transform.position.x);
        Assert.Equal(barrierTurn, handler.StopBarrier1.transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void NoSavedLevelChangesNothing()
    {
        // Level 0 stands for no saved level, so the scene keeps its starting layout: every train
        // shown, every camera button hidden, the stop point at the origin.
        Scene scene = Levels.Start(0, 0);
        LevelHandler handler = scene.Handler;

        Assert.All(scene.Trains, train => Assert.True(train.activeSelf));
        Assert.All(handler.CameraButtons, button => Assert.False(button.activeSelf));
        Assert.Equal(new Vector3(), scene.StopPoint.transform.position);
    }

    // Moods 1 to 5 put Texture1 to Texture5 on the galaxy material; another keeps its own.
    [Theory]
    [InlineData(1, "Texture1")]
    [InlineData(2, "Texture2")]
    [InlineData(3, "Texture3")]
    [InlineData(4, "Texture4")]
    [InlineData(5, "Texture5")]
    [InlineData(6, "GalaxyTexture")]
    public void MoodPicksTheGalaxyTexture(int mood, string texture)
    {
        // Level 1 is held fixed so only the mood varies between cases.
        Scene scene = Levels.Start(1, mood);

        Assert.Equal(texture, scene.Handler.GalaxyMateria.GetTexture("_MainTex").name);
    }

    [Fact]
    public void StartSetsTheAdsUp()
    {
        // The ad messages below are read from the output captured while Start runs.
        string output = Levels.Output(() => Levels.Start(1, 1));

        Assert.Contains("AdMob: banner defaultBanner removed", output);
        Assert.Contains("AdMob: banner defaultBanner shown, Banner at TOP_LEFT", output);
        Assert.Contains("Heyzap: started", output);
        // Start must leave all three interstitial sources ready, so completion has something to
        // show.
        Assert.True(Admob.Instance().isInterstitialReady());
        Assert.True(Advertisement.IsReady());
        Assert.True(HZInterstitialAd.isAvailable());
    }

    // Start sets time running, and the speed-limit text hides after 6 s of game time.
    [Fact]
    public void SpeedLimitTextHidesAfterSixSeconds()
    {
        // Time is frozen first, so a timeScale of 1 afterwards proves Start itself restarts it.
        Time.timeScale = 0;
        Scene scene = Levels.Start(1, 1);
        Assert.Equal(1, Time.timeScale);

        // At 50 frames per game second, 6 s is frame 300: the text is still shown after 295 frames
        // and hidden by 305.
        Levels.Frames(295);
        Assert.True(scene.Handler.SpeedLimitText.activeSelf);
        Levels.Frames(10);
        Assert.False(scene.Handler.SpeedLimitText.activeSelf);
    }

    [Fact]
    public void FrozenTimeHoldsTheSpeedLimitText()
    {
        Scene scene = Levels.Start(1, 1);
        Levels.Frames(200);
        // After 200 frames (4 s) time stops, and the 300 frames that follow add no game time, so
        // the 6 s hide never comes.
        Time.timeScale = 0;
        Levels.Frames(300);

        Assert.True(scene.Handler.SpeedLimitText.activeSelf);
    }

    // The train waits at the stop point and the level completes at about 7 s, once:
    // the trigger goes off.
    [Fact]
    public void WaitingAtTheStopPointCompletesTheLevel()
    {
        Scene scene = Levels.Start(3, 2);
        int completedAt = 0;
        // The callback keeps only the first frame the panel is active, so a later re-show cannot
        // move completedAt.
        string output = Levels.Output(() => scene.Play(false, frame =>
        {
            if (completedAt == 0 && scene.Handler.LevelCmpltPanel.activeSelf)
            {
                completedAt = frame;
            }
        }));

        // 350 frames is 7 s at the same 50 frames per second.
        Assert.Equal(350, completedAt);
        Assert.False(scene.StopPoint.GetComponent<BoxCollider>().enabled);
        // Completion also shows a smart banner at the top center, uses up the Unity Ads placement,
        // unlocks level 4 and freezes time.
        Assert.Contains("AdMob: banner defaultBanner shown, SmartBanner at TOP_CENTER", output);
        Assert.False(Advertisement.IsReady());
        Assert.Equal("T", PlayerPrefs.GetString("Level_unlock4"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TimeIsSummedAcrossVisits()
    {
        Scene scene = Levels.Start(3, 2);
        GameObject train = scene.ActiveTrain;
        // 100 frames inside, 100 outside, then 50 inside gives 150 counted frames; one more stay
        // frame completes. Time outside is therefore neither counted nor a reset.
        Stay(scene, train, 100);
        Levels.Frames(100);
        Stay(scene, train, 50);
        Assert.False(scene.Handler.LevelCmpltPanel.activeSelf);

        Stay(scene, train, 1);
        Assert.True(scene.Handler.LevelCmpltPanel.activeSelf);
    }

    [Fact]
    public void OnlyThePlayerTrainCounts()
    {
        Scene scene = Levels.Start(3, 2);
        // The wagon has its own collider and stays 300 frames, twice what is needed, yet must not
        // count because it is not the active train.
        GameObject other = new GameObject("Wagon");
        other.AddComponent<BoxCollider>();
        Stay(scene, other, 300);

        Assert.False(scene.Handler.LevelCmpltPanel.activeSelf);
    }

    // Only the first ready of Unity Ads, Heyzap interstitial, Heyzap video and AdMob interstitial
    // is shown; with none ready none is, and the level still completes.
    [Theory]
    [InlineData(true, true, true, true, 0)]
    [InlineData(false, true, true, true, 1)]
    [InlineData(false, false, true, true, 2)]
    [InlineData(false, false, false, true, 3)]
    [InlineData(false, false, false, false, -1)]
    public void ShowsTheFirstReadyAd(bool unity, bool interstitial, bool video, bool admob, int shown)
    {
        Scene scene = Levels.Start(3, 2);
        // ready holds the expected availability after completion; only the ad that gets shown
        // should turn unavailable.
        bool[] ready = { unity, interstitial, video, admob };
        Advertisement.Ready = unity;
        HZInterstitialAd.Available = interstitial;
        HZVideoAd.Available = video;
        Admob.Instance().InterstitialReady = admob;
        // 151 stay frames is the smallest count that completes, as the summed-time test shows.
        Stay(scene, scene.ActiveTrain, 151);

        // -1 means nothing was ready, so every flag stays false and completion must still happen.
        if (shown >= 0)
        {
            ready[shown] = false;
        }
        Assert.Equal(ready, new[] { Advertisement.IsReady(), HZInterstitialAd.isAvailable(), HZVideoAd.isAvailable(), Admob.Instance().isInterstitialReady() });
        Assert.True(scene.Handler.LevelCmpltPanel.activeSelf);
    }

    // For every level the next one unlocks, but for levels 5, 10, 15, 20 and 25.
    [Fact]
    public void UnlocksTheNextLevelButAtTheEndOfABlock()
    {
        // Start(0, 0) only supplies a handler; each pass clears the saved prefs and sets Level, so
        // LevelManager sees one level alone.
        LevelHandler handler = Levels.Start(0, 0).Handler;
        for (int level = 1; level <= 25; level++)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Level", level);
            handler.LevelManager();

            // Keys 1 to 27 are scanned for "T", so an extra unlock fails too: level 4 must unlock
            // only Level_unlock5, and level 5 must unlock none.
            string[] unlocked = Enumerable.Range(1, 27).Where(next => PlayerPrefs.GetString("Level_unlock" + next) == "T").Select(next => "Level_unlock" + next).ToArray();
            Assert.Equal(level % 5 == 0 ? new string[0] : new[] { "Level_unlock" + (level + 1) }, unlocked);
        }
    }

    [Fact]
    public void NightTogglesOnOddClicks()
    {
        LevelHandler handler = Levels.Start(1, 1).Handler;
        // Odd clicks switch to the night skybox, dim the ambient light to 0.2 and turn the
        // headlights on; even clicks set 1 and turn them off.
        handler.NightSkyboxClick();
        Assert.Same(handler.NightSkybox, RenderSettings.skybox);
        Assert.Equal(0.2f, RenderSettings.ambientIntensity);
        Assert.All(handler.HeadLights, light => Assert.True(light.activeSelf));

        handler.NightSkyboxClick();
        Assert.Equal(1f, RenderSettings.ambientIntensity);
        Assert.All(handler.HeadLights, light => Assert.False(light.activeSelf));

        handler.NightSkyboxClick();
        Assert.Equal(0.2f, RenderSettings.ambientIntensity);
    }

    [Fact]
    public void SnowTogglesOnOddClicks()
    {
        LevelHandler handler = Levels.Start(1, 1).Handler;
        handler.OnClickSnow();
        Assert.True(handler.Snow.activeSelf);
        handler.OnClickSnow();
        Assert.False(handler.Snow.activeSelf);
        handler.OnClickSnow();
        Assert.True(handler.Snow.activeSelf);
    }

    // Rain keeps its own counter.
    [Fact]
    public void RainTogglesOnItsOwnCounter()
    {
        LevelHandler handler = Levels.Start(1, 1).Handler;
        // Snow is clicked first, so a shared counter would make this rain click an even one; snow
        // staying on after rain toggles off shows neither changes the other.
        handler.OnClickSnow();
        handler.OnClickRain();
        Assert.True(handler.Rain.activeSelf);
        handler.OnClickRain();
        Assert.False(handler.Rain.activeSelf);
        Assert.True(handler.Snow.activeSelf);
    }

    private static void Stay(Scene scene, GameObject train, int frames)
    {
        // Each step advances a frame before reporting the stay, so every call counts one frame of
        // time, and a count of 0 does nothing.
        for (int frame = 0; frame < frames; frame++)
        {
            Levels.Frames(1);
            scene.Stay(train);
        }
    }
}
