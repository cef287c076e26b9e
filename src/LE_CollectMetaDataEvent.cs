/// <summary>
/// Event arguments that let subscribers add string key-value pairs to a shared dictionary through
/// LevelMetaData. GetCollectedMetaData then copies every entry into a new array sized to the
/// dictionary's count, in the dictionary's enumeration order. It returns an empty array when
/// nothing was added.
/// </summary>
public class LE_CollectMetaDataEvent : System.EventArgs
{
    private readonly System.Collections.Generic.Dictionary<string, string> m_levelMetaData = new System.Collections.Generic.Dictionary<string, string>();

    public LE_CollectMetaDataEvent()
    {
    }

    public System.Collections.Generic.Dictionary<string, string> LevelMetaData
    {
        get
        {
            return m_levelMetaData;
        }
    }

    public System.Collections.Generic.KeyValuePair<string, string>[] GetCollectedMetaData()
    {
        System.Collections.Generic.KeyValuePair<string, string>[] metaData = new System.Collections.Generic.KeyValuePair<string, string>[m_levelMetaData.Count];

        int i = 0;
        foreach (System.Collections.Generic.KeyValuePair<string, string> pair in m_levelMetaData)
        {
            metaData[i] = pair;
            ++i;
        }

        return metaData;
    }
}
