/*
 * Runs a local HighscoresServer, points MyConst.SERVER_URL at it, and drives the highscores popup,
 * name entry, friend adding, replay ghosts and level-end buttons by clicking GUI calls the host
 * recorded. Expected names, scores and ranks come from the server's data and from the local scores
 * set in Lvl. Has matches drawn text exactly; Tap clicks the centre of the last call whose text or
 * style matches, then runs two frames. Stopping the server mid-test exercises the offline and
 * error messages.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HighscoresTests
{
    /// <summary>
    /// C and R are rich-text colour wrappers used in expected strings; L and N are the loading and
    /// set-name labels.
    /// </summary>
    const string C = "<color=#f9e484ff>", R = "<color=#d03c01ff>", L = "Loading...", N = "<size=29>Set Player Name</size>";

    static HighscoresServer Srv()
    {
        // GetFreePort lets each test bind its own unused port.
        HighscoresServer s = new HighscoresServer("data", HighscoresServer.GetFreePort());
        s.Start();
        MyConst.SERVER_URL = s.Url;
        return s;
    }

    static GUILevelBase Lvl(string p_n)
    {
        Application.LoadLevel("MainMenu");
        LevelLoader.LoadLevel(p_n);
        // Local scores for Level1 slots 0 to 2 become 40000, 45000 and 50000, which the account
        // view later lists.
        for (int i = 0; i < 3; i++) DB.SetInt(DBVars.LocalScore("Level1", i), 40000 + 5000 * i);
        return new GameObject("G").AddComponent<GUILevelBase>();
    }

    static GUILevelBase Pop(GUILevelBase p_l, int p_s = 0, string p_t = "Level1")
    {
        // The popup is built for a level, a score and a table name; it is not kept, only drawn
        // through the GUI on the next frame.
        new GUIWindowHighscoresPopup(p_l, null, p_t, false, p_s);
        Host.Frame();
        return p_l;
    }

    static bool Has(string p_t) => Host.Calls.Any(c => c.Text == p_t);

    static void Wait()
    {
        Host.Frame();
        Host.RunUntil(() => !Has("Loading highscores please wait..."));
    }

    static string Tap(string p_s)
    {
        // Last is used because a popup is drawn after the level HUD, so its matching control is
        // the one on top.
        Host.GUICall c = Host.Calls.Last(x => x.Text == p_s || x.Style == p_s);
        Host.Click(c.Rect.center.x, c.Rect.center.y);
        Host.Frame();
        Host.Frame();
        // Concatenating level name and scene name lets one string check both, e.g. "Level2Game".
        return LevelLoader.LevelName + Application.loadedLevelName;
    }

    static void Enter(string p_t)
    {
        Host.Type(p_t);
        Host.Frame();
        Tap("v3_btn_ok");
    }

    static Vector3 Ghost(int p_n)
    {
        Host.RunUntil(() => GameObject.Find("PlayerReplay") != null);
        for (int i = 0; i < p_n; i++) Host.Frame();
        return GameObject.Find("PlayerReplay").transform.position;
    }

    [Fact]
    public void PopupShowsBoardsAndReplaysFirstPlace()
    {
        Host.Reset();
        HighscoresServer s = Srv();
        GUILevelBase l = Pop(Lvl("Level1"), 39000);
        Wait();
        Assert.True(Has("Anna\nBen\nCarl\n") && Has("41,234\n42,000\n45,000\n") && Has(N));
        Tap("all");
        Assert.True(Has("Ben\nAnna\nCarl\n") && Has("39,800\n40,500\n45,000\n"));
        Tap("v3_btn_account");
        Assert.True(Has("1st") && Has("40,000\n45,000\n50,000"));
        Tap("24h");
        Tap("v3_btn_replay");
        Assert.True(Has(L));
        // After two frames the replay ghost stands at the first point of the first-place replay.
        Assert.Equal(new Vector3(1, 1, 0), Ghost(2));
        s.Stop();
        Pop(l);
        Wait();
        // With the server stopped, the reopened popup shows the connection error in place of the
        // boards.
        Assert.True(Has(C + "Could not load highscores!\nPlease check your internet connection!</color>"));
    }

    [Fact]
    public void NameRanksAndFriends()
    {
        Host.Reset();
        HighscoresServer s = Srv();
        Pop(Lvl("Level1"));
        Wait();
        Tap(N);
        Enter("Ben");
        // A name already on the board is rejected with the server's error text.
        Assert.True(Host.RunUntil(() => Has("ERR name not available")));
        Enter("Anna2");
        Assert.True(Host.RunUntil(() => WebDatabase.CachedName == "Anna2" && !Has("Set Player Name")));
        DB.SetString(DBVars.PlayerName, "Anna");
        Pop(Lvl("Level1"));
        Wait();
        // The player's own row is wrapped in colour R and ranked 2nd on the default board.
        Assert.True(Has("Ben\n" + R + "Anna</color>\n") && Has("2nd"));
        Tap("24h");
        Assert.True(Has("1st") && Has("41,234"));
        Tap("all");
        Assert.True(Has("2nd") && Has("40,500"));
        Tap("v3_btn_community");
        // The community button is pressed twice to reach name entry for adding a friend.
        Tap("v3_btn_community");
        Enter("Carl");
        Host.RunUntil(() => Has("Carl is your friend now!"));
        Tap("v3_btn_back");
        Wait();
        // After going back, the new friend appears on the reloaded board below the player.
        Assert.True(Has("Ben\n" + R + "Anna</color>\nCarl\n"));
        s.Stop();
    }

    [Fact]
    public void LocalRankReplayListAndServerError()
    {
        Host.Reset();
        HighscoresServer s = Srv();
        string f = Path.GetTempFileName();
        File.WriteAllText(f, "5 6 7\n8 9 1\n");
        DB.SetString(DBVars.LocalReplay("Level1"), f);
        GUILevelBase l = Pop(Lvl("Level1"), 45000);
        Wait();
        Host.Click("v3_btn_replay");
        Host.Frame();
        Host.Frame();
        Tap("Carl 45000");
        // A server entry that loads without a replay ends with no ghost in the scene.
        Assert.True(Has(L) && Host.RunUntil(() => !Has(L)) && GameObject.Find("PlayerReplay") == null);
        Tap("v3_btn_account");
        Assert.True(Has("2nd") && Has("40,000\n45,000\n50,000"));
        Tap("Replay");
        // The local replay file is played; after two frames the ghost matches the file's second
        // line.
        Assert.Equal(new Vector3(8, 9, 1), Ghost(2));
        Pop(l, 0, "");
        Wait();
        // An empty table name makes the server answer with an error, shown with its message.
        Assert.True(Has(C + "Sorry!\nServer error!\nERR no table</color>"));
        File.Delete(f);
        s.Stop();
    }

    [Fact]
    public void FormatsRanksNumbersAndTimes()
    {
        Host.Reset();
        // FormatRank is zero-based ("0" gives "1st", "10" gives "11th", "111" gives "112th") and
        // returns non-numbers unchanged.
        Assert.Equal("1st 2nd 3rd 11th 21st 112th x", string.Join(" ", new[] { "0", "1", "2", "10", "20", "111", "x" }.Select(UtilityGUI.FormatRank)));
        Assert.Equal("1,234,567", UtilityGUI.FormatBigNumber(1234567));
        // The argument is milliseconds: 83456 is 1 minute 23.456 seconds.
        Assert.Equal("1:23.456", UtilityGUI.FormatTimeStringPrecise(83456));
    }

    [Fact]
    public void ButtonsReachLevelReceivers()
    {
        Host.Reset();
        Pop(Lvl("Custom"));
        // A custom level gets no play button.
        Assert.DoesNotContain(Host.Calls, c => c.Style == "v3_btn_play");
        Pop(Lvl("Level1"));
        Assert.Equal("Level2Game", Tap("v3_btn_play"));
        Pop(Lvl("Level5"));
        // Play on Level5 keeps the level and returns to MainMenu, while on Level1 it opens Level2
        // in Game.
        Assert.Equal("Level5MainMenu", Tap("v3_btn_play"));
        Pop(Lvl("Level1"));
        Assert.Equal("Level1MainMenu", Tap("v3_btn_home"));
        GUILevelBase l = Pop(Lvl("Level1"));
        Host.ReleaseKey(KeyCode.Return);
        Host.Frame();
        // Releasing Return here leaves the popup's level GUI alive; restart reloads Level1 and
        // destroys it.
        Assert.True(l != null && Tap("v3_btn_restart") == "Level1Game" && l == null);
        Application.LoadLevel("MainMenu");
        l = Pop(new GameObject("G").AddComponent<GUILevelBase>());
        Host.ReleaseKey(KeyCode.Return);
        Host.Frame();
        // On a bare GUI in MainMenu, releasing Return destroys it.
        Assert.True(l == null);
    }

    [Fact]
    public void GhostPopupRacesAllTimeGhost()
    {
        Host.Reset();
        HighscoresServer s = Srv();
        Lvl("Level1");
        Host.Frame();
        Tap("v3_btn_multiplayer");
        Assert.True(Host.RunUntil(() => Has("Carl 45000")) && Has("Ben 39800"));
        Tap("Anna 40500");
        // Picking an all-time entry starts a ghost at its first point after one frame.
        Assert.Equal(new Vector3(0, 1, 0), Ghost(1));
        s.Stop();
    }
}
