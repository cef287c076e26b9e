/*
 * Draws a styled button and, in the same draw pass in which GUI.Button reports the click, plays
 * the click sound if asked and then runs the action. The short constructor turns on the sound and
 * uses the "v3_btn" style.
 */
using UnityEngine;

/// <summary>
/// A button that runs its action when clicked, with the click sound when asked.
/// </summary>
public class GUIMyButton : GUIMyButtonBase
{
    private string m_text;
    private System.Action m_onClick;
    private bool m_isSound;
    private string m_style;

    public GUIMyButton(Rect p_rect, string p_text, System.Action p_onClick) : this(p_rect, p_text, p_onClick, true, "v3_btn")
    {
    }

    public GUIMyButton(Rect p_rect, string p_text, System.Action p_onClick, bool p_isSound, string p_style) : base(p_rect)
    {
        m_text = p_text;
        m_onClick = p_onClick;
        m_isSound = p_isSound;
        m_style = p_style;
    }

    public override void Draw(GUIBase p_parent)
    {
        if (GUI.Button(rect, m_text, m_style))
        {
            // The sound also needs an AudioSource on the parent GUI; without one, the click stays
            // silent but the action still runs.
            if (m_isSound && p_parent.audio != null)
            {
                p_parent.audio.PlayOneShot(MyConst.Sounds.BTN_CLICK, 0.5f);
            }
            m_onClick();
        }
    }
}
