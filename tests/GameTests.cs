/*
 * Drives the Game scene frame by frame through the GameTest fixture and checks what a player sees:
 * the arrow's spin and thrust, the ready frames, a hit that shrinks and replaces the spinner, a
 * miss that brings the game-over panel and saves the best, the unlock alerts, the camera framing,
 * the ad rota, and the skin's objects and backdrop.
 */
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    [Fact]
    public void TheArrowSpinsThenLaunchesAlongItsFacingFasterEachFrameWithThrust()
    {
        Globals.skin = 3;
        Engine.Load("Game");
        Frames(6);
        Transform arrow = Find("arrow").transform;
        float angle = arrow.eulerAngles.z;
        Engine.Frame();
        // An idle frame turns the arrow 4 degrees, and the modulo matches eulerAngles wrapping at
        // 360.
        Assert.Equal((angle + 4) % 360, arrow.eulerAngles.z, 3);
        Assert.Equal("no-thrust", Get<SpriteRenderer>("arrow3").sprite.name);

        Engine.Frame(press: true);
        angle = arrow.eulerAngles.z * Mathf.PI / 180;
        Vector3 start = arrow.position;
        Frames(3);
        Vector3 moved = arrow.position - start;
        // Speed grows by 0.05 each thrusting frame from 0, so three frames cover 0 + 0.05 + 0.1 =
        // 0.15 along the facing taken at the tap.
        float distance = 0 + 0.05f + 0.1f;
        Assert.Equal(distance * Mathf.Cos(angle), moved.x, 3);
        Assert.Equal(distance * Mathf.Sin(angle), moved.y, 3);
        Assert.Equal("thrust", Get<SpriteRenderer>("arrow3").sprite.name);
    }

    [Fact]
    public void TheArrowCannotLaunchInItsReadyFrames()
    {
        Engine.Load("Game");
        // Taps in the first five frames after loading are ignored and the sixth launches, which is
        // why Shoot waits six frames.
        for (int frame = 0; frame < 5; frame++) Engine.Frame(press: true);
        Assert.False(Get<ArrowCode>("arrow").flying);
        Engine.Frame(press: true);
        Assert.True(Get<ArrowCode>("arrow").flying);
    }

    [Fact]
    public void AHitSticksShrinksTheSpinnerScoresAndPlacesTheNextFurtherAway()
    {
        Globals.skin = 0;
        Engine.Load("Game");
        Spinner spinner = Get<Spinner>("spinner");
        ArrowCode arrow = Get<ArrowCode>("arrow");
        Shoot(true);
        // On a hit the arrow stops flying and takes the spinner's speed, and both shrink below a
        // tenth.
        FramesUntil(() => !spinner.alive, 60);
        Assert.False(arrow.flying);
        Assert.Equal(spinner.speed, arrow.spinspeed);
        FramesUntil(() => spinner.transform.localScale.x < 0.1f, 40);
        Assert.True(arrow.transform.localScale.x < 0.1f);

        // The next spinner comes at level 6, 3 units away, on a background whose red lies in
        // 50..200 out of 255 and which is not the mid grey.
        FramesUntil(() => spinner.alive, 80);
        Assert.Equal(6, arrow.level);
        Assert.Equal(3, Vector2.Distance(arrow.transform.position, spinner.transform.position), 2);
        Color background = Get<SpriteRenderer>("background").color;
        Assert.InRange(background.r, 50 / 255f, 200 / 255f);
        Assert.NotEqual((128 / 255f, 128 / 255f, 128 / 255f), (background.r, background.g, background.b));
        Frames(20);
        Assert.Equal("1", Text("score"));
        Assert.Equal(1, Globals.bestscore);
        Assert.Equal(1, arrow.transform.localScale.x, 2);
    }

    [Fact]
    public void AMissEndsTheRunWithTheGameOverPanelAndSavesTheBest()
    {
        // The run scored 0, yet the panel shows and saves a best of 1. With no server answering,
        // the share stays 0%.
        Engine.Load("Game");
        Miss();
        Assert.Null(Find("arrow"));
        Assert.Null(Find("score"));
        Assert.Null(Find("alert"));
        Assert.Equal(0, Find("gameover").transform.localPosition.y);
        Assert.False(Get<CameraCode>("camera").go);
        Assert.Equal("0", Text("endscore"));
        Assert.Equal("YOUR BEST: 1", Text("endbest"));
        Assert.Equal("YOU BEAT 0% OF PLAYERS", Text("endbeat"));
        Assert.Equal(0.5f, Get<DynamicText>("endtip").color.a);
        Assert.Equal(1, PlayerPrefs.GetInt("bestscore"));
    }

    [Fact]
    public void TheSavedBestIsCappedAt99()
    {
        Engine.Load("Game");
        // This is set after loading, so the miss caps 120 at 99.
        Globals.bestscore = 120;
        Miss();
        Assert.Equal(99, Globals.bestscore);
        Assert.Equal(99, PlayerPrefs.GetInt("bestscore"));
    }

    /// <summary>
    /// stored is the saved best before the run and best is the new one. Going from 0 to 15 shows
    /// only the space unlock, and going from 15 to 30 shows no alert.
    /// </summary>
    [Theory]
    [InlineData(0, 15, "space-unlocked")]
    [InlineData(5, 12, "bee-unlocked")]
    [InlineData(0, 5, "arrow-unlocked")]
    [InlineData(15, 30, null)]
    public void TheUnlockAlertShowsTheHighestThresholdFirstReached(int stored, int best, string alert)
    {
        PlayerPrefs.SetInt("bestscore", stored);
        Engine.Load("Game");
        Globals.bestscore = best;
        Miss();
        Assert.Equal(alert, Find("alert") == null ? null : Get<SpriteRenderer>("alerttext").sprite.name);
    }

    [Fact]
    public void TheCameraFollowsTheMidpointAndZoomsToKeepBoth()
    {
        Engine.Load("Game");
        Frames(200);
        Transform camera = Find("camera").transform;
        // The camera sits at the midpoint (0, 1.25), so arrow and spinner are 2.5 apart. The size
        // is then 2.5 / 3 + 3 ≈ 3.83, and the background scale is ≈ 0.40.
        Assert.Equal(0, camera.position.x, 2);
        Assert.Equal(1.25f, camera.position.y, 2);
        float size = 2.5f / (1.5f * 2) + 3;
        Assert.Equal(size, Get<Camera>("camera").orthographicSize, 2);
        Assert.Equal(size / 9.6f, Find("background").transform.localScale.x, 2);
    }

    [Fact]
    public void TheAdShowsEveryFourthGameOnceTheBestIsOverOne()
    {
        // With a best of 1 no ad shows. Once the best is 2, the first game and the fifth show one.
        Globals.bestscore = 1;
        string shown = "";
        for (int game = 0; game < 4; game++)
        {
            Engine.Load("Game");
            shown += Find("ad") != null ? "A" : "-";
        }
        Globals.bestscore = 2;
        for (int game = 0; game < 8; game++)
        {
            Engine.Load("Game");
            shown += Find("ad") != null ? "A" : "-";
        }
        Assert.Equal("----A---A---", shown);
    }

    [Fact]
    public void TheGameWearsTheChosenSkin()
    {
        // Skin 3 keeps only its own sprites and the stars backdrop, and uses the space font in
        // white at alpha 50/255.
        Globals.skin = 3;
        Engine.Load("Game");
        Frames(2);
        Assert.NotNull(Find("spinner3"));
        Assert.NotNull(Find("arrow3"));
        Assert.Null(Find("spinner2"));
        Assert.Null(Find("arrow2"));
        Assert.NotNull(Find("stars"));
        Assert.Null(Find("tiles"));
        Assert.Null(Find("lawn"));
        DynamicText score = Get<DynamicText>("score");
        Assert.Equal("space", score.font.name);
        Assert.Equal(-0.09f, score.letterSpacing);
        Assert.Equal((1f, 1f, 1f, 50 / 255f), (score.color.r, score.color.g, score.color.b, score.color.a));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void TheBackdropWrapsAroundTheCamera(int skin)
    {
        Globals.skin = skin;
        Engine.Load("Game");
        Frames(2);
        // Following is turned off so the camera stays where it is put. Ten frames let each
        // backdrop piece wrap to within 10 units of it.
        Get<CameraCode>("camera").go = false;
        Transform camera = Find("camera").transform;
        camera.position = new Vector3(30, -20, 0);
        Frames(10);
        int wrapped = 0;
        foreach (GameObject backdrop in Engine.objects)
        {
            if (backdrop.GetComponent<StarCode>() == null && backdrop.GetComponent<TilesCode>() == null
                && backdrop.GetComponent<LawnCode>() == null && backdrop.GetComponent<FlowerCode>() == null) continue;
            Assert.InRange(backdrop.transform.position.x - camera.position.x, -10, 10);
            Assert.InRange(backdrop.transform.position.y - camera.position.y, -10, 10);
            wrapped++;
        }
        // This guards against passing with no backdrop pieces at all.
        Assert.True(wrapped > 0);
    }
}
