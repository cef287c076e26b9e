using UnityEngine;

/// <summary>
/// Sizes shared by the buttons of all windows.
/// </summary>
public abstract class GUIMyButtonBase : GUIMyElementBase
{
    public const float TOP_BOTTOM_SPACING = 20f;
    public const float BOTTOM_BUTTON_WIDTH = 75f;

    protected GUIMyButtonBase(Rect p_rect) : base(p_rect)
    {
    }
}
