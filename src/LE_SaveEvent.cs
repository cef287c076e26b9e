/// <summary>
/// Event arguments holding two byte arrays and a count, set once in the constructor and exposed
/// through getter-only properties. The arrays are kept by reference, not copied, so later changes
/// to their contents show through SavedLevelData and SavedLevelMeta.
/// </summary>
public class LE_SaveEvent : System.EventArgs
{

    private readonly byte[] m_savedLevelData;
    private readonly byte[] m_savedLevelMeta;
    private readonly int m_removedDuplicatesCount;
    
    public LE_SaveEvent(byte[] p_savedLevelData, byte[] p_savedLevelMeta, int p_removedDuplicatesCount)
    {
        m_savedLevelData = p_savedLevelData;
        m_savedLevelMeta = p_savedLevelMeta;
        m_removedDuplicatesCount = p_removedDuplicatesCount;
    }

    public byte[] SavedLevelData
    {
        get { return m_savedLevelData; }
    }

    public byte[] SavedLevelMeta
    {
        get { return m_savedLevelMeta; }
    }

    public int RemovedDuplicatesCount
    {
        get { return m_removedDuplicatesCount; }
    }
}
