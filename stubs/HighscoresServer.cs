// Stand-in for the game's highscores server: answers score, setname, addfriend and replay requests from a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// In-process HTTP highscores server fed by scores.txt, tables.txt, friends.txt, names.txt and replays/ of a data folder.
/// A negative time in scores.txt means "that many seconds before load time".
/// </summary>
public class HighscoresServer
{
    private record Score(string Table, string Name, long Value, long Time);

    private static readonly long[] s_windows = { 86400, 7 * 86400, 30 * 86400, long.MaxValue };
    private readonly List<Score> m_scores = new List<Score>();
    private readonly HashSet<string> m_higher = new HashSet<string>();
    private readonly HashSet<string> m_taken = new HashSet<string>();
    private readonly Dictionary<string, HashSet<string>> m_friends = new Dictionary<string, HashSet<string>>();
    private readonly Dictionary<string, string> m_replays = new Dictionary<string, string>();
    private readonly int m_port;
    private HttpListener m_listener;

    /// <summary>Loads the data folder into memory.</summary>
    public HighscoresServer(string p_dataFolder, int p_port)
    {
        m_port = p_port;
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        foreach (string[] f in Rows(p_dataFolder, "scores.txt"))
        {
            long t = long.Parse(f[3]);
            m_scores.Add(new Score(f[0], f[1], long.Parse(f[2]), t < 0 ? now + t : t));
            m_taken.Add(f[1]);
        }
        foreach (string[] f in Rows(p_dataFolder, "tables.txt"))
        {
            if (f.Length > 1 && f[1] == "higher") m_higher.Add(f[0]);
        }
        foreach (string[] f in Rows(p_dataFolder, "friends.txt")) AddFriend(f[0], f[1]);
        foreach (string[] f in Rows(p_dataFolder, "names.txt")) m_taken.Add(f[0]);
        string dir = Path.Combine(p_dataFolder, "replays");
        if (Directory.Exists(dir))
        {
            foreach (string file in Directory.GetFiles(dir, "*.txt")) m_replays[Path.GetFileNameWithoutExtension(file)] = File.ReadAllText(file);
        }
    }

    /// <summary>Base address, "http://127.0.0.1:port/".</summary>
    public string Url { get { return "http://127.0.0.1:" + m_port + "/"; } }

    /// <summary>Starts listening and serving requests in the background.</summary>
    public void Start()
    {
        m_listener = new HttpListener();
        m_listener.Prefixes.Add(Url);
        m_listener.Start();
        Task.Run(() => Serve(m_listener));
    }

    /// <summary>Stops the server.</summary>
    public void Stop()
    {
        m_listener?.Close();
        m_listener = null;
    }

    /// <summary>Returns a currently free loopback port.</summary>
    public static int GetFreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    private static IEnumerable<string[]> Rows(string p_folder, string p_file)
    {
        string path = Path.Combine(p_folder, p_file);
        if (!File.Exists(path)) return Enumerable.Empty<string[]>();
        return File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0).Select(l => l.Split(';')).ToList();
    }

    private async Task Serve(HttpListener p_listener)
    {
        while (p_listener.IsListening)
        {
            HttpListenerContext ctx;
            string answer;
            try { ctx = await p_listener.GetContextAsync(); }
            catch { return; }
            try { answer = Handle(ctx.Request); }
            catch (Exception e) { answer = "ERR " + e.Message; }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            try
            {
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                await ctx.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch { }
        }
    }

    private string Handle(HttpListenerRequest p_request)
    {
        System.Collections.Specialized.NameValueCollection q = System.Web.HttpUtility.ParseQueryString(p_request.Url.Query);
        string name = q["name"] ?? "";
        switch (p_request.Url.AbsolutePath.Trim('/'))
        {
            case "score": return GetScores(q["table"], name);
            case "setname":
                if (name.Length == 0 || name.Length > 20 || name.IndexOfAny(new[] { '#', ';', '?' }) >= 0 || !m_taken.Add(name)) return "ERR name not available";
                return "OK";
            case "addfriend":
                string friend = q["friend"] ?? "";
                if (name.Length == 0) return "ERR no player name";
                if (friend == name || !m_taken.Contains(friend)) return "ERR unknown player";
                AddFriend(name, friend);
                return "OK";
            case "replay":
                return m_replays.TryGetValue(q["table"] + "_" + name, out string replay) ? replay : "ERR no replay";
            default: return "ERR unknown request";
        }
    }

    private void AddFriend(string p_name, string p_friend)
    {
        if (!m_friends.TryGetValue(p_name, out HashSet<string> set)) m_friends[p_name] = set = new HashSet<string>();
        set.Add(p_friend);
    }

    private string GetScores(string p_table, string p_name)
    {
        if (string.IsNullOrEmpty(p_table)) return "ERR no table";
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        long sign = m_higher.Contains(p_table) ? -1 : 1;
        Dictionary<string, long>[] best = s_windows.Select(w => m_scores
            .Where(s => s.Table == p_table && s.Time >= now - w)
            .GroupBy(s => s.Name)
            .ToDictionary(g => g.Key, g => g.OrderBy(s => sign * s.Value).First().Value)).ToArray();
        string[] tops = best.Select(b => Top(b, sign)).ToArray();
        if (p_name.Length == 0) return string.Join(";", tops);
        HashSet<string> friends = m_friends.GetValueOrDefault(p_name) ?? new HashSet<string>();
        Dictionary<string, long> circle = best[3].Where(kv => kv.Key == p_name || friends.Contains(kv.Key)).ToDictionary(kv => kv.Key, kv => kv.Value);
        string Val(Dictionary<string, long> p_b) => p_b.TryGetValue(p_name, out long v) ? v.ToString() : "";
        string Rank(Dictionary<string, long> p_b) => (p_b.TryGetValue(p_name, out long v) ? p_b.Values.Count(x => sign * x < sign * v) : p_b.Count).ToString();
        string me = string.Join("#", p_name, Val(best[3]), Val(best[0]), Val(best[1]), Val(best[2]),
            Rank(circle), Rank(best[0]), Rank(best[1]), Rank(best[2]), Rank(best[3]));
        return string.Join(";", me, friends.Count == 0 ? "" : Top(circle, sign), tops[0], tops[1], tops[2], tops[3]);
    }

    private static string Top(Dictionary<string, long> p_best, long p_sign)
    {
        return string.Join("#", p_best.OrderBy(kv => p_sign * kv.Value).ThenBy(kv => kv.Key, StringComparer.Ordinal).Take(10)
            .SelectMany(kv => new[] { kv.Key, kv.Value.ToString() }));
    }
}
