// Stand-in for the game's own server: levels and ad settings come from a data file, global best
// times from the posts received while it runs (kept in memory).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameServer
{
    readonly JObject ad;
    readonly List<JObject> levels;
    // Posts by level, in arrival order; requests are served one at a time on the server thread.
    readonly Dictionary<int, List<(float time, string user)>> posts = new Dictionary<int, List<(float time, string user)>>();
    HttpListener listener;
    Thread thread;

    public GameServer(string dataFile)
    {
        JObject root = JObject.Parse(File.ReadAllText(dataFile));
        ad = (JObject)root["ad"];
        levels = root["levels"].Children<JObject>().ToList();
    }

    public void Start(int port)
    {
        HttpListener l = listener = new HttpListener();
        l.Prefixes.Add("http://127.0.0.1:" + port + "/");
        l.Start();
        thread = new Thread(() => Serve(l)) { IsBackground = true };
        thread.Start();
    }

    public void Stop()
    {
        listener?.Close();
        thread?.Join();
        listener = null;
        thread = null;
    }

    void Serve(HttpListener l)
    {
        while (true)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = l.GetContext();
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return; // stopped
            }
            try
            {
                (int code, JObject reply) = Answer(ctx.Request);
                byte[] body = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
                ctx.Response.StatusCode = code;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException)
            {
                // the client went away
            }
        }
    }

    (int, JObject) Answer(HttpListenerRequest req)
    {
        string[] path = req.Url.AbsolutePath.Trim('/').Split('/');
        bool get = req.HttpMethod == "GET";
        if (get && path.Length == 1 && path[0] == "levels")
        {
            return (200, Reply(0, new JArray(levels.Select(LevelJson)), "ok"));
        }
        if (get && path.Length == 2 && path[0] == "levels")
        {
            JObject l = int.TryParse(path[1], out int n) ? Find(n) : null;
            return (200, l == null ? Reply(1, null, "no such level") : Reply(0, LevelJson(l), "ok"));
        }
        if (get && path.Length == 1 && path[0] == "ad")
        {
            return (200, Reply(0, new JObject { ["ShowReward"] = (bool)ad["ShowReward"], ["rewardRatio"] = (float)ad["rewardRatio"] }, "ok"));
        }
        if (get && path.Length == 1 && path[0] == "best")
        {
            return (200, Reply(0, new JArray(posts.Keys.OrderBy(k => k).Select(BestJson)), "ok"));
        }
        if (req.HttpMethod == "POST" && path.Length == 1 && path[0] == "best")
        {
            return PostBest(req);
        }
        return (404, Reply(1, null, "not found"));
    }

    (int, JObject) PostBest(HttpListenerRequest req)
    {
        JObject o;
        try
        {
            o = JObject.Parse(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd());
        }
        catch (JsonException)
        {
            return (400, Reply(1, null, "bad request"));
        }
        int n = (int?)o["level"] ?? 0;
        if (Find(n) == null || o["time"] == null)
        {
            return (400, Reply(1, null, "no such level"));
        }
        if (!posts.TryGetValue(n, out List<(float time, string user)> list))
        {
            posts[n] = list = new List<(float time, string user)>();
        }
        list.Add(((float)o["time"], (string)o["userName"] ?? ""));
        (float time, string user) best = Best(n).Value;
        return (200, Reply(0, new JObject { ["level"] = n, ["BestTimeGlobal"] = best.time,
            ["bestTimeGlobalUserName"] = best.user, ["bestTimeGlobalDevice"] = "" }, "ok"));
    }

    static JObject Reply(int status, JToken data, string msg)
    {
        return new JObject { ["status"] = status, ["data"] = data ?? JValue.CreateNull(), ["msg"] = msg };
    }

    JObject Find(int n)
    {
        return levels.FirstOrDefault(l => (int)l["level"] == n);
    }

    // The least time posted for a level; on a tie the earliest post keeps it.
    (float time, string user)? Best(int n)
    {
        return posts.TryGetValue(n, out List<(float time, string user)> list) ? list.OrderBy(p => p.time).First() : null;
    }

    JObject LevelJson(JObject l)
    {
        JObject o = (JObject)l.DeepClone();
        o["BestStep"] = 0;
        o["BestTime"] = 0f;
        o["BestTimeGlobal"] = Best((int)l["level"])?.time ?? 0f;
        return o;
    }

    // distribution: for each distinct posted time a, the share of the level's posts with time <= a.
    JObject BestJson(int n)
    {
        List<(float time, string user)> list = posts[n];
        JObject dist = new JObject();
        foreach (float a in list.Select(p => p.time).Distinct().OrderBy(t => t))
        {
            dist[a.ToString(CultureInfo.InvariantCulture)] = (float)list.Count(p => p.time <= a) / list.Count;
        }
        return new JObject { ["level"] = n, ["best"] = list.Min(p => p.time), ["distribution"] = dist };
    }
}
