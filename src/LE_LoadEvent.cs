/// <summary>
/// Raised by the level editor; it carries no data.
/// </summary>
public class LE_LoadEvent : System.EventArgs
{
}
