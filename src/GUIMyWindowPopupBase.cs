/// <summary>
/// A window drawn over the others until it is closed.
/// </summary>
public class GUIMyWindowPopupBase : GUIMyWindowBase
{
    public GUIMyWindowPopupBase(GUIBase p_parent) : base(p_parent)
    {
    }

    public void Close()
    {
        m_gui.RemoveWindow(this);
    }
}
