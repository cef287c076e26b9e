using UnityEngine;

/// <summary>
/// Stored values of the game over PlayerPrefs.
/// </summary>
public static class DB
{
    /// <summary>
    /// -1 for a key never set.
    /// </summary>
    public static int GetInt(string p_key)
    {
        return PlayerPrefs.GetInt(p_key, -1);
    }

    public static void SetInt(string p_key, int p_value)
    {
        PlayerPrefs.SetInt(p_key, p_value);
    }

    public static string GetString(string p_key)
    {
        return PlayerPrefs.GetString(p_key, string.Empty);
    }

    public static void SetString(string p_key, string p_value)
    {
        PlayerPrefs.SetString(p_key, p_value);
    }

    public static bool GetBool(string p_key)
    {
        return GetInt(p_key) == 1;
    }

    public static void SetBool(string p_key, bool p_value)
    {
        SetInt(p_key, p_value ? 1 : 0);
    }
}
