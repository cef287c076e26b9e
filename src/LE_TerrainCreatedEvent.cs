/*
 * Event arguments carrying a Unity GameObject supplied at construction and returned unchanged by
 * TerrainGameObject.
 */
using UnityEngine;

public class LE_TerrainCreatedEvent : System.EventArgs
{
    private readonly GameObject m_terrainGameObject;

    public LE_TerrainCreatedEvent(GameObject p_terrainGameObject)
    {
        m_terrainGameObject = p_terrainGameObject;
    }

    public GameObject TerrainGameObject { get { return m_terrainGameObject; } }
}
