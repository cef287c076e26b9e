using UnityEngine;

/// <summary>
/// Tab buttons and the container of the selected tab; a click on a tab button selects it.
/// </summary>
public class GUIMyTabBox : GUIMyElementBase
{
    public int mSelectedTab = 0;

    private string[] m_captions;
    private GUIMyContainer[] m_tabs;
    private Rect[] m_buttonRects;
    private string[] m_buttonStyles;
    private Color m_color;
    private float m_notSelectedColorFactor;

    /// <summary>
    /// The tab buttons are p_buttonSize squares in a column at the left of the box until SetTabButtonRect moves them.
    /// </summary>
    public GUIMyTabBox(Rect p_rect, float p_buttonSize, string[] p_captions, GUIMyContainer[] p_tabs, Color p_color, float p_notSelectedColorFactor)
        : base(p_rect)
    {
        m_captions = p_captions;
        m_tabs = p_tabs;
        m_color = p_color;
        m_notSelectedColorFactor = p_notSelectedColorFactor;
        m_buttonRects = new Rect[p_tabs.Length];
        m_buttonStyles = new string[p_tabs.Length];
        for (int i = 0; i < p_tabs.Length; i++)
        {
            m_buttonRects[i] = new Rect(p_rect.x, p_rect.y + i * p_buttonSize, p_buttonSize, p_buttonSize);
            m_buttonStyles[i] = "v3_btn_tab";
        }
    }

    public void SetTabButtonStyle(int p_tabIndex, string p_style)
    {
        m_buttonStyles[p_tabIndex] = p_style;
    }

    public void SetTabButtonRect(int p_tabIndex, Rect p_rect)
    {
        m_buttonRects[p_tabIndex] = p_rect;
    }

    public override void Draw(GUIBase p_parent)
    {
        for (int i = 0; i < m_tabs.Length; i++)
        {
            GUI.color = i == mSelectedTab ? m_color : m_color * m_notSelectedColorFactor;
            if (GUI.Button(m_buttonRects[i], m_captions[i], m_buttonStyles[i]))
            {
                mSelectedTab = i;
            }
        }
        GUI.color = Color.white;
        m_tabs[mSelectedTab].Draw(p_parent);
    }
}
