using UnityEngine;
using System.Collections;

public class GUIMessage : GUIBase {
  private GUIMyBox    mMessageBox;
  public  GUIMyElementBase mFurtherGUI;

  public string       mText = string.Empty;
  /// <summary>
  /// Duration in seconds until Show turns it into an absolute realtime deadline.
  /// </summary>
  public float        mTime = 3.0f;

  public  string      mStyle;

  public GUIMessage() { }

  protected override void BeforeSceneLoad() { mMessageBox = null; mStyle = null; mFurtherGUI=null; }
  protected override void Awake() {}
  protected override void Start()	{
    StartCoroutine( Show() );
  }
  // Messages may follow eachother immediate, so make
  // sure to display each messages for its full time.
  private static float mTimeLastMessage=0;
  protected IEnumerator Show() {
    // The first message "through" sets its time. If there
    // are more messages then they wait for their turn.
    if ( mTimeLastMessage > Time.realtimeSinceStartup ) {
      float waitTime = mTimeLastMessage - Time.realtimeSinceStartup;
			// Deadline is the previous message's end plus our own duration, e.g. now 8s, previous
			// ends 10s, mTime 3: wait 2, deadline 13.
			mTime += Time.realtimeSinceStartup + waitTime;
      mTimeLastMessage = mTime;
      yield return new WaitForSeconds(waitTime);
    } else {
			mTime += Time.realtimeSinceStartup;
			mTimeLastMessage = mTime;
    }

    if ( mStyle == null ) {
			mMessageBox = new GUIMyBox( MyConst.MF_POPUP_SMALL_RECT, mText );
    } else {
			mMessageBox = new GUIMyBox( MyConst.MF_POPUP_SMALL_RECT, mText, mStyle );
    }
  }

  protected override void Update()	{
    if ( mTime <= Time.realtimeSinceStartup ) {
			Destroy( gameObject );
    }
  }

  protected override void OnGUI() {
    // The box is created only after the wait, so queued messages draw nothing.
    if ( mMessageBox != null ) {
      base.OnGUI();
      GUI.depth = -999;
			mMessageBox.Draw(this);
      if ( mFurtherGUI != null ) {
				mFurtherGUI.Draw(this);
      }
    }
  }
}
