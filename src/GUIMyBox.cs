/*
 * Draws a text box in its rect, using the "v3_box" style unless the three-argument constructor
 * gives another one.
 */
using UnityEngine;

public class GUIMyBox : GUIMyElementBase
{
    private string m_text;
    private string m_style;

    public GUIMyBox(Rect p_rect, string p_text) : this(p_rect, p_text, "v3_box")
    {
    }

    public GUIMyBox(Rect p_rect, string p_text, string p_style) : base(p_rect)
    {
        m_text = p_text;
        m_style = p_style;
    }

    public override void Draw(GUIBase p_parent)
    {
        GUI.Box(rect, m_text, m_style);
    }
}
