/*
 * Shows one button per name/score pair under a big "Choose a ghost" heading, with a back button
 * that closes the popup. A click creates the ghost, calls its Download with the level, and passes
 * it to OnGhostChosen. By default that closes this popup and hands the ghost to the highscores
 * popup; subclasses override it to race the ghost instead.
 */
using UnityEngine;

/// <summary>
/// A button for each name/score pair; the chosen ghost starts downloading and goes to the highscores popup's SetGhostToRun.
/// </summary>
public class GUIWindowSetReplayPopup : GUIMyWindowPopupBase
{
    protected GUILevelBase m_level;
    private GUIWindowHighscoresPopup m_highscoresPopup;
    private Rect m_buttonRect;

    public GUIWindowSetReplayPopup(GUILevelBase p_level, GUIWindowHighscoresPopup p_highscoresPopup, string[] p_pairs) : base(p_level)
    {
        m_level = p_level;
        m_highscoresPopup = p_highscoresPopup;
        Rect rect = MyConst.Rects.LEVEL_END;
        AddElement(new GUIMyBoxWithHeading(rect, "Choose a ghost", GUIMyBoxWithHeading.Size.BIG));
        Rect backRect = new Rect(0f, 0f, GUIMyButtonBase.BOTTOM_BUTTON_WIDTH, GUIMyButtonBase.BOTTOM_BUTTON_WIDTH);
        backRect.center = new Vector2(rect.center.x, rect.yMax);
        AddElement(new GUIMyButton(backRect, string.Empty, Close, true, "v3_btn_back"));
        // The first button sits 60 below the top, under a BIG heading, inset 50 on each side and
        // 26 high. Each next button is 28 lower.
        m_buttonRect = new Rect(rect.x + 50f, rect.y + 60f, rect.width - 100f, 26f);
        AddGhostButtons(p_pairs);
    }

    protected void AddGhostButtons(string[] p_pairs)
    {
        // Entries are read two at a time, and a trailing single entry is ignored. A pair whose
        // score does not parse is skipped, so { "Anna", "40500", "Bo", "x", "Cy" } gives one
        // button, "Anna 40500".
        for (int i = 0; i + 1 < p_pairs.Length; i += 2)
        {
            string name = p_pairs[i];
            int score;
            if (int.TryParse(p_pairs[i + 1], out score))
            {
                AddGhostButton(name + " " + p_pairs[i + 1], delegate()
                {
                    // The ghost is only created, and its download started, when its button is
                    // clicked, not when the list is built.
                    GhostData ghost = UtilityGhost.GetGhost(name, score);
                    ghost.Download(m_level);
                    return ghost;
                });
            }
        }
    }

    protected void AddGhostButton(string p_text, System.Func<GhostData> p_getGhost)
    {
        // The button uses the current slot, then the slot moves down for the next button. Buttons
        // added later, for example from the server's answer, go below the earlier ones.
        AddElement(new GUIMyButton(m_buttonRect, p_text, delegate() { OnGhostChosen(p_getGhost()); }));
        m_buttonRect.y += m_buttonRect.height + 2f;
    }

    protected virtual void OnGhostChosen(GhostData p_ghost)
    {
        Close();
        m_highscoresPopup.SetGhostToRun(p_ghost);
    }
}
