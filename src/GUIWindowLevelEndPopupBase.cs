/*
 * Builds the end-of-level popup on top of the round buttons of its base. It adds a big titled box
 * in the level-end rect, then rows for XP, score, score text and summary, plus a record line when
 * one was set.
 */
using UnityEngine;

/// <summary>
/// The popup at the end of a level: title, XP, score, summary and the new record, above the round buttons.
/// </summary>
public class GUIWindowLevelEndPopupBase : GUIWindowPopupCircleButtons
{
    public GUIWindowLevelEndPopupBase(GUILevelBase p_parent, GUILevelAchievements p_levelAchievements, string p_title, int p_levelXP,
        string p_score, string p_scoreSmallText, string p_levelSummary, bool p_isNewRecord, ButtonType[] p_buttons)
        : base(p_parent, p_buttons)
    {
        Rect rect = MyConst.Rects.LEVEL_END;
        AddElement(new GUIMyBoxWithHeading(rect, p_title, GUIMyBoxWithHeading.Size.BIG));
        // Each row is 7.5% of the box height, and the first row starts at 55% of it. With a height
        // of 400, rows are 30 high from y + 220, and the fifth row ends at y + 370.
        float line = 0.075f * rect.height;
        float y = rect.y + 0.55f * rect.height;
        AddElement(new GUIMyText(new Rect(rect.x, y, rect.width, line), UtilityGUI.FormatBigNumber(p_levelXP) + " XP", "v3_level_end_xp"));
        AddElement(new GUIMyText(new Rect(rect.x, y + line, rect.width, line), p_score, "v3_score_level_end_box"));
        AddElement(new GUIMyText(new Rect(rect.x, y + 2f * line, rect.width, line), p_scoreSmallText, "v3_label_middle"));
        AddElement(new GUIMyText(new Rect(rect.x, y + 3f * line, rect.width, line), p_levelSummary, "v3_label_middle"));
        if (p_isNewRecord)
        {
            // This row is added only for a new record; otherwise its space stays empty.
            AddElement(new GUIMyText(new Rect(rect.x, y + 4f * line, rect.width, line), "New record!", "v3_popup_text_big_fail"));
        }
    }
}
