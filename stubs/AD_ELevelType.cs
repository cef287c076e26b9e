// Stand-in for the ad SDK's scene kinds.

/// <summary>
/// The kind of scene the ad SDK is told about on each level load.
/// </summary>
public enum AD_ELevelType
{
    GAME,
    MENU,
    INTERMEDIATE
}
