// Stand-in for Facebook sign-in: nobody signs in here.

/// <summary>
/// Facebook login state.
/// </summary>
public static class FB
{
    public static bool IsLoggedIn
    {
        get
        {
            return false;
        }
    }
}
