/*
 * Builds the in-level controls under the timer: a home button, a ghost selection button when
 * replays are allowed, and a restart button, each calling back into the level. Draw also renders
 * the player input controls unless a popup is open.
 */
using UnityEngine;

public class GUIWindowLevel : GUIMyWindowBase
{
    public GUIWindowLevel(GUILevelBase parent, bool pIsSetGhostHidden)
        : base(parent)
    {
        PlayerInput.Create();

        bool isEditor = "LevelEditor" == LevelLoader.LevelLoadedFromScene;

        // The ghost button is hidden in the level editor and when the caller asks for it to be
        // hidden.
        bool isReplayable = parent.IsReplayable() && !pIsSetGhostHidden && !isEditor;

        Rect levelMenuButtonRect = new Rect(MyConst.Rects.TIMER);
        // Three square buttons with 10 unit outer margins and 5 unit gaps fill the timer width.
        // For a 250 wide timer, each is about 73 units.
        levelMenuButtonRect.height = (levelMenuButtonRect.width - 2 * 10f - 2 * 5f) / 3f;
        levelMenuButtonRect.width = levelMenuButtonRect.height;
        levelMenuButtonRect.x += 10f;
        levelMenuButtonRect.y = MyConst.Rects.TIMER.yMax + 5f;

        AddElement(new GUIMyButton(levelMenuButtonRect, string.Empty,
            delegate()
            {
                parent.LoadMainMenuOrEditor();
            }, true, "v3_btn_home"
        ));


        levelMenuButtonRect.x += 5f + levelMenuButtonRect.width;
        // The second and third buttons sit 10 units higher than the home button. The third keeps
        // its slot even when the ghost button is skipped.
        levelMenuButtonRect.y -= 10f;

        if (isReplayable)
        {
            AddElement(new GUIMyButton(levelMenuButtonRect, string.Empty,
                delegate()
                {
                    new GUIWindowSetGhostPopup(parent, this);
                }, true, "v3_btn_multiplayer"
            ));
        }

        levelMenuButtonRect.x += 5f + levelMenuButtonRect.width;
        AddElement(new GUIMyButton(levelMenuButtonRect, string.Empty,
            delegate()
            {
                parent.RestartLevel();
            }, true, "v3_btn_restart"
        ));
    }

    public override void Draw()
    {
        base.Draw();

        // Input controls are not drawn while a popup is on screen.
        if (!IsPopupDrawn)
        {
            PlayerInput.Draw();
        }
    }
}
