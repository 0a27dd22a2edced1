using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GoogleMobileAds;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test: a fresh server stand-in, a fresh PlayerPrefs file and engine, the game started on Home
/// through the example; it fails if the game logged an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly string prefs = Path.GetTempFileName();
    protected readonly string url;
    readonly GameServer server;

    protected GameTest()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new GameServer(Path.Combine(AppContext.BaseDirectory, "levels.json"));
        server.Start(port);
        url = "http://127.0.0.1:" + port;
        Engine.Reset();
        Debug.Out = log;
        PlayerPrefs.Path = prefs;
        UnityEngine.Random.InitState(7);
        RewardBasedVideoAd.Instance.IsPlaying = false;
        Program.Start(url);
    }

    protected string Do(params string[] lines)
    {
        return string.Join("\n", lines.Select(Program.Do));
    }

    /// <summary>Taps the step buttons: L hops one brick, R two, each followed by the hop's time.</summary>
    protected void Hop(string hops)
    {
        foreach (char hop in hops)
        {
            Do(hop == 'L' ? "click Left" : "click Right", "wait 0.6");
        }
    }

    protected SceneController Game
    {
        get { return SceneController.instance; }
    }

    protected static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    public void Dispose()
    {
        Engine.Reset();
        server.Stop();
        File.Delete(prefs);
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
