/// <summary>
/// The player's own best run of the table, read at once from the replay file that DB names.
/// </summary>
public class PlayerGhostData : GhostData
{
    public PlayerGhostData(string p_tableName)
        : base(p_tableName, WebDatabase.CachedName, DB.GetInt(DBVars.LocalScore(p_tableName, 0)))
    {
        string file = DB.GetString(DBVars.LocalReplay(p_tableName));
        ReplayData = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : null;
        ReplayDataDownloadProgress = 1f;
    }
}
