public static class UtilityGhost
{
    /// <summary>
    /// That player's run in the level played, null outside a level.
    /// </summary>
    public static GhostData GetGhost(string p_name, int p_score)
    {
        if (LevelLoader.LevelName == null)
        {
            return null;
        }
        return new GhostData(LevelLoader.LevelName, p_name, p_score);
    }
}
