// One test for each job in shared/JOBS.md, started as the example starts the game.
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>
/// Do returns only the text logged during its own commands, so each Contains or DoesNotContain
/// check looks at that step alone, never at output from earlier steps.
/// </summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The two rows are a 9:16 and a 3:4 screen (0.5625 = 9/16, 0.75 = 3/4), and each expects its
    /// own first x for the ball and its own camera field of view.
    /// </summary>
    [Theory]
    [InlineData(0.5625f, -175f, 60f)]
    [InlineData(0.75f, -222f, 75f)]
    public void SplashWalksTheBallOverTheFillingBarThenLoadsTheGame(float aspect, float firstX, float fieldOfView)
    {
        // With menu: false, Start skips its 120 frames, so the splash can be checked from its
        // first frame.
        Start(aspect, menu: false);
        Do("frames 1");
        Assert.Equal(firstX, GameObject.Find("LoadingBall").transform.localPosition.x);
        Assert.Equal(fieldOfView, Camera.main.fieldOfView);
        // After 31 frames in all, the bar is only required to be between 0.2 and 0.8 full, which
        // leaves the exact fill rate free.
        Do("frames 30");
        Assert.InRange(GameObject.Find("LoadingBar").GetComponent<Image>().fillAmount, 0.2f, 0.8f);
        // UIManager must still be absent after 60 frames and present by 63, with the bar gone by
        // then. This pins the load to frames 61 to 63.
        Do("frames 29");
        Assert.Null(Ui);
        Do("frames 3");
        Assert.NotNull(Ui);
        Assert.Null(GameObject.Find("LoadingBar"));
    }

    [Fact]
    public void MainMenuFadesInCyclesItsHueAndItsButtonsClickAndLead()
    {
        // Frames are stepped one at a time until UIManager appears, so the fade timing below
        // counts from the menu's load rather than from the splash.
        Start(menu: false);
        while (Ui == null) Do("frames 1");
        // The play button is still translucent 38 frames later and opaque one frame after that, so
        // the fade-in must end on its 39th frame.
        Do("frames 38");
        Assert.True(Ui.play.image.color.a < 1);
        Do("frames 1");
        Assert.Equal(1, Ui.play.image.color.a);
        // The background colour of two successive frames must differ, which shows the hue moves
        // while the menu idles.
        Color hue = Camera.main.backgroundColor;
        Do("frames 1");
        Assert.NotEqual(hue, Camera.main.backgroundColor);
        // Clearing the recorded sounds first makes this button's click the only expected entry.
        AudioSource.played.Clear();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID", Do("click actions 0"));
        Assert.Equal(new[] { "button1" }, AudioSource.played);
        // Each page change in these tests is given 41 frames before Page is read.
        Do("click play", "frames 41");
        Assert.Equal("LevelMenu", Page);
    }

    [Fact]
    public void SoundButtonFlipsTheSettingVolumeAndSpriteAndSilencesTheGame()
    {
        Start();
        Do("click actions 3");
        // Sound off is saved as 0 under the Sound key and must also mute the music source.
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, MusicPlay.sharedPlayer.audioSource.volume);
        Assert.Equal("soundoff", Ui.actions[3].image.sprite.name);
        Do("click actions 3");
        Assert.Equal(1, MusicPlay.sharedPlayer.audioSource.volume);
        Assert.Equal("soundon", Ui.actions[3].image.sprite.name);
        // The third click leaves sound off for the stage, so the game sounds below are checked for
        // absence.
        Do("click actions 3");
        Enter(0);
        // An untapped 450-frame run must still score 1, the same one point the endless test sees
        // (46 becomes 47), while playing neither bounce nor fail.
        Do("frames 450");
        Assert.Equal(1, Game.score);
        Assert.DoesNotContain("bounce", AudioSource.played);
        Assert.DoesNotContain("fail", AudioSource.played);
    }

    [Fact]
    public void TutorialShowsTheTipForTheScreenAndGoesBackToItsStartingPage()
    {
        Start();
        Do("swipe 2");
        // The swipe 2 before opening must still leave the tutorial logging current Pg0, and a
        // further swipe 1 must log Pg1.
        string shown = Do("click actions 1", "frames 41");
        Assert.Equal("Tutorial", Page);
        // On the 9:16 screen only the first tip image and its button are shown; the 3:4 test below
        // checks the reverse.
        Assert.True(Ui.tutorialimage.gameObject.activeSelf && Ui.nextTip.gameObject.activeSelf);
        Assert.False(Ui.tutorialimage1.gameObject.activeSelf || Ui.nextTip1.gameObject.activeSelf);
        Assert.Equal(Ui.tutorialColor, Camera.main.backgroundColor);
        Assert.Contains("current Pg0", shown);
        Assert.Contains("current Pg1", Do("swipe 1"));
        Do("click nextTip", "frames 41");
        Assert.Equal("MainMenu", Page);
    }

    [Fact]
    public void TutorialOnA4By3ScreenShowsTheSecondTipAndPanel()
    {
        Start(0.75f);
        Do("swipe 2");
        string shown = Do("click actions 1", "frames 41");
        // On a 3:4 screen the second tip and its button are expected instead, with the button
        // still fading in (alpha below 1) after 41 frames.
        Assert.True(Ui.tutorialimage1.gameObject.activeSelf && Ui.nextTip1.gameObject.activeSelf);
        Assert.True(Ui.nextTip1.image.color.a < 1);
        Assert.False(Ui.tutorialimage.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("panel2"));
        Assert.Contains("hor_34. current pg0", shown);
        Do("click nextTip1", "frames 41");
        // GameObject.Find only sees active objects, so null here means panel2 was destroyed or
        // deactivated when the tutorial closed.
        Assert.Null(GameObject.Find("panel2"));
        Assert.Equal("MainMenu", Page);
    }

    [Fact]
    public void LevelMenuLetsOnlyUnlockedStagesBePressedAndLeadsBack()
    {
        Start();
        Do("click play", "frames 41");
        Assert.Equal("LevelMenu", Page);
        // On fresh saved data only stage 0 is interactable, and pressing stage 1 must leave the
        // page at LevelMenu.
        Assert.True(Ui.levels[0].interactable);
        Assert.All(Ui.levels.Skip(1), level => Assert.False(level.interactable));
        Do("click levels 1", "frames 41");
        Assert.Equal("LevelMenu", Page);
        Do("click toMainMenu", "frames 41");
        Assert.Equal("MainMenu", Page);
    }

    [Fact]
    public void StageZeroWithATapAfterEachBounceIsCompletedAndUnlocksTheNext()
    {
        Start();
        Enter(0);
        Assert.Equal(Game.colors[0], Camera.main.backgroundColor);
        AudioSource.played.Clear();
        // Bounce(5) waits 60 frames and taps, then four times waits 110 frames and taps: 60 + 4 ×
        // 110 = 500 frames. The 60 frames after that let the round end.
        Bounce(5);
        Do("frames 60");
        Assert.Equal(5, Game.score);
        Assert.Equal(5, AudioSource.played.Count(sound => sound == "bounce"));
        // The whole twelve-character Levels string is compared, not just one stage's entry.
        Assert.Equal("uullllllllll", PlayerPrefs.GetString("Levels"));
        Assert.Equal("GameOver", Page);
        Assert.True(Ui.joysmile.gameObject.activeSelf && Ui.completed.gameObject.activeSelf);
        Do("click nextLevel", "frames 41");
        Assert.Equal(1, Game.level_num);
        Assert.True(Game.game);
    }

    [Fact]
    public void GameOverAfterAFallShowsFailureAndLeadsToRetryOrTheLevels()
    {
        Start();
        Enter(0);
        Do("frames 450");
        Assert.Equal("GameOver", Page);
        Assert.True(Ui.sadsmile.gameObject.activeSelf && Ui.failed.gameObject.activeSelf);
        // After a loss nextLevel must not be pressable.
        Assert.False(Ui.nextLevel.interactable);
        Assert.Contains("fail", AudioSource.played);
        Do("click retry", "frames 41");
        Assert.Equal("GameUI", Page);
        Assert.True(Game.game);
        // Retry must restore the upward speed to exactly 0.0003, compared as a float without
        // tolerance.
        Assert.Equal(0.0003f, Game.upward_speed);
        Do("frames 450", "click goLevels", "frames 41");
        Assert.Equal("LevelMenu", Page);
    }

    [Fact]
    public void EndlessStageShowsTheScoreItsDigitsAndTheBestAndPostsTheBest()
    {
        Start();
        // All twelve stages are unlocked so that Enter(11) can press the last one, which ends on
        // the InfinityOver page.
        DataSave.levels = Enumerable.Repeat(true, 12).ToArray();
        Enter(11);
        // Starting from 46, the run's one point gives 47, so both digit sprites show, 4 then 7.
        Game.score = 46;
        Do("frames 450");
        Assert.Equal("InfinityOver", Page);
        Assert.Equal("47", Ui.inf_score.text);
        Assert.Equal("Best 47", Ui.inf_best.text);
        Assert.Equal("4", Ui.firstn.sprite.name);
        Assert.Equal("7", Ui.secondn.sprite.name);
        Assert.True(Ui.firstn.gameObject.activeSelf && Ui.secondn.gameObject.activeSelf);
        // The endless score must reach the best kept per board in Social.Local.boards.
        Assert.Equal(47, Local.boards["YOUR_LEADERBOARD_ID"]);
        Do("click inf_replay", "frames 41");
        Assert.Equal("GameUI", Page);
        // A second run scores only 1, so the best stays 47, the tens digit is hidden and the units
        // digit shows 1.
        Do("frames 450");
        Assert.Equal("1", Ui.inf_score.text);
        Assert.Equal("Best 47", Ui.inf_best.text);
        Assert.False(Ui.firstn.gameObject.activeSelf);
        Assert.Equal("1", Ui.secondn.sprite.name);
        Do("click inf_levels", "frames 41");
        // inf_levels must lead to the main menu, not the level menu, and hide the endless score.
        Assert.Equal("MainMenu", Page);
        Assert.False(Ui.inf_score.gameObject.activeSelf);
    }

    [Fact]
    public void LeaderboardButtonSignsInOnceThenShowsTheBoard()
    {
        Start();
        // Both clicks come before the frame in which sign-in answers, and only one authentication
        // check may be logged. After sign-in succeeds, the board list is logged, and a later click
        // goes straight to the board.
        string shown = Do("click lb", "click lb", "frames 1");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, "Checking user authentication"));
        Assert.Contains("Leaderboards: ", shown);
        Assert.Contains("User is Authenticated. Show Leaderboard", Do("click lb"));
    }

    [Fact]
    public void LeaderboardsLinkPostsTheBestScoreAndAfterARefusedSignInIsReadyAgainIn3Seconds()
    {
        Start();
        DataSave.best = 12;
        Local.refuse = true;
        // With sign-in refused, the failure must still show 179 frames after the press (1 + 178),
        // and the link must be ready again by frame 181.
        Do("mouseup LeaderboardsLink", "frames 1");
        Assert.Contains("(Failed to authenticate.)", Do("frames 178", "state"));
        Assert.Contains("(Ready.)", Do("frames 2", "state"));
        Local.refuse = false;
        // With refusal cleared, the next press signs in and posts DataSave.best, so the board
        // holds 12.
        Assert.Contains("Score posted successfully", Do("mouseup LeaderboardsLink", "frames 1"));
        Assert.Equal(12, Local.boards["YOUR_LEADERBOARD_ID"]);
    }

    [Fact]
    public void AdsShowTheBannerAndAnInterstitialAtGameOver()
    {
        Start();
        // A banner must be showing from the menu, and a lost stage must open and close an
        // interstitial within its 450 frames.
        Assert.True(BannerView.last.showing);
        Enter(0);
        string shown = Do("frames 450");
        Assert.Contains("Interstitial Event: OPENED", shown);
        Assert.Contains("Interstitial Event: CLOSED", shown);
    }

    [Fact]
    public void NoAdsPurchaseIsRefusedByTheStoreAndWhenPaidTurnsTheAdsOff()
    {
        Start();
        // The first purchase is refused and leaves ads on and the button pressable. Once paying is
        // allowed, one frame later ads are off, the button is locked and the banner is hidden.
        Assert.Contains("Purchase of noads failed", Do("click actions 2"));
        Assert.True(DataSave.Ads);
        Assert.True(Ui.actions[2].interactable);
        Store.pays = true;
        Do("click actions 2", "frames 1");
        Assert.False(DataSave.Ads);
        Assert.False(Ui.actions[2].interactable);
        Assert.False(BannerView.last.showing);
        Enter(0);
        // With ads off, a lost round still reaches GameOver but asks for no interstitial.
        Assert.DoesNotContain("ShowInterstitial", Do("frames 450"));
        Assert.Equal("GameOver", Page);
    }

    [Fact]
    public void SavedDataSurvivesARestart()
    {
        Start();
        Do("click actions 3");
        Store.pays = true;
        Do("click actions 2");
        DataSave.best = 21;
        // Assigning the array back makes the levels setter run; changing the element alone would
        // not call it.
        bool[] levels = DataSave.levels;
        levels[1] = true;
        DataSave.levels = levels;
        // The second Start reuses the same prefs file, so every change above must come back from
        // saved data.
        Start();
        Assert.Equal("soundoff", Ui.actions[3].image.sprite.name);
        Assert.False(Ui.actions[2].interactable);
        Assert.Null(BannerView.last);
        Assert.Equal(21, UIManager.getHighScore());
        Do("click play", "frames 41");
        Assert.True(Ui.levels[1].interactable);
    }

    [Fact]
    public void HoldingTheMouseDrawsALineUnderThePointerAndLettingGoClearsIt()
    {
        Start();
        LineRenderer line = GameObject.Find("Line").GetComponent<LineRenderer>();
        // Holding for three frames is expected to add three points, the last at (0, 0, -9).
        Do("hold 360 640", "frames 3");
        Assert.Equal(3, line.positionCount);
        Assert.Equal(new Vector3(0, 0, -9), line.GetPosition(2));
        Do("release", "frames 1");
        Assert.Equal(0, line.positionCount);
    }

    [Fact]
    public void ClickingALinkLogsItsNameUnlessDisabled()
    {
        Start();
        // link 10 must log the rules link and link 2 nothing, and once testHref is disabled, link
        // 10 logs nothing either.
        Assert.Contains("Click on the rules", Do("link 10"));
        Assert.DoesNotContain("Click on", Do("link 2"));
        GameObject.Find("TextPic").GetComponent<testHref>().enabled = false;
        Assert.DoesNotContain("Click on", Do("link 10"));
    }

    [Fact]
    public void ReporterGuiDrawsTheLogEachFrame()
    {
        Start();
        Debug.Log("a line to see");
        Do("frames 1");
        // One frame after a log call, Reporter.shown must end with that line.
        Assert.EndsWith("a line to see", GameObject.Find("Reporter").GetComponent<Reporter>().shown);
    }

    [Fact]
    public void MenuBallMovesByItsPhysicsAndLeavesACopyEachFrameOfAGame()
    {
        Start();
        Transform ball = GameObject.Find("MenuBall").transform;
        BallPhysics physics = GameObject.Find("BallMove").GetComponent<BallPhysics>();
        Vector3 before = ball.position;
        Do("frames 1");
        // One frame moves the menu ball by exactly one step of its velocity (u_x, u_y).
        Assert.Equal(before + new Vector3(physics.u_x, physics.u_y, 0), ball.position);
        Enter(0);
        int objects = Engine.scene.Count;
        Do("frames 10");
        // In 10 frames of a stage, the scene must grow by 15 objects: one ball copy a frame, plus
        // five more.
        Assert.Equal(objects + 10 + 5, Engine.scene.Count);
    }

    [Fact]
    public void BallCopiesLeftBehindFadeAndTheBallIsWholeAgainForARound()
    {
        Start();
        GameObject first = Game.ball;
        Do("frames 2");
        // Before any game starts, the first ball's transparency is 0.
        Assert.Equal(0, first.GetComponent<Transparenter>().transparency);
        Enter(0);
        Do("frames 30");
        // 30 frames into the stage, the ball left behind must be partly faded (alpha 0.2 to 0.8)
        // and fainter a frame later, while the current ball is nearly opaque.
        float alpha = first.GetComponent<SpriteRenderer>().color.a;
        Assert.InRange(alpha, 0.2f, 0.8f);
        Do("frames 1");
        Assert.True(first.GetComponent<SpriteRenderer>().color.a < alpha);
        Assert.True(Game.ball.GetComponent<Transparenter>().transparency > 0.95f);
    }

    [Fact]
    public void LineGivesAPointAlongItsSegmentFromItsPosition()
    {
        Start();
        Line line = new GameObject("segment").AddComponent<Line>();
        line.p1 = new Vector3(2, 0, 0);
        line.transform.position = new Vector3(1, 1, 0);
        // With no parent, position equals localPosition, and the expected point is (1, 1, 0) + 0.5
        // × (2, 0, 0) = (2, 1, 0).
        Assert.Equal(new Vector3(2, 1, 0), line.GetPoint(0.5f));
    }

    [Fact]
    public void AddingAnAccordionAddsItsLayoutGroupFitterAndToggleGroup()
    {
        Start();
        // AddComponent first adds each type named by RequireComponent on the added class, so all
        // three components must exist, and transitionDuration must start at 0.3.
        Accordion accordion = new GameObject("accordion").AddComponent<Accordion>();
        Assert.NotNull(accordion.GetComponent<VerticalLayoutGroup>());
        Assert.NotNull(accordion.GetComponent<ContentSizeFitter>());
        Assert.NotNull(accordion.GetComponent<ToggleGroup>());
        Assert.Equal(0.3f, accordion.transitionDuration);
    }

    [Fact]
    public void GravityJokerLevelChangesTheBallsFallWhileActive()
    {
        Start();
        Enter(0);
        Game.setActiveLevel(new GameController.GravityJokerLevel(0.001f));
        float fall = Game.ball_ph.u_y;
        Do("frames 1");
        // One frame under a 0.001 gravity joker must add 0.001 to the vertical speed, compared to
        // 5 decimal places to allow for float rounding.
        Assert.Equal(fall + 0.001f, Game.ball_ph.u_y, 5);
    }
}
