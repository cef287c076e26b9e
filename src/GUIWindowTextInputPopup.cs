/*
 * A small popup that asks for text: a boxed heading, a text field and two square buttons. Back
 * runs the given back action; OK goes through OnBtnAction and passes m_text, which GUI.TextField
 * refreshes on each Draw, to the send action.
 */
using UnityEngine;

/// <summary>
/// Asks for a name: the send button (or Return) hands the typed text on, the back button leaves.
/// </summary>
public class GUIWindowTextInputPopup : GUIMyWindowPopupBtnActionBase
{
    private string m_text = string.Empty;
    private System.Action<string> m_onSend;
    private Rect m_textRect;

    public GUIWindowTextInputPopup(GUIBase p_parent, string p_heading, System.Action<string> p_onSend, System.Action p_onBack)
        : base(p_parent)
    {
        m_onSend = p_onSend;
        Rect rect = MyConst.MF_POPUP_SMALL_RECT;
        AddElement(new GUIMyBoxWithHeading(rect, p_heading, GUIMyBoxWithHeading.Size.SMALL));
        // The field sits 20 in from each side and 60 below the top, so the small popup rect (368,
        // 200, 400, 240) gives (388, 260, 360, 50).
        m_textRect = new Rect(rect.x + 20f, rect.y + 60f, rect.width - 40f, 50f);
        float buttonWidth = GUIMyButtonBase.BOTTOM_BUTTON_WIDTH;
        AddElement(new GUIMyButton(new Rect(rect.x + 20f, rect.yMax - buttonWidth - 10f, buttonWidth, buttonWidth), string.Empty, p_onBack, true, "v3_btn_back"));
        AddElement(new GUIMyButton(new Rect(rect.xMax - buttonWidth - 20f, rect.yMax - buttonWidth - 10f, buttonWidth, buttonWidth), string.Empty, OnBtnAction, true, "v3_btn_ok"));
    }

    protected override void OnBtnAction()
    {
        m_onSend(m_text);
    }

    public override void Draw()
    {
        base.Draw();
        m_text = GUI.TextField(m_textRect, m_text, "v3_textfield");
    }
}
