/*
 * Checks the level GUI: HUD buttons and their scene changes, the ghost view, queued on-screen
 * messages, the level-end popup's medals and buttons, and score comparison. Gui loads a source
 * scene, selects a level through LevelLoader and adds GUILevelBase, then runs one frame so the
 * first draw is recorded. Buttons are found by style among the host's recorded GUI calls and
 * clicked at their centre.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelGuiTests
{
    private static GUILevelBase Gui(string p_level, string p_from = "MainMenu")
    {
        Application.LoadLevel(p_from);
        LevelLoader.LoadLevel(p_level);
        GameObject go = new GameObject("GUI");
        // The GUI gets an AudioSource; HudButtonsAndControls checks the click sound in
        // Host.OneShots.
        go.AddComponent<AudioSource>();
        GUILevelBase gui = go.AddComponent<GUILevelBase>();
        Host.Frame();
        return gui;
    }

    private static GUILevelBase Popup(string p_level, GUILevelAchievements p_medals, bool p_isReplayable)
    {
        GUILevelBase gui = Gui(p_level);
        new GUIWindowLevelEndPopup(gui, 300, p_medals, "1:00", "time", "ok", true, p_isReplayable);
        Host.Frame();
        return gui;
    }

    private static bool Has(string p_style)
    {
        return Host.Calls.Any(p_c => p_c.Style == p_style);
    }

    private static void Tap(string p_style)
    {
        Rect rect = Host.Calls.Last(p_c => p_c.Style == p_style).Rect;
        Host.Click(rect.center.x, rect.center.y);
        Host.Frame();
    }

    [Fact]
    public void HudButtonsAndControls()
    {
        Host.Reset();
        GUILevelBase gui = Gui("Level1");
        Assert.All(new[] { "v3_btn_home", "v3_btn_multiplayer", "v3_btn_restart", "v3_btn_left", "v3_btn_right", "v3_btn_jump" }, p_s => Assert.True(Has(p_s)));
        Tap("v3_btn_multiplayer");
        Assert.Contains(MyConst.Sounds.BTN_CLICK, Host.OneShots);
        Host.Frame();
        // The ghost view replaces the driving controls with a back button.
        Assert.True(Has("v3_btn_back") && !Has("v3_btn_left"));
        Tap("v3_btn_home");
        Tap("v3_btn_restart");
        // Home then restart from the ghost view loads Game but keeps this GUI alive.
        Assert.True(gui != null && Application.loadedLevelName == "Game");
        Tap("v3_btn_back");
        Tap("v3_btn_restart");
        // Restart after leaving the ghost view reloads Level1 in Game and destroys the old GUI.
        Assert.True(gui == null && Application.loadedLevelName == "Game" && LevelLoader.LevelName == "Level1");
        Gui("Level1");
        Tap("v3_btn_home");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void GhostButtonHiddenInEditorAndForOtherLevels()
    {
        Host.Reset();
        Gui("Level1", "LevelEditor");
        LevelLoader.LoadLevel("Level2");
        new GameObject("G").AddComponent<GUILevelBase>();
        Host.Frame();
        // Coming from the editor, or for Level2, no ghost button is drawn.
        Assert.False(Has("v3_btn_multiplayer"));
        Tap("v3_btn_home");
        // Home returns to the scene the level was opened from, here LevelEditor.
        Assert.Equal("LevelEditor", Application.loadedLevelName);
        Gui("MyLevel");
        Assert.True(Has("v3_btn_restart") && !Has("v3_btn_multiplayer"));
        // A custom level has restart but no ghost button, and its next-level index is -1.
        Assert.Equal(-1, GUILevelDatabase.Instance.GetNextLevelIndex());
    }

    [Fact]
    public void MessagesShowOneAfterTheOther()
    {
        Host.Reset();
        // A large time step first, so the messages start from a clock well past zero.
        Host.Frame(99f);
        new GameObject("a").AddComponent<GUIMessage>().mText = "A";
        new GameObject("b").AddComponent<GUIMessage>().mText = "B";
        string shown = "";
        for (int i = 0; i < 14; i++)
        {
            Host.Frame(0.5f);
            shown += string.Concat(Host.Calls.Select(p_c => p_c.Text)) + ",";
        }
        // Each message spans seven half-second frames; the second starts on the first's last
        // frame, so one frame shows both, then nothing remains.
        Assert.Equal("A,A,A,A,A,A,AB,B,B,B,B,B,B,,", shown);
    }

    [Fact]
    public void LevelEndPopupMedalsAndButtons()
    {
        Host.Reset();
        GUILevelBase gui = Popup("Level1", new GUILevelAchievements(GUILevelAchievements.EGuiType.XP, true, true, false, false, true, false), true);
        for (int i = 0; i < 3; i++)
        {
            Host.Frame(0.5f);
        }
        // After three half-second frames, three XP medals show, the third labelled +200XP, and the
        // fourth is drawn empty.
        Assert.Equal(":v3_medal_xp,:v3_medal_xp,+200XP:v3_medal_xp,:v3_medal_xp_empty", string.Join(",", Host.Calls.Where(p_c => p_c.Style.StartsWith("v3_medal")).Select(p_c => p_c.Text + ":" + p_c.Style)));
        Assert.True(Has("v3_btn_replay"));
        Tap("v3_btn_restart");
        Assert.True(gui == null && Application.loadedLevelName == "Game" && LevelLoader.LevelName == "Level1");
        Popup("Level1", null, false);
        // Passing null medals logs an error but still builds the popup.
        Assert.Contains(Host.Log, p_l => p_l.StartsWith("Error:"));
        // A popup built as not replayable has no replay button.
        Assert.False(Has("v3_btn_replay"));
        Tap("v3_btn_play");
        Assert.True(Application.loadedLevelName == "Game" && LevelLoader.LevelName == "Level2");
        Popup("Level5", null, false);
        Tap("v3_btn_play");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Play on the last level goes to MainMenu, and the next-level index reads -2.
        Assert.Equal(-2, GUILevelDatabase.Instance.GetNextLevelIndex());
    }

    [Fact]
    public void BetterScoreWithEmptySlot()
    {
        Host.Reset();
        GUILevelBase race = new GameObject("r").AddComponent<GUILevelBase>();
        GUILevelBase trick = new GameObject("t").AddComponent<GUITrickLevel>();
        // -1 marks an empty slot that any score beats; race levels prefer lower scores, trick
        // levels higher ones.
        Assert.True(race.isBetterScore(-1, 50) && trick.isBetterScore(-1, 50) && race.isBetterScore(50, 40) && trick.isBetterScore(40, 50));
        // An empty slot never beats a real score, and the reverse comparisons fail.
        Assert.False(race.isBetterScore(50, -1) || trick.isBetterScore(50, -1) || race.isBetterScore(40, 50) || trick.isBetterScore(50, 40));
    }
}
