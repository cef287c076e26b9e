using UnityEngine;

/// <summary>
/// When main character passes this hotspot script can change:
/// - camera's fovy
/// - move camera to a desired position
/// - make camera face towards the player
/// </summary>
public class CameraHotspot : MonoBehaviour
{
    public CameraHotspot()
    {
    }

    /// <summary>
    /// Camera will be moved to the position and rotation of this transform
    /// </summary>
    public Transform MOVE_CAMERA_TO;
    
    /// <summary>
    /// Should we make camera always face the player. Used for boss fights and other cool stuff.
    /// </summary>
    public bool IS_LOOK_AT_PLAYER;


    /// <summary>
    /// Changes Y FOV and also changes global shader value that is needed to be passed to all fragment shaders for lava and water different views quality in editor.
    /// </summary>
    public float CHANGE_FOVY = -1.0f;

    /// <summary>
    /// Transform of the camera
    /// </summary>
    private Transform m_camera;

    /// <summary>
    /// Transform of the target (the player character)
    /// </summary>
    private Transform m_target;

    void OnTriggerEnter(Collider pOther)
    {
        // The tag is matched with Contains, so any tag holding "Player", such as "DeadPlayer",
        // also triggers it.
        if( pOther.transform.root.gameObject.tag.Contains("Player") )
        {
            // Without a target transform, entering only hands control back to CameraFollow.
            if (MOVE_CAMERA_TO == null)
            {
               CameraFollow.Instance.enabled = true;
            }
            else
            {
               UnityEngine.Camera.main.transform.position = MOVE_CAMERA_TO.position;
               UnityEngine.Camera.main.transform.rotation = MOVE_CAMERA_TO.rotation;

               // -1 means keep the current FOV. The shader global is set together with the camera
               // so both stay equal.
               if (CHANGE_FOVY != -1)
               {
                   UnityEngine.Camera.main.fieldOfView = CHANGE_FOVY;
                   UtilityGameObject.SetCameraFOVGlobalShader(CHANGE_FOVY);
               }

               if (IS_LOOK_AT_PLAYER)
               {
                   m_camera = UnityEngine.Camera.main.transform;
                   // The camera tracks the collider's own transform, not its root.
                   m_target = pOther.transform;
               }

               // CameraFollow is disabled so it stops overriding the placed camera. Update reads
               // this flag to decide whether to track.
               CameraFollow.Instance.enabled = false;
            }
        }
    }

    void Update()
    {
       // When CameraFollow is enabled again, the look-at pair is dropped, so this hotspot stops
       // turning the camera.
       if (CameraFollow.Instance.enabled)
       {
           m_camera = null;
           m_target = null;
       }
       else
       {
           if (m_camera != null && m_target != null)
           {
               m_camera.LookAt(m_target.position);
           }
       }
    }
}
