/*
 * Plays a recorded run back on a new GameObject, moving it to the next stored position on each
 * Update and destroying it after the last one, so playback speed follows the frame rate.
 */
using UnityEngine;

/// <summary>
/// A ghost that moves along the recorded positions of a run, one "x y z" line a frame.
/// </summary>
public class PlayerReplay : MonoBehaviour
{
    private string[] m_positions;
    private int m_frame = 0;

    public static PlayerReplay ReplayGhost(string p_replayData, string p_playerName, int p_score)
    {
        Debug.Log("PlayerReplay: replaying the run of " + p_playerName + " (" + p_score + ")");
        GameObject go = new GameObject("PlayerReplay");
        go.AddComponent<Collider>();
        PlayerReplay replay = go.AddComponent<PlayerReplay>();
        // Empty entries, such as the one after a trailing newline, are dropped so that each entry
        // is one frame.
        replay.m_positions = p_replayData.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        return replay;
    }

    void Update()
    {
        if (m_frame < m_positions.Length)
        {
            // Trim strips a '\r' left by Windows line endings.
            string[] xyz = m_positions[m_frame].Trim().Split(' ');
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
            // Invariant culture reads "1.5" the same under any locale.
            transform.position = new Vector3(float.Parse(xyz[0], culture), float.Parse(xyz[1], culture), float.Parse(xyz[2], culture));
            m_frame++;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
