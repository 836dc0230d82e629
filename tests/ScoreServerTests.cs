/*
 * Runs the score exchange against a loopback server that StartScoreServer seeds with recorded
 * bests. Splash fetches the share of players beaten, a game over submits the best and shows the
 * share returned, and with no server the game logs the error and carries on.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The score server stand-in runs on loopback; the game reaches it through the proxy setting.</summary>
public class ScoreServerTests : GameTest
{
    [Fact]
    public void StartUpLoadsTheBestAsksTheServerAndKeepsTheMusic()
    {
        // A best of 5 beats 1 and 2 of the three bests: 2 / 3 ≈ 66.7, shown as 67. The count
        // staying at 3 shows that startup asks without submitting.
        List<int> bests = StartScoreServer(1, 2, 8);
        PlayerPrefs.SetInt("bestscore", 5);
        Engine.Load("Splash");
        Engine.Frame();
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(5, Globals.bestscore);
        FramesUntil(() => Globals.bestpercentage != 0, 200);
        Assert.Equal(67, Globals.bestpercentage);
        Assert.Equal(3, bests.Count);

        // Splash paces at 60 frames a second, and -1 lifts the pacing to reach the Menu quickly,
        // with the music object still there.
        Application.targetFrameRate = -1;
        FramesUntil(() => Engine.scene == "Menu");
        Assert.NotNull(Find("MusicGameObject"));
    }

    [Fact]
    public void TheServersDotDecimalShareIsReadAlikeOnADecimalCommaDevice()
    {
        // This device culture uses comma decimals and dot grouping, yet the dot-decimal replies
        // must read as 50, and as 34 once 3 is recorded among {1, 8, 3}.
        CultureInfo commaDecimals = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        commaDecimals.NumberFormat.NumberDecimalSeparator = ",";
        commaDecimals.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = commaDecimals;
        try
        {
            StartScoreServer(1, 8);
            PlayerPrefs.SetInt("bestscore", 5);
            Engine.Load("Splash");
            FramesUntil(() => Globals.bestpercentage != 0, 200);
            Assert.Equal(50, Globals.bestpercentage);

            Engine.Load("Game");
            Globals.bestscore = 3;
            Miss();
            FramesUntil(() => Globals.bestpercentage != 50, 200);
            Assert.Equal(34, Globals.bestpercentage);
        }
        finally { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }
    }

    [Fact]
    public void AGameOverSubmitsTheBestAndShowsTheShareTheServerReturns()
    {
        List<int> bests = StartScoreServer(1, 2, 8);
        Engine.Load("Game");
        Globals.bestscore = 3;
        Miss();
        // Pacing gives the request time to finish. The best of 3 beats 1 and 2 of {1, 2, 8, 3},
        // which is half.
        Application.targetFrameRate = 60;
        FramesUntil(() => Globals.bestpercentage != 0, 200);
        Assert.Equal(50, Globals.bestpercentage);
        Assert.Contains(3, bests);
        // One more frame lets the panel text pick up the new share.
        Engine.Frame();
        Assert.Equal("YOU BEAT 50% OF PLAYERS", Text("endbeat"));
    }

    [Fact]
    public void WithNoServerTheGameGoesOnAndLogsTheError()
    {
        // The fixture's proxy port refuses the request, so the error is printed and the share
        // stays 0.
        Engine.Load("Splash");
        FramesUntil(() => output.ToString().Contains("WWW Error: "), 200);
        Assert.Equal(0, Globals.bestpercentage);
        Application.targetFrameRate = -1;
        FramesUntil(() => Engine.scene == "Menu");
    }
}
