/*
 * Drives the main-menu camera. Each frame, Update looks up a target position and rotation for the
 * current State, adds a slow Perlin-noise sway to the rotation, and eases the transform toward
 * both. SetState only changes the index into the two target arrays; the smooth transition comes
 * from SmoothDamp and Slerp over the following frames. Update also copies the camera's field of
 * view into a global shader value every frame.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour
{
    public enum State
    {
        STATE_DEFAULT,
        STATE_TV
    }

    private const float ZOOM_IN_TIME = 3.0f;
    private const float RANDOM_MOVEMENT_SPEED = 0.2f;
    private const float RANDOM_MOVEMENT_AMOUNT = 15.0f;
    private const float CAM_ROT_SMOOTH_TIME = 1.0F;

    private static MainMenuCamera s_instance = null;
    /// <summary>
    /// Created on first access by adding this component to the main camera's GameObject, so a main
    /// camera must exist when this is first read.
    /// </summary>
    public static MainMenuCamera Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = UnityEngine.Camera.main.gameObject.AddComponent<MainMenuCamera>();
            }
            return s_instance;
        }
    }

    private State m_currentState;
    /// <summary>
    /// Indexed by the State value, so the entry order must match the enum: 0 is STATE_DEFAULT and 1
    /// is STATE_TV. CAM_ROT_ARRAY follows the same rule.
    /// </summary>
    private Vector3[] CAM_POS_ARRAY = new Vector3[]
    {
        new Vector3(-21.2f, 149.1f, 62.3f),
        new Vector3(-32.8579f, 145.3586f, 56.9153f)
    };
    private Quaternion[] CAM_ROT_ARRAY = new Quaternion[]
    {
        Quaternion.Euler(1.2f, 215.4f, 0.0f),
        Quaternion.Euler(357.9601f, 221.5751f, 0.0f)
    };

    private float m_mouseRotSpeed = -1.0f;
    private float MOUSE_ROTATION_SPEED 
    {
        get
        {
            if (m_mouseRotSpeed == -1.0f) 
            {
                m_mouseRotSpeed = 700.0f / Screen.width;
            }
            return m_mouseRotSpeed;
        }
    }
    
    private Vector3 m_currCamV = Vector3.zero;
    /// <summary>
    /// Smoothing time passed to SmoothDamp for position: 0.1 toward the TV view and 1.0 otherwise,
    /// so the move to the TV view settles much faster.
    /// </summary>
    private float CAM_V_SMOOTH_TIME
    {
        get
        {
            switch (m_currentState)
            {
                case State.STATE_TV:
                    return 0.1f;
                case State.STATE_DEFAULT:
                default:
                    return 1.0f;
            }
        }
    }

    /// <summary>
    /// Set next state after what it smoothly transits from one to another state.
    /// </summary>
    /// <param name="state"></param>
    public void SetState(State state)
    {
        m_currentState = state;
    }

    void Update()
    {
        Vector3 position = CAM_POS_ARRAY[(int)m_currentState];
        Quaternion rotation = CAM_ROT_ARRAY[(int)m_currentState];


        // PerlinNoise returns roughly 0 to 1, so subtracting 0.5 and scaling by 15 gives about
        // ±7.5 degrees of sway. Sampling along different axes keeps the X and Y offsets different.
        // Using realtimeSinceStartup keeps the sway going even when timeScale is 0.
        float randomX = (Mathf.PerlinNoise(RANDOM_MOVEMENT_SPEED * Time.realtimeSinceStartup, 1.0f) - 0.5f) * RANDOM_MOVEMENT_AMOUNT;
        float randomY = (Mathf.PerlinNoise(1.0f, RANDOM_MOVEMENT_SPEED * Time.realtimeSinceStartup) - 0.5f) * RANDOM_MOVEMENT_AMOUNT;

        rotation *= Quaternion.Euler(randomX, randomY, 0.0f);

        transform.position = Vector3.SmoothDamp(transform.position, position, ref m_currCamV, CAM_V_SMOOTH_TIME);
        // A Slerp factor of deltaTime moves a fraction of the remaining angle each frame, about
        // 1/60 at 60 fps, so the rotation eases toward the target instead of snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, CAM_ROT_SMOOTH_TIME * Time.deltaTime);

        UtilityGameObject.SetCameraFOVGlobalShader(camera.fieldOfView);
    }
}
