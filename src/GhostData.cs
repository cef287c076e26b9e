/// <summary>
/// A player's recorded run of a level, downloaded from the server.
/// </summary>
public class GhostData
{
    public string Name { get; protected set; }
    public int Score { get; protected set; }

    /// <summary>
    /// The positions of the run, null until downloaded or when there is none.
    /// </summary>
    public string ReplayData { get; protected set; }

    /// <summary>
    /// 1 when the download is over.
    /// </summary>
    public float ReplayDataDownloadProgress { get; protected set; }

    protected string m_tableName;

    public GhostData(string p_tableName, string p_name, int p_score)
    {
        m_tableName = p_tableName;
        Name = p_name;
        Score = p_score;
    }

    public void Download(GUIBase p_parent)
    {
        ReplayDataDownloadProgress = 0f;
        WebDatabase.GetReplay(p_parent, m_tableName, Name, delegate(string p_answer)
        {
            ReplayData = WebDatabase.ResultCodes.IsAnyError(p_answer) ? null : p_answer;
            ReplayDataDownloadProgress = 1f;
        });
    }
}
