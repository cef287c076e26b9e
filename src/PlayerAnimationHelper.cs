/*
 * Finds a player's hips bone by a depth-first search of its transform hierarchy.
 */
using UnityEngine;

public static class PlayerAnimationHelper
{
    /// <summary>
    /// The descendant named "Hips", null when there is none.
    /// </summary>
    public static Transform GetHipsBone(GameObject p_player)
    {
        return FindChild(p_player.transform, "Hips");
    }

    private static Transform FindChild(Transform p_transform, string p_name)
    {
        foreach (Transform child in p_transform)
        {
            // Each child is checked before its own subtree and the root is never checked, so the
            // first match in that order wins.
            Transform found = child.name == p_name ? child : FindChild(child, p_name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
