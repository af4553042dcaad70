// The rules, branches and error paths that the jobs rest on.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the game's rules and failure paths by driving the running game through the GameTest
/// helpers (Start, Enter, Do) and then reading its static state, saved PlayerPrefs and the test ad
/// objects. Most tests start a session, change one value such as the score, the ball's position or
/// its velocity, advance a counted number of frames and assert on the result. Saved progress is a
/// string of 'u' and other letters, one per stage. Page changes are given 41 frames so a 40-frame
/// fade-out has finished before the next click.
/// </summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(1 / 24f, 0.5f, 0.75f, 0.375f, 0.25f)]
    [InlineData(5 / 24f, 0.5f, 0.625f, 0.75f, 0.25f)]
    [InlineData(9 / 24f, 0.5f, 0.25f, 0.75f, 0.375f)]
    [InlineData(13 / 24f, 0.5f, 0.25f, 0.625f, 0.75f)]
    [InlineData(17 / 24f, 0.5f, 0.375f, 0.25f, 0.75f)]
    [InlineData(21 / 24f, 0.5f, 0.75f, 0.25f, 0.625f)]
    [InlineData(1f, 0.5f, 0.5f, 0.5f, 0.5f)]
    [InlineData(0.3f, 0f, 0f, 0f, 0f)]
    public void Hsl2RgbBlendsEachSextantAndLeavesGrayOrBlackOutsideThem(float h, float l, float r, float g, float b)
    {
        // With saturation and lightness both 0.5, each sextant row expects channels between 0.25
        // and 0.75. For example, h = 1/24 puts green a quarter of the way from 0.25 to 0.75,
        // giving 0.375. The h = 1 row expects plain gray, and the l = 0 row expects black.
        Color c = UIManager.HSL2RGB(h, 0.5f, l);
        // Alpha is expected to stay 1, and channels are compared within 1e-4 so float rounding
        // does not fail the row.
        Assert.Equal(new[] { r, g, b, 1 }, new[] { c.r, c.g, c.b, c.a }, new Near());
    }

    [Fact]
    public void DataSaveStoresItsDefaultsOnFirstReadAndStagesAsUnlockedOrLocked()
    {
        Start(menu: false);
        Assert.False(PlayerPrefs.HasKey("Levels"));
        // Reading DataSave.levels writes the default twelve-letter string, with only the first
        // stage unlocked.
        Assert.Equal(new[] { true, false }, DataSave.levels[0..2]);
        Assert.Equal("ulllllllllll", PlayerPrefs.GetString("Levels"));
        Assert.True(DataSave.sound && DataSave.Ads);
        Assert.Equal(0, DataSave.best);
        Assert.True(PlayerPrefs.HasKey("Sound") && PlayerPrefs.HasKey("AdsNo") && PlayerPrefs.HasKey("Best"));
        // Writing the key directly shows that each read re-parses the stored string: 'u' reads as
        // unlocked, and any other letter such as 'x' reads as locked.
        PlayerPrefs.SetString("Levels", "uxuuuuuuuuuu");
        Assert.Equal(new[] { true, false, true }, DataSave.levels[0..3]);
    }

    [Fact]
    public void TheScoreSwitchesLevelsEverySecondPointKeepingTheLastAndItsCountCompletesTheStage()
    {
        Start();
        PlayerPrefs.SetString("Levels", "ullllullllul");
        Enter(5);
        // A score of 4 selects levels[1], and a score of 30 selects levels[8], because scores past
        // the end keep the last level active.
        Game.score = 4;
        Assert.Same(Game.levels[1], Game.active_level);
        Game.score = 12;
        // Completion needs 13 points; 12 is still one short.
        Assert.False(Game.succes);
        Game.score = 13;
        Assert.True(Game.succes);
        Assert.Equal("ulllluullluu", PlayerPrefs.GetString("Levels"));
        // This goes back to the level menu and enters stage 10, which the seeded string already
        // unlocked.
        Do("frames 41", "click goLevels", "frames 41", "click levels 10", "frames 41");
        Game.score = 30;
        Assert.Same(Game.levels[8], Game.active_level);
    }

    [Fact]
    public void APlatformScoresOnlyOnceInARow()
    {
        Start();
        Enter(0);
        Vector3 platform = ((GameObject)Game.blocks[1]).transform.position;
        // A near-zero horizontal speed lets the ball fall and bounce straight onto the same
        // platform again and again.
        Game.ball_ph.u_x = 0.0001f;
        Game.ball.transform.position = platform + new Vector3(0, 1, 0);
        Do("frames 300");
        // Over 300 frames of bouncing, the score rises only once.
        Assert.Equal(1, Game.score);
        Game.ball.transform.position = ((GameObject)Game.blocks[0]).transform.position + new Vector3(0, 1, 0);
        Do("frames 120");
        Assert.Equal(2, Game.score);
        // Returning to block 1 after block 0 scores again, so only consecutive hits on the same
        // platform are ignored.
        Game.ball.transform.position = ((GameObject)Game.blocks[1]).transform.position + new Vector3(0, 1, 0);
        Do("frames 120");
        Assert.Equal(3, Game.score);
    }

    [Fact]
    public void FallingTwentyBelowTheLineThroughTheLastPlatformFailsTheStage()
    {
        Start();
        Enter(0);
        Vector3 last = ((GameObject)Game.blocks[Game.blocks.Count - 1]).transform.position;
        // This slope reproduces the line through the last platform, so the ball can be placed 10
        // units to its right at a chosen depth below it.
        float slope = -Game.upward_speed * 100 / (Game.ball_ph.u_x * 110);
        Game.ball.transform.position = new Vector3(last.x + 10, last.y + slope * 10 - 19.9f, 0);
        Do("frames 1");
        Assert.True(Game.game);
        Game.ball.transform.position = new Vector3(last.x + 10, last.y + slope * 10 - 20.1f, 0);
        Do("frames 1");
        Assert.False(Game.game);
    }

    [Fact]
    public void AGoFadesTheOldPageOutOver40FramesBeforeTheNewOneFadesIn()
    {
        Start();
        Do("click play", "frames 20");
        Assert.Equal("LevelMenu", Page);
        // Halfway through the fade-out, the old page's button is at alpha 0.5 and the new page is
        // not yet active.
        Assert.Equal(0.5f, Ui.play.image.color.a);
        Assert.False(Ui.levels[0].gameObject.activeSelf);
        Do("frames 20");
        Assert.False(Ui.play.gameObject.activeSelf);
        Assert.True(Ui.levels[0].gameObject.activeSelf);
        Do("frames 19");
        Assert.Equal(0.5f, Ui.levels[0].image.color.a);
    }

    [Fact]
    public void AnInterstitialShowsThePreloaderUntilItAnswersAndPausesAudioWhileOpen()
    {
        Start();
        GameObject preloader = AdManager.SharedManager.preloader;
        Assert.False(preloader.activeSelf);
        List<InterstitialEvent> events = new List<InterstitialEvent>();
        AdManager.SharedManager.ShowInterstitial(events.Add);
        Assert.True(preloader.activeSelf);
        Do("frames 1");
        Assert.False(preloader.activeSelf);
        // One frame later the preloader is gone and audio is paused while the interstitial is
        // open.
        Assert.True(AudioListener.pause);
        Do("frames 60");
        Assert.False(AudioListener.pause);
        // The recorded events are OPENED, then LOADED, then CLOSED.
        Assert.Equal(new[] { InterstitialEvent.OPENED, InterstitialEvent.LOADED, InterstitialEvent.CLOSED }, events);
        GoogleMobileAdsManager.Instance.RequestInterstitial();
        Do("frames 1");
        // A null callback is accepted and still pauses audio.
        AdManager.SharedManager.ShowInterstitial(null);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void AfterTheBannerIsDestroyedShowingItRequestsANewOne()
    {
        Start();
        BannerView first = BannerView.last;
        GoogleMobileAdsManager.Instance.DestroyBanner();
        GoogleMobileAdsManager.Instance.ShowBanner();
        Assert.NotSame(first, BannerView.last);
        Assert.True(BannerView.last.showing);
    }

    [Fact]
    public void ARewardedVideoCallsBackAfterTheRewardAndAnotherIsLoaded()
    {
        Start();
        bool watched = false;
        AdManager.SharedManager.ShowRewardedVideo(() => watched = true);
        Assert.True(AudioListener.pause);
        Assert.False(watched);
        Do("frames 60");
        Assert.True(watched);
        Assert.False(AudioListener.pause);
        Do("frames 1");
        // One frame after the reward, another video is already loaded.
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void AFailingRewardedLoadIsTriedLoadAttemptsTimesThenReportedFailed()
    {
        Start(menu: false);
        // Running 70 frames first lets the automatic loads fail before showing is requested.
        BlankAd.failLoads = true;
        Do("frames 70");
        List<RewardedVideoEvent> events = new List<RewardedVideoEvent>();
        GoogleMobileAdsManager.Instance.ShowRewardedVideo(events.Add);
        // Do returns the output of those frames, which is searched for the failure handler's name.
        string shown = Do("frames 5");
        Assert.Equal(3, Regex.Matches(shown, "HandleRewardBasedVideoFailedToLoad").Count);
        Assert.Equal(new[] { RewardedVideoEvent.FAILED }, events);
        Assert.False(GoogleMobileAdsManager.Instance.IsTryingToShowRewardedVideo());
    }

    [Fact]
    public void ABounceSendsTheBallUpScaledAndCappedAt015()
    {
        Start();
        Game.ball_ph.u_y = -0.1f;
        Game.ball_ph.Knock_top();
        // A bounce flips the sign and scales by 1.1, so -0.1 becomes 0.11, while -0.2 would become
        // 0.22 and is capped to 0.15.
        Assert.Equal(0.11f, Game.ball_ph.u_y, 5);
        Game.ball_ph.u_y = -0.2f;
        Game.ball_ph.Knock_top();
        Assert.Equal(0.15f, Game.ball_ph.u_y);
    }

    [Fact]
    public void ARotatedLevelTurnsTheCameraATenthAtATimeThenSnapsToItsTarget()
    {
        Start();
        Enter(0);
        GameController.RotatedLevel level = new GameController.RotatedLevel(new Vector3(0, 0, 180));
        Game.setActiveLevel(level);
        Do("frames 1");
        // The first frame turns 18 of the 180 degrees.
        Assert.Equal(18, Game.cam.transform.eulerAngles.z, 3);
        Do("frames 40");
        Assert.Equal(180, Game.cam.transform.eulerAngles.z);
        // Once on target, the level clears its update flag.
        Assert.False(level.update);
    }

    class Near : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-4; }
        /// <summary>
        /// A constant hash keeps any equality check on Equals, since values within tolerance would
        /// hash apart.
        /// </summary>
        public int GetHashCode(float f) { return 0; }
    }
}
