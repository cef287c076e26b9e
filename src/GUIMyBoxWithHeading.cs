/*
 * Draws a box, then a heading band at its top and the body text in the rest. The heading style and
 * height depend on the size.
 */
using UnityEngine;

/// <summary>
/// A box with a heading at its top and a body text below it.
/// </summary>
public class GUIMyBoxWithHeading : GUIMyBox
{
    public enum Size
    {
        SMALL,
        BIG
    }

    /// <summary>
    /// The body text is empty after construction, so callers assign it directly to fill the box.
    /// </summary>
    public string m_bodyText = string.Empty;
    private string m_heading;
    private Size m_size;

    public GUIMyBoxWithHeading(Rect p_rect, string p_heading, Size p_size) : base(p_rect, string.Empty)
    {
        m_heading = p_heading;
        m_size = p_size;
    }

    public override void Draw(GUIBase p_parent)
    {
        base.Draw(p_parent);
        // A BIG heading is 60 high and a SMALL one 40. A BIG box at y 100 with height 300 has its
        // heading from 100 to 160 and its body from 160 to 400.
        float headingHeight = m_size == Size.BIG ? 60f : 40f;
        GUI.Label(new Rect(rect.x, rect.y, rect.width, headingHeight), m_heading, m_size == Size.BIG ? "v3_heading_big" : "v3_heading_small");
        Rect bodyRect = new Rect(rect);
        bodyRect.yMin += headingHeight;
        GUI.Label(bodyRect, m_bodyText, "v3_box_body_text");
    }
}
