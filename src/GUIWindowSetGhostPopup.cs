/// <summary>
/// Lists the ghosts of the level, the player's own best run and the server's all-time top 10; the chosen one is downloaded, then raced.
/// </summary>
public class GUIWindowSetGhostPopup : GUIWindowSetReplayPopup
{
    private GhostData m_ghost;

    /// <summary>
    /// No highscores popup and no pairs are passed, and OnGhostChosen is overridden below, so the
    /// base never calls SetGhostToRun on the null popup.
    /// </summary>
    public GUIWindowSetGhostPopup(GUILevelBase p_parent, GUIWindowLevel p_levelWindow) : base(p_parent, null, new string[0])
    {
        string tableName = p_parent.GetHighscoresTableName();
        // The "Your best run" button appears only when a replay path is stored for this table.
        if (!string.IsNullOrEmpty(DB.GetString(DBVars.LocalReplay(tableName))))
        {
            AddGhostButton("Your best run", delegate() { return new PlayerGhostData(tableName); });
        }
        WebDatabase.GetScore(p_parent, tableName, delegate(string p_answer)
        {
            if (!WebDatabase.ResultCodes.IsAnyError(p_answer))
            {
                // The answer is split into boards by ';', and only the last one is taken as
                // all-time. Its '#'-separated names and scores become buttons. An error or an
                // empty last board adds no buttons.
                string[] boards = p_answer.Split(';');
                string allTime = boards[boards.Length - 1];
                if (allTime.Length > 0)
                {
                    AddGhostButtons(allTime.Split('#'));
                }
            }
        });
    }

    protected override void OnGhostChosen(GhostData p_ghost)
    {
        m_ghost = p_ghost;
    }

    /// <summary>
    /// GUIBase updates only the top window, so this check runs while the popup is on top. Once the
    /// chosen ghost's download progress reaches 1, the popup closes, the ghost is replayed if it
    /// has data, and the choice is cleared.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (m_ghost != null && m_ghost.ReplayDataDownloadProgress == 1f)
        {
            Close();
            if (m_ghost.ReplayData != null)
            {
                PlayerReplay.ReplayGhost(m_ghost.ReplayData, m_ghost.Name, m_ghost.Score);
            }
            m_ghost = null;
        }
    }
}
