/*
 * Exercises static helpers: LE_EventInterface's named handler tables for extra editor buttons and
 * its level-data event, UtilityPlatformIO's file helpers, and UtilityWorkerBehaviour's worker
 * objects. The T helper reads a private static table through reflection, so tests can check that
 * keys are removed and not just emptied.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;
using static LE_EventInterface;
using static UtilityPlatformIO;

public class EditorUtilityTests
{
    /// <summary>
    /// 40 is BindingFlags.Static (8) plus NonPublic (32).
    /// </summary>
    static IDictionary T(string p_name) => (IDictionary)typeof(LE_EventInterface).GetField(p_name, (System.Reflection.BindingFlags)40).GetValue(null);

    [Fact]
    public void ExportHandlersRunUntilRemoved()
    {
        Host.Reset();
        string s = "";
        System.EventHandler a = (p_o, p_e) => s += "a", b = (p_o, p_e) => s += "b" + p_o;
        AddAdditionalLevelTabButtonHandler("Export", a);
        AddAdditionalLevelTabButtonHandler("Export", b);
        OnAdditionalLevelTabButtonClick("Export", 1);
        RemoveAdditionalLevelTabButtonHandler("Export", a);
        OnAdditionalLevelTabButtonClick("Export", 2);
        RemoveAdditionalLevelTabButtonHandler("Export", b);
        // Handlers run in the order they were added and receive the click argument as sender: a
        // and b with 1, then only b with 2.
        Assert.Equal("ab1b2", s);
        // Removing the last handler for a name drops that name from the table.
        Assert.False(T("s_onAdditionalLevelTabButton").Contains("Export"));
    }

    [Fact]
    public void HandlerTableRulesAndUnregisterAll()
    {
        Host.Reset();
        string s = "";
        System.EventHandler a = (p_o, p_e) => s += "a";
        AddAdditionalLeftMenuButtonHandler("N", null);
        AddAdditionalLeftMenuButtonHandler("N", a);
        AddAdditionalLeftMenuButtonHandler("N", a);
        RemoveAdditionalLeftMenuButtonHandler("N", a);
        RemoveAdditionalLeftMenuButtonHandler("X", a);
        OnAdditionalLeftMenuButtonClick("N", null);
        OnAdditionalLeftMenuButtonClick("X", null);
        OnAdditionalLevelTabButtonClick("N", null);
        // After adding null, adding a twice, removing it once and removing from an unknown name,
        // exactly one call of a remains. Clicks on unknown names, or on a name in the other table,
        // do nothing and do not throw.
        Assert.Equal("a", s);
        AddAdditionalLevelTabButtonHandler("N", a);
        OnChangeLevelData += (p_o, p_e) => s = (string)p_o;
        LevelDataChanged("x");
        UnregisterAll();
        LevelDataChanged("y");
        // UnregisterAll clears the level-data event and both tables, so "y" never reaches s.
        Assert.Equal("x", s);
        Assert.Empty(T("s_onLeftMenuButton"));
        Assert.Empty(T("s_onAdditionalLevelTabButton"));
    }

    [Fact]
    public void FileHelpersSaveListSizeDelete()
    {
        Host.Reset();
        string d = Directory.CreateTempSubdirectory().FullName, f = d + "/a.lvl";
        SaveToFile(f, "abcdef");
        SaveToFile(f, "abc");
        SaveToFile(d + "/b.txt", "x");
        // The name list keeps only files matching the pattern and strips the given extension.
        Assert.Equal(new[] { "a" }, GetFileNames(d, "*.lvl", ".lvl"));
        // SaveToFile overwrites rather than appends: three bytes remain after the six-byte write.
        Assert.Equal(3UL, GetFileSize(f));
        Delete(f);
        Assert.Empty(GetFileNames(d, "*.lvl", ".lvl"));
        Directory.Delete(d, true);
    }

    [Fact]
    public void WorkersNumberedAndKeptOnLoad()
    {
        Host.Reset();
        UtilityWorkerBehaviour a = UtilityWorkerBehaviour.GetWorker(), b = UtilityWorkerBehaviour.GetWorker();
        GameObject g = new GameObject("g");
        // The prefix "Worker Game Object " is 19 characters long, so Substring(19) is the counter;
        // each new worker gets the next number.
        Assert.Equal("Worker Game Object " + (int.Parse(a.name.Substring(19)) + 1), b.name);
        Application.LoadLevel("Game");
        // Workers survive a scene load while an ordinary object does not.
        Assert.True(a != null && b != null && g == null);
    }
}
