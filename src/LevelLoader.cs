using UnityEngine;

/// <summary>
/// The one place that loads scenes; it keeps the level being played and the scene it was started from.
/// </summary>
public static class LevelLoader
{
    /// <summary>
    /// The scene the level was started from, "LevelEditor" or "MainMenu".
    /// </summary>
    public static string LevelLoadedFromScene = null;

    /// <summary>
    /// The name of the level being played.
    /// </summary>
    public static string LevelName = null;

    /// <summary>
    /// Plays the level in the "Game" scene; a level started from another level keeps the scene the first was started from.
    /// </summary>
    public static void LoadLevel(string p_levelName)
    {
        if (Application.loadedLevelName != "Game")
        {
            LevelLoadedFromScene = Application.loadedLevelName;
        }
        LevelName = p_levelName;
        LoadScene("Game");
    }

    public static void LoadMainMenu()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.OnBeforeLoadMenuLevel();
        }
        LoadScene("MainMenu");
    }

    public static void LoadScene(string p_sceneName)
    {
        GUIBase.CallBeforeSceneLoad();
        Application.LoadLevel(p_sceneName);
    }
}
