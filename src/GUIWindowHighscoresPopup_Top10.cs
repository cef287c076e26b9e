using UnityEngine;

public partial class GUIWindowHighscoresPopup
{
    /// <summary>
    /// Inside the right box: the inner box, the names column, the scores column and a button beside the first row.
    /// </summary>
    private void GetTop10Rects(Rect p_rightBoxRect, out Rect o_posBoxRect, out Rect o_posRect, out Rect o_scoresBoxRect, out Rect o_buttonRect)
    {
        o_posBoxRect = new Rect(p_rightBoxRect.x + 15f, p_rightBoxRect.y + 60f, p_rightBoxRect.width - 30f, p_rightBoxRect.height - 60f - 0.5f * GUIMyButtonBase.BOTTOM_BUTTON_WIDTH);
        o_posRect = new Rect(o_posBoxRect);
        o_posRect.width *= 0.6f;
        o_scoresBoxRect = new Rect(o_posBoxRect);
        o_scoresBoxRect.xMin = o_posRect.xMax;
        o_buttonRect = new Rect(o_posBoxRect.xMax - 25f, o_posBoxRect.y - 25f, 50f, 50f);
    }
}
