/// <summary>
/// The GUI of a race level: scores are times in milliseconds.
/// </summary>
public class GUIRaceLevel : GUILevelBase
{
}
