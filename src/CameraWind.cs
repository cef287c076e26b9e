using UnityEngine;

/// <summary>
/// Attach this script to play simple wind sound when main character passes fast.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CameraWind : MonoBehaviour
{
    public CameraWind()
    {
    }

    /// <summary>
    /// Sound of the wind
    /// </summary>
    public AudioClip SoundWind;

    /// <summary>
    /// If false, the main camera's velocity is used instead of the player's rigidbody.
    /// </summary>
    public bool IsUsingRigidbody = true;

    /// <summary>
    /// Rigidbody of the player character, used to find magnitude of the velocity vector.
    /// </summary>
    private Rigidbody m_playerBody;

    /// <summary>
    /// Used in pitch smoothing
    /// </summary>
    private float m_smoothDampVPitch;

    /// <summary>
    /// Used in volume smoothing
    /// </summary>
    private float m_smoothDampVVolume;

    void Start()
    {
        if (SoundWind == null)
        {
            Debug.LogError("CameraWind: sounds are not set properly!");
        }

        // Start takes the living player's body. Update falls back to the ragdoll once it is lost.
        m_playerBody = GameObject.FindWithTag("Player").rigidbody;

        audio.clip = SoundWind;
        audio.loop = true;
        audio.Play();
    }
	
	void Update ()
    {
        if (IsUsingRigidbody)
        {
            if (m_playerBody != null)
            {
                // Speed is scaled by time scale so slow motion also sounds slower.
                float speed = m_playerBody.velocity.magnitude * Time.timeScale;

                // Below 0.2 time scale the wind is muted and the damping velocities are reset, so
                // smoothing restarts from rest.
                if (Time.timeScale > 0.2f)
                {
                    // At speed 20: 20 * 0.025 = 0.5, squared gives 0.25, so the pitch target is
                    // 0.9375 and the volume target is 0.1. From speed 40 up the factor caps at 1,
                    // giving pitch 1.5 and volume 0.4.
                    float volumeFactor = Mathf.Min(1, Mathf.Pow(speed * 0.025f, 2));
                    audio.pitch = Mathf.SmoothDamp(audio.pitch, 0.75f + volumeFactor * 0.75f, ref m_smoothDampVPitch, 0.1f);
                    audio.volume = Mathf.SmoothDamp(audio.volume, volumeFactor * 0.4f, ref m_smoothDampVVolume, 0.1f);
                }
                else
                {
                    m_smoothDampVPitch = 0.0f;
                    m_smoothDampVVolume = 0.0f;

                    audio.pitch = 0.75f;
                    audio.volume = 0;
                }
            }
            else
            {
                // The player body is gone, so the ragdoll tagged DeadPlayer is followed through
                // its hips rigidbody.
                GameObject deadPlayer = GameObject.FindWithTag("DeadPlayer");

                if (deadPlayer != null)
                {
                    m_playerBody = PlayerAnimationHelper.GetHipsBone(deadPlayer).GetComponentInChildren<Rigidbody>();
                }

                // With neither body found, the sound stops and the whole GameObject is destroyed,
                // not only this component.
                if (m_playerBody == null)
                {
                    audio.Stop();
                    Destroy(gameObject);
                }
            }
        }
        else
        {
            // This uses the same curve as the rigidbody branch, driven by the main camera's
            // velocity.
            float speed = Camera.main.velocity.magnitude * Time.timeScale;

            if (Time.timeScale > 0.2f)
            {
                float volumeFactor = Mathf.Min(1, Mathf.Pow(speed * 0.025f, 2));
                audio.pitch = Mathf.SmoothDamp(audio.pitch, 0.75f + volumeFactor * 0.75f, ref m_smoothDampVPitch, 0.1f);
                audio.volume = Mathf.SmoothDamp(audio.volume, volumeFactor * 0.4f, ref m_smoothDampVVolume, 0.1f);
            }
            else
            {
                m_smoothDampVPitch = 0.0f;
                m_smoothDampVVolume = 0.0f;

                audio.pitch = 0.75f;
                audio.volume = 0;
            }
        }
	}
}
