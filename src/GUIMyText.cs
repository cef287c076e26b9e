/*
 * Draws a single text label in its rect with the given style.
 */
using UnityEngine;

public class GUIMyText : GUIMyElementBase
{
    private string m_text;
    private string m_style;

    public GUIMyText(Rect p_rect, string p_text, string p_style) : base(p_rect)
    {
        m_text = p_text;
        m_style = p_style;
    }

    public override void Draw(GUIBase p_parent)
    {
        GUI.Label(rect, m_text, m_style);
    }
}
