using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine with the example's scenes, fresh Globals and PlayerPrefs, and
/// the score server's address pointed at a closed loopback port; what the game prints is kept.
/// </summary>
public abstract class GameTest
{
    /// <summary>A loopback port bound but never listening, so that a request to it is refused.</summary>
    static readonly Socket closedPort = new Socket(SocketType.Stream, ProtocolType.Tcp);

    protected readonly StringWriter output = new StringWriter();

    static GameTest() => closedPort.Bind(new IPEndPoint(IPAddress.Loopback, 0));

    protected GameTest()
    {
        Engine.objects.Clear();
        Scenes.Register();
        Application.targetFrameRate = -1;
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Globals.bestscore = 0;
        Globals.bestpercentage = 0;
        Globals.showad = 2;
        Globals.skin = 2;
        Console.SetOut(output);
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closedPort.LocalEndPoint).Port);
    }

    /// <summary>Starts the score server stand-in on loopback with these bests recorded, and points the game at it.</summary>
    protected static List<int> StartScoreServer(params int[] bests)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        List<int> recorded = new List<int>(bests);
        new Thread(() => ScoreServer.Serve(listener, recorded)) { IsBackground = true }.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        return recorded;
    }

    protected static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++) Engine.Frame();
    }

    /// <summary>Runs frames, at most limit, until the condition holds; paced frames give a request time.</summary>
    protected static void FramesUntil(Func<bool> condition, int limit = 600)
    {
        for (int frame = 0; frame < limit && !condition(); frame++) Engine.Frame();
        Assert.True(condition());
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Get<DynamicText>(name).GetText();

    /// <summary>From the first scene to the Menu's first frame, as a player would get there.</summary>
    protected static void ToMenu()
    {
        Engine.Load("Splash");
        Application.targetFrameRate = -1;
        FramesUntil(() => Engine.scene == "Menu");
        Engine.Frame();
    }

    /// <summary>Waits until the arrow faces the spinner (or faces away, for a miss), then taps.</summary>
    protected static void Shoot(bool hit)
    {
        Frames(6);
        Transform arrow = Find("arrow").transform, spinner = Find("spinner").transform;
        FramesUntil(() =>
        {
            double aim = Math.Atan2(spinner.position.y - arrow.position.y, spinner.position.x - arrow.position.x) * 180 / Math.PI;
            double off = Math.Abs(((arrow.eulerAngles.z - aim) % 360 + 540) % 360 - 180);
            return hit ? off < 8 : off > 150;
        });
        Engine.Frame(press: true);
    }

    /// <summary>In the Game scene: a shot away from the spinner, and the frames for the panel to land.</summary>
    protected static void Miss()
    {
        Shoot(false);
        Frames(80);
    }
}
