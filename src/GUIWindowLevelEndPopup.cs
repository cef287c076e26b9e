/*
 * Shows the level-completed popup. It picks the circle buttons, adding replay only for replayable
 * levels, and lays out bronze, silver and gold medals with XP labels for medals flagged as new.
 */
using UnityEngine;

public class GUIWindowLevelEndPopup : GUIWindowLevelEndPopupBase
{
    public GUIWindowLevelEndPopup(GUILevelBase p_parent, int p_levelXP, GUILevelAchievements p_levelAchievements, 
        string p_score, string p_scoreSmallText, string p_levelSummary, bool p_isNewRecord, bool p_isReplayable)
        : base(p_parent, p_levelAchievements, "Completed", p_levelXP,  p_score, p_scoreSmallText, p_levelSummary, p_isNewRecord, p_isReplayable ? new GUIWindowPopupCircleButtons.ButtonType[] {
            GUIWindowPopupCircleButtons.ButtonType.REPLAY,
            GUIWindowPopupCircleButtons.ButtonType.RESTART,
            GUIWindowPopupCircleButtons.ButtonType.PLAY } : new GUIWindowPopupCircleButtons.ButtonType[]{
            GUIWindowPopupCircleButtons.ButtonType.RESTART,
            GUIWindowPopupCircleButtons.ButtonType.PLAY })
    {
        // Without achievements no medals are shown and an error is logged.
        if (p_levelAchievements != null)
        {
            // The gold medal is a square 25% of the level-end height, centred horizontally and 49
            // units below the rect's top.
            Rect medalRect = new Rect(MyConst.Rects.LEVEL_END);
            medalRect.yMin += 2 * 24.5f;
            medalRect.height = 0.25f * MyConst.Rects.LEVEL_END.height;
            medalRect.width = medalRect.height;
            medalRect.x = MyConst.Rects.LEVEL_END.center.x - 0.5f * medalRect.width;

            Rect silverRect = new Rect(medalRect);
            silverRect.width *= 0.75f;
            silverRect.height *= 0.75f;

            // Silver and bronze are 75% size, shifted sideways by half of both widths so they
            // touch the gold medal, and down by a third of their height. With a 100 unit gold
            // medal they are 75 wide, offset 87.5 sideways and 24.75 down.
            Vector2 space = new Vector2(medalRect.width * 0.5f + silverRect.width * 0.5f, 0.33f * silverRect.height);

            silverRect.center = medalRect.center + space;

            Rect bronzeRect = new Rect(medalRect);
            bronzeRect.width *= 0.75f;
            bronzeRect.height *= 0.75f;
            bronzeRect.center = medalRect.center + new Vector2(-space.x, space.y);

            // Gold is added after the two side medals.
            AddElement(new GUIMyMedal(bronzeRect, -15f,
                p_levelAchievements.GuiType, 
                p_levelAchievements.IsBronzeMedal, 0f, 
                false));

                if (p_levelAchievements.IsNewBronzeMedal)
                {
                    // XP labels of 100, 200 and 500 appear only for bronze, silver and gold medals
                    // flagged as new.
                    AddElement(new GUIMyText(bronzeRect, "+" + 100 + "XP", "v3_medal_xp"));
                }

            AddElement(new GUIMyMedal(silverRect, 15f,
                p_levelAchievements.GuiType, 
                p_levelAchievements.IsSilverMedal, 0.5f, 
                false));

                if (p_levelAchievements.IsNewSilverMedal)
                {
                    AddElement(new GUIMyText(silverRect, "+" + 200 + "XP", "v3_medal_xp"));
                }

            AddElement(new GUIMyMedal(medalRect, 0f,
                p_levelAchievements.GuiType, 
                p_levelAchievements.IsGoldMedal, 1.35f, 
                p_levelAchievements.IsGoldMedal));

                if (p_levelAchievements.IsNewGoldMedal)
                {
                    AddElement(new GUIMyText(medalRect, "+" + 500 + "XP", "v3_medal_xp"));
                }
        }
        else
        {
            Debug.LogError("GUIWindowLevelEndPopup: level achievements are null!");
        }
    }
}
