/*
 * Keeps the camera at a fixed offset from the player and swaps its field of view inside cinematic
 * hotspots. Awake registers the instance, and Instance adds one to the main camera if none is
 * registered. Start takes the offset from the first object tagged "Player"; without one, Update
 * never moves the camera. Enter saves the current fov before setting the hotspot's value, and exit
 * restores it, so a second enter before an exit overwrites the saved value.
 */
using UnityEngine;

/// <summary>
/// Keeps the main camera at its start offset from the player and changes its fovy in cinematic hotspots.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    private static CameraFollow s_instance = null;
    public static CameraFollow Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = UnityEngine.Camera.main.gameObject.AddComponent<CameraFollow>();
            }
            return s_instance;
        }
    }

    private Transform m_target;
    private Vector3 m_offset;
    /// <summary>
    /// This value is only meaningful after OnEnterCinematicHotspot; before that, an exit restores
    /// 0.
    /// </summary>
    private float m_fovyBeforeHotspot;

    void Awake()
    {
        s_instance = this;
    }

    void Start()
    {
        GameObject player = GameObject.FindWithTag("Player");
        if (player != null)
        {
            m_target = player.transform;
            // The offset is taken once. A camera at (0, 5, -10) and a player at the origin give
            // (0, 5, -10) for the whole run.
            m_offset = transform.position - m_target.position;
        }
    }

    void Update()
    {
        if (m_target != null)
        {
            transform.position = m_target.position + m_offset;
        }
    }

    public void OnEnterCinematicHotspot(CameraCinematicHotspot p_hotspot)
    {
        m_fovyBeforeHotspot = camera.fieldOfView;
        camera.fieldOfView = p_hotspot.FOVY;
        UtilityGameObject.SetCameraFOVGlobalShader(p_hotspot.FOVY);
    }

    public void OnExitCinematicHotspot(CameraCinematicHotspot p_hotspot)
    {
        camera.fieldOfView = m_fovyBeforeHotspot;
        UtilityGameObject.SetCameraFOVGlobalShader(m_fovyBeforeHotspot);
    }
}
