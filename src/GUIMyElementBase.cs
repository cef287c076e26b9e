using UnityEngine;

/// <summary>
/// An element of a window, drawn in its rect.
/// </summary>
public abstract class GUIMyElementBase
{
    public Rect rect;

    protected GUIMyElementBase(Rect p_rect)
    {
        rect = p_rect;
    }

    public abstract void Draw(GUIBase p_parent);
}
