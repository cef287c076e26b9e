using UnityEngine;

/// <summary>
/// A popup whose main button action also runs when Return is released.
/// </summary>
public abstract class GUIMyWindowPopupBtnActionBase : GUIMyWindowPopupBase
{
    /// <summary>
    /// The frame in which a popup last took a Return key, so that one release fires one action.
    /// </summary>
    public static int s_keyPressedFrameNum = -1;

    protected GUIMyWindowPopupBtnActionBase(GUIBase p_parent) : base(p_parent)
    {
    }

    protected abstract void OnBtnAction();

    public override void Update()
    {
        base.Update();
        if (Input.GetKeyUp(KeyCode.Return) && s_keyPressedFrameNum != Time.frameCount)
        {
            s_keyPressedFrameNum = Time.frameCount;
            OnBtnAction();
        }
    }
}
