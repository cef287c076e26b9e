using UnityEngine;

/// <summary>
/// Whenever main character enters cinematic hotspot it gives a notification to CameraFollow script and fovy is changed/restored.
/// </summary>
public class CameraCinematicHotspot : MonoBehaviour
{
    public CameraCinematicHotspot()
    {
    }

    [SerializeField]
    private float mFovy = 53.0f;

    /// <summary>
    /// Used by CameraFollow to change camera's Field Of View Y coordinate.
    /// </summary>
    public float FOVY
    {
        get
        {
            return mFovy;
        }
    }

    void OnTriggerEnter(Collider pOther)
    {
        // This matches on the root object's name containing "PlayerReplay", not its tag, so only
        // objects under such a root change the fovy.
        if (pOther.transform.root.name.Contains("PlayerReplay"))
        {
            CameraFollow.Instance.OnEnterCinematicHotspot(this);
        }
    }

    void OnTriggerExit(Collider pOther)
    {
        if (pOther.transform.root.name.Contains("PlayerReplay"))
        {
            // The same hotspot is passed on exit so CameraFollow knows which one is being left.
            CameraFollow.Instance.OnExitCinematicHotspot(this);
        }
    }
}
