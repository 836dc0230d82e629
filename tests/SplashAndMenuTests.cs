/*
 * Plays through the Splash and Menu scenes as a player would. It checks the splash fade into the
 * Menu, and the menu arrow that idles and then shoots at whichever button is clicked before that
 * button's action runs. It also checks the skins panel and choosing a skin by unlock, the link and
 * game-over buttons, and the menu's moving decorations. Most tests start from ToMenu and click
 * objects by passing them to Engine.Frame.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SplashAndMenuTests : GameTest
{
    [Fact]
    public void SplashWaitsFadesToBlackLoadsTheMenuFadesOutAndGoes()
    {
        Engine.Load("Splash");
        // Pacing is turned off after loading so the counted frames below run unpaced.
        Application.targetFrameRate = -1;
        SpriteRenderer fader = Get<SpriteRenderer>("fader");
        // The fader stays clear for 200 frames, then is fully black 17 frames later, still in
        // Splash.
        Frames(200);
        Assert.Equal(0, fader.color.a);
        Frames(17);
        Assert.Equal(1, fader.color.a);
        Assert.Equal("Splash", Engine.scene);
        // The next frame loads the Menu. The same fader object is carried into it, fades out, and
        // is gone 18 frames later.
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
        Assert.Same(fader, Get<SpriteRenderer>("fader"));
        Frames(18);
        Assert.Null(Find("fader"));
    }

    [Fact]
    public void MenuArrowIdlesShowsTheSkinsArrowTurnsFliesOffAndComesBack()
    {
        ToMenu();
        Transform arrow = Find("menuarrow").transform;
        float idle = arrow.localEulerAngles.z;
        Engine.Frame();
        // Idling turns the menu arrow 2 degrees a frame, and the default skin 2 puts arrow2 on it.
        Assert.Equal(idle + 2, arrow.localEulerAngles.z, 3);
        Assert.NotNull(Find("arrow2"));
        Assert.Null(Find("arrow0"));

        // High Scores turns the arrow to 65 degrees before it flies. Once past local y 7.5 it
        // flies 48 more frames, and the next frame puts it back at rest at (-2.5, -2.52).
        Engine.Frame(Find("highscores"));
        FramesUntil(() => Get<MenuArrowCode>("menuarrow").flying);
        Assert.Equal(65, arrow.localEulerAngles.z, 2);
        FramesUntil(() => arrow.localPosition.y > 7.5f);
        Frames(48);
        Assert.True(Get<MenuArrowCode>("menuarrow").flying);
        Engine.Frame();
        Assert.False(Get<MenuArrowCode>("menuarrow").flying);
        Assert.Equal(-2.5f, arrow.localPosition.x);
        Assert.Equal(-2.52f, arrow.localPosition.y);
    }

    [Fact]
    public void PlayShootsAt20DegreesAndLoadsTheGame()
    {
        ToMenu();
        // Play aims at 20 degrees, and the Game loads within 100 frames of the flight starting.
        Engine.Frame(Find("play"));
        FramesUntil(() => Get<MenuArrowCode>("menuarrow").flying);
        Assert.Equal(20, Find("menuarrow").transform.localEulerAngles.z, 2);
        FramesUntil(() => Engine.scene == "Game", 100);
        Assert.NotNull(Find("spinner"));
    }

    [Fact]
    public void HighScoresStaysInTheMenuAndShowsTheBestAndTheShare()
    {
        ToMenu();
        // These are set after the Menu loads, and the texts still show them while the scene stays
        // Menu.
        Globals.bestscore = 7;
        Globals.bestpercentage = 42;
        Engine.Frame(Find("highscores"));
        Frames(150);
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal("YOUR BEST: 7", Text("best"));
        Assert.Equal("YOU BEAT 42% OF PLAYERS", Text("beat"));
    }

    [Fact]
    public void MoreGamesShootsDownAndOpensTheStudioPageOncePerClick()
    {
        ToMenu();
        Engine.Frame(Find("moregames"));
        // A second click while the arrow is already aiming at 275 degrees adds nothing. The page
        // opens only after the flight, and exactly once.
        Engine.Frame(Find("moregames"));
        Frames(47);
        Assert.DoesNotContain("OpenURL", output.ToString());
        Assert.Equal(275, Find("menuarrow").transform.localEulerAngles.z, 2);
        Frames(150);
        Assert.Single(Regex.Matches(output.ToString(), "OpenURL: http://www.studio-games.example"));
    }

    [Fact]
    public void SkinsSlidesTheMainMenuOutAndTheSkinsMenuInAndBackSlidesThemBack()
    {
        ToMenu();
        // Skins aims at 340 degrees. After 90 frames the main menu is at local y -14 or below, and
        // the skins menu, with skin0 at world y 0, is at 0. Back reverses both.
        Engine.Frame(Find("skins"));
        FramesUntil(() => Get<MenuArrowCode>("menuarrow").flying);
        Assert.Equal(340, Find("menuarrow").transform.localEulerAngles.z, 2);
        Frames(90);
        Assert.True(Find("mainmenu").transform.localPosition.y <= -14);
        Assert.Equal(0, Find("skinsmenu").transform.localPosition.y, 1);
        Assert.Equal(0, Find("skin0").transform.position.y, 1);

        Engine.Frame(Find("back"));
        Frames(90);
        Assert.True(Find("skinsmenu").transform.localPosition.y <= -14);
        Assert.Equal(0, Find("mainmenu").transform.localPosition.y, 1);
    }

    [Fact]
    public void AnUnlockedSkinChangesTheColoursLayersTitleAndMarks()
    {
        // A saved best of 15 unlocks skin 3. Choosing it switches the skin, sets the background
        // red to 20/255, swaps tiles for stars, and puts up an opaque title3 centred at x 0 in
        // place of title2, with the chosen mark.
        PlayerPrefs.SetInt("bestscore", 15);
        ToMenu();
        Assert.Null(Find("lock3"));
        Engine.Frame(Find("skin3"));
        Frames(60);
        Assert.Equal(3, Globals.skin);
        Assert.Equal(20 / 255f, Get<SpriteRenderer>("background").color.r, 2);
        Assert.NotNull(Find("stars"));
        Assert.Equal(0, Get<SpriteRenderer>("tilesprite").color.a, 2);
        Assert.Null(Find("title2"));
        Assert.Equal(1, Get<DynamicText>("title3").color.a, 2);
        Assert.Equal(0, Find("title3").transform.position.x, 2);
        Assert.NotNull(Find("chosen3"));
        Assert.Null(Find("chosen2"));
        Assert.NotNull(Find("arrow3"));
    }

    [Fact]
    public void ALockedSkinChangesNothing()
    {
        // With a saved best of 4, skin 0 is locked, so clicking it keeps skin 2, its 228/255
        // background and its title.
        PlayerPrefs.SetInt("bestscore", 4);
        ToMenu();
        Assert.NotNull(Find("lock0"));
        Engine.Frame(Find("skin0"));
        Frames(60);
        Assert.Equal(2, Globals.skin);
        Assert.Equal(228 / 255f, Get<SpriteRenderer>("background").color.r, 2);
        Assert.NotNull(Find("title2"));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndTheGameOverButtonsWork()
    {
        ToMenu();
        Engine.Frame(Find("facebook"));
        Engine.Frame(Find("wixversion"));
        Assert.Contains("OpenURL: fb://profile/000000000000000", output.ToString());
        Assert.Contains("OpenURL: http://www.studio-games.example/game.asp?id=36", output.ToString());

        Engine.Load("Game");
        // A best of 5 set after loading makes the miss raise an unlock alert. A click dismisses
        // it, and the panel's menu button returns to the Menu.
        Globals.bestscore = 5;
        Miss();
        Engine.Frame(Find("alert"));
        Assert.Null(Find("alert"));
        Engine.Frame(Find("menu"));
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void MuteAndWebButtonsRemoveThemselvesWithoutAnError()
    {
        ToMenu();
        // By the Menu's first frame, the mute and web-button objects have removed themselves while
        // the music object remains.
        Assert.Null(Find("mute"));
        Assert.Null(Find("webbuttons"));
        Assert.NotNull(Find("MusicGameObject"));
    }

    [Fact]
    public void MotionScriptsMoveTheirObjects()
    {
        ToMenu();
        Transform play = Find("play").transform, highScores = Find("highscores").transform, sun = Find("sun").transform;
        // Play starts right of 2.2 and High Scores at zero scale. Over 45 frames they reach 2.2
        // and full scale, and the sun turns 22.5 degrees, half a degree a frame.
        Assert.True(play.position.x > 2.2f);
        Assert.Equal(0, highScores.localScale.x);
        float sunAngle = sun.localEulerAngles.z, playAngle = play.localEulerAngles.z;
        Frames(45);
        Assert.Equal(2.2f, play.position.x, 3);
        Assert.Equal(1, highScores.localScale.x, 3);
        Assert.Equal(sunAngle + 22.5f, sun.localEulerAngles.z, 2);
        Assert.NotEqual(playAngle, play.localEulerAngles.z);
        // The corner links sit 1 unit inside ±9.6 × 1920 / 1080 ≈ ±17.07, so at about ±16.07.
        Assert.Equal(-9.6f * 1920 / 1080 + 1, Find("facebook").transform.position.x, 3);
        Assert.Equal(9.6f * 1920 / 1080 - 1, Find("wixversion").transform.position.x, 3);

        Globals.skin = 1;
        Engine.Load("Game");
        Frames(2);
        Transform wing = Find("wingL").transform;
        float wingAngle = wing.localEulerAngles.z;
        Engine.Frame();
        Assert.NotEqual(wingAngle, wing.localEulerAngles.z);
        // Skin 1's left wing moves each frame but stays within 10 degrees of zero, read through
        // eulerAngles wrapping negative angles to 350..360.
        Assert.True(wing.localEulerAngles.z <= 10 || wing.localEulerAngles.z >= 350);
    }
}
