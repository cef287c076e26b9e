using System.Collections;
using UnityEngine;

/// <summary>
/// Requests to the highscores server, each through WWW in a coroutine of the GUIBase given.
/// </summary>
public static class WebDatabase
{
    public static class ResultCodes
    {
        /// <summary>
        /// A null answer (no connection) or one that starts with "ERR".
        /// </summary>
        public static bool IsAnyError(string p_answer)
        {
            return p_answer == null || p_answer.StartsWith("ERR");
        }
    }

    /// <summary>
    /// The stored player name, empty while the player has none.
    /// </summary>
    public static string CachedName
    {
        get
        {
            return DB.GetString(DBVars.PlayerName);
        }
    }

    public static bool IsFacebookLogin
    {
        get
        {
            return FB.IsLoggedIn;
        }
    }

    public static void UpdateCachedAccountName(string p_name)
    {
        DB.SetString(DBVars.PlayerName, p_name);
    }

    /// <summary>
    /// Calls back with the scores of the table, null when the connection failed.
    /// </summary>
    public static void GetScore(GUIBase p_parent, string p_tableName, System.Action<string> p_callback)
    {
        Request(p_parent, "score?table=" + Escape(p_tableName) + "&name=" + Escape(CachedName), p_callback);
    }

    /// <summary>
    /// A name the server takes becomes the cached name.
    /// </summary>
    public static void SetPlayerName(GUIBase p_parent, string p_name, System.Action<string> p_callback)
    {
        Request(p_parent, "setname?name=" + Escape(p_name), delegate(string p_answer)
        {
            if (!ResultCodes.IsAnyError(p_answer))
            {
                UpdateCachedAccountName(p_name);
            }
            p_callback(p_answer);
        });
    }

    public static void AddFriend(GUIBase p_parent, string p_friendName, System.Action<string> p_callback)
    {
        Request(p_parent, "addfriend?name=" + Escape(CachedName) + "&friend=" + Escape(p_friendName), p_callback);
    }

    public static void GetReplay(GUIBase p_parent, string p_tableName, string p_playerName, System.Action<string> p_callback)
    {
        Request(p_parent, "replay?table=" + Escape(p_tableName) + "&name=" + Escape(p_playerName), p_callback);
    }

    private static string Escape(string p_value)
    {
        return System.Uri.EscapeDataString(p_value ?? string.Empty);
    }

    private static void Request(GUIBase p_parent, string p_query, System.Action<string> p_callback)
    {
        p_parent.StartCoroutine(RequestRoutine(MyConst.SERVER_URL + p_query, p_callback));
    }

    private static IEnumerator RequestRoutine(string p_url, System.Action<string> p_callback)
    {
        WWW www = new WWW(p_url);
        yield return www;
        if (www.error != null)
        {
            Debug.LogWarning("WebDatabase: " + p_url + ": " + www.error);
        }
        p_callback(www.error == null ? www.text : null);
    }
}
