/*
 * Draws a medal, turned about its centre, once its delay has passed since its first draw. The
 * style comes from the medal type and whether it is achieved, with a glow label under it if asked.
 */
using UnityEngine;

/// <summary>
/// A medal, tilted by its angle, that appears after its delay; achieved medals are drawn in colour and may glow.
/// </summary>
public class GUIMyMedal : GUIMyElementBase
{
    private float m_angle;
    private GUILevelAchievements.EGuiType m_guiType;
    private bool m_isAchieved;
    private float m_delay;
    private bool m_isGlowing;
    /// <summary>
    /// A value of -1 means the medal has not been drawn yet. The first Draw replaces it with the
    /// current real time.
    /// </summary>
    private float m_startTime = -1f;

    public GUIMyMedal(Rect p_rect, float p_angle, GUILevelAchievements.EGuiType p_guiType, bool p_isAchieved, float p_delay, bool p_isGlowing)
        : base(p_rect)
    {
        m_angle = p_angle;
        m_guiType = p_guiType;
        m_isAchieved = p_isAchieved;
        m_delay = p_delay;
        m_isGlowing = p_isGlowing;
    }

    public override void Draw(GUIBase p_parent)
    {
        if (m_startTime < 0f)
        {
            // Real time is used, so the delay does not depend on the game's time scale.
            m_startTime = Time.realtimeSinceStartup;
        }
        if (Time.realtimeSinceStartup - m_startTime < m_delay)
        {
            return;
        }
        GUIUtility.RotateAroundPivot(m_angle, rect.center);
        if (m_isGlowing)
        {
            GUI.Label(rect, string.Empty, "v3_medal_glow");
        }
        // A SCORE medal that is not achieved uses "v3_medal_score_empty"; an achieved XP medal
        // uses "v3_medal_xp".
        GUI.Label(rect, string.Empty, "v3_medal_" + m_guiType.ToString().ToLower() + (m_isAchieved ? string.Empty : "_empty"));
        // Turning back by the same angle keeps the rotation from affecting later GUI calls.
        GUIUtility.RotateAroundPivot(-m_angle, rect.center);
    }
}
