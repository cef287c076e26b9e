using UnityEngine;

/// <summary>
/// The GUI of a level in the "Game" scene: shows the level window and answers the popups' messages.
/// </summary>
public class GUILevelBase : GUIBase
{
    private static GUILevelBase s_level = null;

    /// <summary>
    /// True when the level played is a trick level.
    /// </summary>
    public static bool IsTrickDetectedLevel
    {
        get
        {
            return s_level != null && s_level is GUITrickLevel;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        s_level = this;
    }

    protected override void Start()
    {
        base.Start();
        new GUIWindowLevel(this, false);
    }

    /// <summary>
    /// True when p_newScore beats p_oldScore; lower is better, and -1 (no score) is beaten by any score.
    /// </summary>
    public virtual bool isBetterScore(int p_oldScore, int p_newScore)
    {
        return p_oldScore == -1 || (p_newScore != -1 && p_newScore < p_oldScore);
    }

    public string GetHighscoresTableName()
    {
        return LevelLoader.LevelName;
    }

    public bool IsReplayable()
    {
        return System.Array.IndexOf(GUILevelDatabase.Instance.LevelNames, LevelLoader.LevelName) != -1;
    }

    /// <summary>
    /// The player-name popup: a name the server takes becomes the player's name.
    /// </summary>
    public void ShowLoginWindow()
    {
        GUIWindowTextInputPopup popup = null;
        popup = new GUIWindowTextInputPopup(this, "Set Player Name",
            delegate(string p_name)
            {
                WebDatabase.SetPlayerName(this, p_name, delegate(string p_answer)
                {
                    if (WebDatabase.ResultCodes.IsAnyError(p_answer))
                    {
                        UtilityGUI.ShowMessage(p_answer ?? "Could not connect to the server!");
                    }
                    else
                    {
                        popup.Close();
                    }
                });
            },
            delegate()
            {
                popup.Close();
            });
    }

    public void LoadMainMenuOrEditor()
    {
        if ("LevelEditor" == LevelLoader.LevelLoadedFromScene)
        {
            LevelLoader.LoadScene("LevelEditor");
        }
        else
        {
            LevelLoader.LoadMainMenu();
        }
    }

    public void RestartLevel()
    {
        LevelLoader.LoadScene("Game");
    }

    /// <summary>
    /// The next level of GUILevelDatabase, the main menu after the last one.
    /// </summary>
    public void LoadNextLevel()
    {
        int nextLevelIndex = GUILevelDatabase.Instance.GetNextLevelIndex();
        if (nextLevelIndex >= 0)
        {
            LevelLoader.LoadLevel(GUILevelDatabase.Instance.LevelNames[nextLevelIndex]);
        }
        else
        {
            LevelLoader.LoadMainMenu();
        }
    }

    void OnHighscoresCloseBtn()
    {
        LoadMainMenuOrEditor();
    }

    void OnHighscoresRestartBtn()
    {
        RestartLevel();
    }

    void OnHighscoresContinueBtn()
    {
        LoadNextLevel();
    }

    void OnHighscoresContinueWithCommunityLevelsBtn()
    {
        LevelLoader.LoadMainMenu();
    }
}
