/// <summary>
/// Event arguments carrying the LE_Object passed to the constructor, exposed read-only through
/// Object.
/// </summary>
public class LE_ObjectPlacedEvent : System.EventArgs
{
    private readonly LE_Object m_object;

    public LE_ObjectPlacedEvent(LE_Object p_object)
    {
        m_object = p_object;
    }

    public LE_Object Object { get { return m_object; } }
}
