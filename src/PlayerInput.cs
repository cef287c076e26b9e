/*
 * Lays out and draws the three on-screen control boxes. The rect array stays empty until Create
 * runs, so Draw shows nothing before then.
 */
using UnityEngine;

/// <summary>
/// The on-screen controls of the level.
/// </summary>
public static class PlayerInput
{
    private static readonly string[] CONTROL_STYLES = new string[] { "v3_btn_left", "v3_btn_right", "v3_btn_jump" };
    private static Rect[] s_controlRects = new Rect[0];

    public static void Create()
    {
        float size = 100f;
        float y = MyConst.SCREEN_HEIGHT - size - 20f;
        // Left sits at x 20, right at x 140 and jump at 1136 - 120 = 1016, all at y 640 - 120 =
        // 520.
        s_controlRects = new Rect[] { new Rect(20f, y, size, size), new Rect(40f + size, y, size, size),
            new Rect(MyConst.MF_POPUP_FULLSCREEN_RECT.xMax - size - 20f, y, size, size) };
    }

    public static void Draw()
    {
        for (int i = 0; i < s_controlRects.Length; i++)
        {
            GUI.Box(s_controlRects[i], string.Empty, CONTROL_STYLES[i]);
        }
    }
}
