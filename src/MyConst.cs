using UnityEngine;

/// <summary>
/// Game wide constants and settings.
/// </summary>
public static class MyConst
{
    /// <summary>
    /// True while ads are on; set by AdsManager.
    /// </summary>
    public static bool IsAds = false;

    /// <summary>
    /// Height of the GUI coordinate space.
    /// </summary>
    public const int SCREEN_HEIGHT = 640;

    /// <summary>
    /// Height of a banner ad in screen pixels.
    /// </summary>
    public const int ADS_BANNER_PIXEL_HEIGHT = 50;

    public static readonly Rect MF_POPUP_SMALL_RECT = new Rect(368f, 200f, 400f, 240f);
    public static readonly Rect MF_POPUP_FULLSCREEN_RECT = new Rect(0f, 0f, 1136f, SCREEN_HEIGHT);
    public const float NOT_SELECTED_TAB_COLOR_FACTOR = 0.6f;

    /// <summary>
    /// Address of the highscores server; the environment variable HIGHSCORES_SERVER_URL overrides it.
    /// </summary>
    public static string SERVER_URL = System.Environment.GetEnvironmentVariable("HIGHSCORES_SERVER_URL") ?? "http://127.0.0.1:8080/";

    public static class Rects
    {
        public static readonly Rect LEVEL_END = new Rect(318f, 80f, 500f, 400f);
        public static readonly Rect TIMER = new Rect(443f, 10f, 250f, 60f);
    }

    public static class Sounds
    {
        public static readonly AudioClip BTN_CLICK = Resources.Load<AudioClip>("Sounds/btn_click");
    }

    public static class Textures
    {
        public static readonly Texture2D MF_ICON_STAR = Resources.Load<Texture2D>("Textures/mf_icon_star");
    }
}
