/// <summary>
/// The game's own levels, in the order they are played.
/// </summary>
public class GUILevelDatabase
{
    private static GUILevelDatabase s_instance = null;
    public static GUILevelDatabase Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new GUILevelDatabase();
            }
            return s_instance;
        }
    }

    private readonly string[] m_levelNames = new string[] { "Level1", "Level2", "Level3", "Level4", "Level5" };

    public string[] LevelNames
    {
        get
        {
            return m_levelNames;
        }
    }

    /// <summary>
    /// The index of the level after the one played, -2 after the last level, -1 when the level played is not one of these.
    /// </summary>
    public int GetNextLevelIndex()
    {
        int index = System.Array.IndexOf(m_levelNames, LevelLoader.LevelName);
        if (index == -1)
        {
            return -1;
        }
        return index + 1 < m_levelNames.Length ? index + 1 : -2;
    }
}
