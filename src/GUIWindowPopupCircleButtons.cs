/*
 * Adds one round button per requested type, in a row centred on the bottom edge of the level-end
 * rect. Each button's style is built from its type name. REPLAY plays the level's saved local
 * ghost, RESTART reloads the "Game" scene, and any other type loads the next level.
 */
using UnityEngine;

/// <summary>
/// A popup with round buttons at its bottom: replay the level's best local run, restart, or play the next level.
/// </summary>
public class GUIWindowPopupCircleButtons : GUIMyWindowPopupBase
{
    public enum ButtonType
    {
        REPLAY,
        RESTART,
        PLAY
    }

    protected GUILevelBase m_level;

    public GUIWindowPopupCircleButtons(GUILevelBase p_parent, ButtonType[] p_buttons) : base(p_parent)
    {
        m_level = p_parent;
        float size = 0.215f * MyConst.Rects.LEVEL_END.height;
        Rect buttonRect = new Rect(0f, 0f, size, size);
        // This puts the centre of the first button so the row is centred. With a rect height of
        // 400, each button is 86 wide; three buttons put the first centre 0.5 * 2 * 96 = 96 left
        // of the middle, then 0 and +96, all on the bottom edge.
        buttonRect.center = new Vector2(MyConst.Rects.LEVEL_END.center.x - 0.5f * (p_buttons.Length - 1) * (size + 10f), MyConst.Rects.LEVEL_END.yMax);
        foreach (ButtonType button in p_buttons)
        {
            AddCircleButton(buttonRect, button);
            buttonRect.x += size + 10f;
        }
    }

    private void AddCircleButton(Rect p_rect, ButtonType p_button)
    {
        System.Action action;
        switch (p_button)
        {
            case ButtonType.REPLAY:
                action = delegate()
                {
                    // The ghost comes from the player's own stored run for this table. If it has
                    // no replay data, nothing happens and the popup stays open.
                    GhostData ghost = new PlayerGhostData(m_level.GetHighscoresTableName());
                    if (ghost.ReplayData != null)
                    {
                        Close();
                        PlayerReplay.ReplayGhost(ghost.ReplayData, ghost.Name, ghost.Score);
                    }
                };
                break;
            case ButtonType.RESTART:
                action = m_level.RestartLevel;
                break;
            // PLAY, like any other value outside REPLAY and RESTART, loads the next level, or the
            // main menu after the last level.
            default:
                action = m_level.LoadNextLevel;
                break;
        }
        AddElement(new GUIMyButton(p_rect, string.Empty, action, true, "v3_btn_" + p_button.ToString().ToLower()));
    }
}
