using UnityEngine;

/// <summary>
/// An object placed in the level editor.
/// </summary>
public class LE_Object : MonoBehaviour
{
}
