using UnityEngine;

public static class UtilityGUI
{
    /// <summary>
    /// The place after p_rank better scores: "0" is "1st", "10" is "11th"; not a number is given back as it is.
    /// </summary>
    public static string FormatRank(string p_rank)
    {
        int rank;
        if (!int.TryParse(p_rank, out rank))
        {
            return p_rank;
        }
        int place = rank + 1;
        string suffix = "th";
        if (place % 100 < 11 || place % 100 > 13)
        {
            switch (place % 10)
            {
                case 1: suffix = "st"; break;
                case 2: suffix = "nd"; break;
                case 3: suffix = "rd"; break;
            }
        }
        return place + suffix;
    }

    /// <summary>
    /// 12345 is "12,345".
    /// </summary>
    public static string FormatBigNumber(int p_number)
    {
        return p_number.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Milliseconds as minutes, seconds and milliseconds: 83456 is "1:23.456".
    /// </summary>
    public static string FormatTimeStringPrecise(int p_milliseconds)
    {
        return (p_milliseconds / 60000) + ":" + (p_milliseconds / 1000 % 60).ToString("00") + "." + (p_milliseconds % 1000).ToString("000");
    }

    /// <summary>
    /// A short notice shown with GUIMessage.
    /// </summary>
    public static void ShowMessage(string p_text)
    {
        new GameObject("GUIMessage").AddComponent<GUIMessage>().mText = p_text;
    }

    /// <summary>
    /// A popup over p_window until it is closed; p_window goes on updating below it, so that it can close it.
    /// </summary>
    public static GUIMyWindowPopupBase ShowLoadingPopup(GUIBase p_parent, GUIMyWindowBase p_window)
    {
        GUIMyWindowPopupBase popup = new LoadingPopup(p_parent, p_window);
        popup.AddElement(new GUIMyBox(MyConst.MF_POPUP_SMALL_RECT, "Loading..."));
        return popup;
    }

    /// <summary>
    /// Adds a friend by name on the server; back reopens the highscores popup with the same arguments.
    /// </summary>
    public static void ShowFriendsPopup(GUIBase p_parent, GUIMyWindowBase p_parentWindow, string p_tableName, bool p_isNewRecord, int p_score)
    {
        GUIWindowTextInputPopup popup = null;
        popup = new GUIWindowTextInputPopup(p_parent, "Add a friend",
            delegate(string p_friendName)
            {
                WebDatabase.AddFriend(p_parent, p_friendName, delegate(string p_answer)
                {
                    ShowMessage(WebDatabase.ResultCodes.IsAnyError(p_answer) ? p_answer ?? "Could not connect to the server!" : p_friendName + " is your friend now!");
                });
            },
            delegate()
            {
                popup.Close();
                new GUIWindowHighscoresPopup(p_parent, p_parentWindow, p_tableName, p_isNewRecord, p_score);
            });
    }

    private class LoadingPopup : GUIMyWindowPopupBase
    {
        private GUIMyWindowBase m_window;

        public LoadingPopup(GUIBase p_parent, GUIMyWindowBase p_window) : base(p_parent)
        {
            m_window = p_window;
        }

        public override void Update()
        {
            base.Update();
            m_window.Update();
        }
    }
}
