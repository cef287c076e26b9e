using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A GUI script: holds its windows with the popups on top, updates the top one and draws them all.
/// </summary>
public class GUIBase : MonoBehaviour
{
    private List<GUIMyWindowBase> m_windows = new List<GUIMyWindowBase>();

    /// <summary>
    /// Called by LevelLoader on each GUIBase before a scene is loaded.
    /// </summary>
    public static void CallBeforeSceneLoad()
    {
        foreach (GUIBase gui in FindObjectsOfType<GUIBase>())
        {
            gui.BeforeSceneLoad();
        }
    }

    protected virtual void BeforeSceneLoad()
    {
    }

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        if (m_windows.Count > 0)
        {
            m_windows[m_windows.Count - 1].Update();
        }
    }

    /// <summary>
    /// Only the top window reacts to clicks.
    /// </summary>
    protected virtual void OnGUI()
    {
        GUIMyWindowBase[] windows = m_windows.ToArray();
        for (int i = 0; i < windows.Length; i++)
        {
            GUI.enabled = i == windows.Length - 1;
            windows[i].Draw();
        }
        GUI.enabled = true;
    }

    /// <summary>
    /// A popup goes on top, any other window below the popups.
    /// </summary>
    public void AddWindow(GUIMyWindowBase p_window)
    {
        int index = m_windows.Count;
        if (!(p_window is GUIMyWindowPopupBase))
        {
            index = m_windows.FindIndex(delegate(GUIMyWindowBase p_other) { return p_other is GUIMyWindowPopupBase; });
            index = index == -1 ? m_windows.Count : index;
        }
        m_windows.Insert(index, p_window);
    }

    public void RemoveWindow(GUIMyWindowBase p_window)
    {
        m_windows.Remove(p_window);
    }

    public bool IsPopupOver(GUIMyWindowBase p_window)
    {
        int index = m_windows.IndexOf(p_window);
        return index != -1 && m_windows.FindLastIndex(delegate(GUIMyWindowBase p_other) { return p_other is GUIMyWindowPopupBase; }) > index;
    }
}
