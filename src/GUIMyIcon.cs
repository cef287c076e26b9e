using UnityEngine;

/// <summary>
/// A texture drawn turned by an angle about its centre.
/// </summary>
public class GUIMyIcon : GUIMyElementBase
{
    private Texture m_texture;
    private float m_angle;

    public GUIMyIcon(Rect p_rect, Texture p_texture, float p_angle) : base(p_rect)
    {
        m_texture = p_texture;
        m_angle = p_angle;
    }

    public override void Draw(GUIBase p_parent)
    {
        GUIUtility.RotateAroundPivot(m_angle, rect.center);
        GUI.DrawTexture(rect, m_texture);
        GUIUtility.RotateAroundPivot(-m_angle, rect.center);
    }
}
