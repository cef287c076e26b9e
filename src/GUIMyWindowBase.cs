using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A window of a GUIBase: it is added to its parent when made and draws its elements.
/// </summary>
public class GUIMyWindowBase
{
    protected GUIBase m_gui;
    private List<GUIMyElementBase> m_elements = new List<GUIMyElementBase>();

    public GUIMyWindowBase(GUIBase p_parent)
    {
        m_gui = p_parent;
        p_parent.AddWindow(this);
    }

    /// <summary>
    /// True while a popup is over this window.
    /// </summary>
    public bool IsPopupDrawn
    {
        get
        {
            return m_gui.IsPopupOver(this);
        }
    }

    public void AddElement(GUIMyElementBase p_element)
    {
        m_elements.Add(p_element);
    }

    public virtual void Update()
    {
    }

    public virtual void Draw()
    {
        foreach (GUIMyElementBase element in m_elements.ToArray())
        {
            element.Draw(m_gui);
        }
    }

    /// <summary>
    /// An icon on the top right (or top left) corner of the rect, null without a texture.
    /// </summary>
    public static GUIMyIcon GetIcon(Rect p_rect, bool p_isRightCorner, Texture p_texture, float p_angle)
    {
        if (p_texture == null)
        {
            return null;
        }
        float size = p_rect.height * 0.5f;
        float x = p_isRightCorner ? p_rect.xMax - size : p_rect.xMin;
        return new GUIMyIcon(new Rect(x, p_rect.yMin, size, size), p_texture, p_angle);
    }
}
