/*
 * Draws a list of elements in the order they were added, passing each one the parent GUI. Its own
 * rect is empty and plays no part in drawing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A group of elements drawn together.
/// </summary>
public class GUIMyContainer : GUIMyElementBase
{
    private List<GUIMyElementBase> m_elements = new List<GUIMyElementBase>();

    public GUIMyContainer() : base(new Rect())
    {
    }

    public void Add(GUIMyElementBase p_element)
    {
        m_elements.Add(p_element);
    }

    public override void Draw(GUIBase p_parent)
    {
        // The loop runs over a copy, so an element added while drawing does not disturb it.
        foreach (GUIMyElementBase element in m_elements.ToArray())
        {
            element.Draw(p_parent);
        }
    }
}
