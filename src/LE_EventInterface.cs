/*
 * Holds static, process-wide event delegates that other code subscribes to and raises, plus two
 * name-keyed tables of click handlers for extra buttons. Both tables share one set of private
 * helpers. Add combines a handler into the delegate stored under a button name, Remove takes it
 * out and drops the entry once none is left, and the click method invokes whatever is stored.
 * UnregisterAll clears every delegate field and both tables at once.
 */
using UnityEngine;
using System.Collections.Generic;

public static class LE_EventInterface
{
    public static System.EventHandler<LE_CollectMetaDataEvent> OnCollectMetaDataBeforeSave;

    public static System.EventHandler<LE_SaveEvent> OnSave;

    public static System.EventHandler<LE_LoadEvent> OnLoad;

    public static System.EventHandler OnChangeLevelData;

    public static System.EventHandler<LE_ObjectPlacedEvent> OnObjectPlaced;

    public static System.EventHandler<LE_ObjectDragEvent> OnObjectDragged;

    public static System.EventHandler<LE_TerrainCreatedEvent> OnTerrainCreated;

    /// <summary>
    /// Maps a button name to the combined multicast delegate for that name; the entries are shared
    /// by every caller until UnregisterAll clears them.
    /// </summary>
    private static Dictionary<string, System.EventHandler> s_onAdditionalLevelTabButton = new Dictionary<string, System.EventHandler>();

    private static Dictionary<string, System.EventHandler> s_onLeftMenuButton = new Dictionary<string, System.EventHandler>();

    /// <summary>
    /// Drops all subscriptions at once, whoever registered them. The tables are cleared rather than
    /// replaced, so the same dictionary instances stay in use.
    /// </summary>
    public static void UnregisterAll()
    {
        OnCollectMetaDataBeforeSave = null;
        OnSave = null;
        OnLoad = null;
        OnChangeLevelData = null;
        OnObjectPlaced = null;
        OnObjectDragged = null;
        OnTerrainCreated = null;

        s_onAdditionalLevelTabButton.Clear();
		s_onLeftMenuButton.Clear();

    }

    /// <summary>
    /// Raises OnChangeLevelData with empty arguments; the null check makes the call a no-op when
    /// nothing is subscribed.
    /// </summary>
    public static void LevelDataChanged(object p_object)
    {
        if (OnChangeLevelData != null)
        {
            OnChangeLevelData(p_object, System.EventArgs.Empty);
        }
    }

    #region Additional Level Tab Buttons

    public static void AddAdditionalLevelTabButtonHandler(string p_buttonName, System.EventHandler p_handlerToAdd)
    {
        AddAdditionalButtonHandler(s_onAdditionalLevelTabButton, p_buttonName, p_handlerToAdd);
    }

    public static void RemoveAdditionalLevelTabButtonHandler(string p_buttonName, System.EventHandler p_handlerToRemove)
    {
        RemoveAdditionalButtonHandler(s_onAdditionalLevelTabButton, p_buttonName, p_handlerToRemove);
    }

    public static void OnAdditionalLevelTabButtonClick(string p_buttonName, object p_object)
    {
        OnAdditionalButtonClick(s_onAdditionalLevelTabButton, p_buttonName, p_object);
    }
    #endregion

    #region Additional Left Menu Buttons

    public static void AddAdditionalLeftMenuButtonHandler(string p_buttonName, System.EventHandler p_handlerToAdd)
    {
        AddAdditionalButtonHandler(s_onLeftMenuButton, p_buttonName, p_handlerToAdd);
    }

    public static void RemoveAdditionalLeftMenuButtonHandler(string p_buttonName, System.EventHandler p_handlerToRemove)
    {
        RemoveAdditionalButtonHandler(s_onLeftMenuButton, p_buttonName, p_handlerToRemove);
    }

    public static void OnAdditionalLeftMenuButtonClick(string p_buttonName, object p_object)
    {
        OnAdditionalButtonClick(s_onLeftMenuButton, p_buttonName, p_object);
    }
    #endregion

    /// <summary>
    /// A key mapped to null is treated like a missing key. Because delegates are immutable, +=
    /// builds a new delegate, which must be written back to the dictionary. Adding the same handler
    /// twice makes it run twice per click.
    /// </summary>
    private static void AddAdditionalButtonHandler(Dictionary<string, System.EventHandler> p_buttonHandlers, string p_buttonName, System.EventHandler p_handlerToAdd)
    {
        System.EventHandler handler;
        if (p_buttonHandlers.TryGetValue(p_buttonName, out handler))
        {
            if (handler != null)
            {
                handler += p_handlerToAdd;
                p_buttonHandlers[p_buttonName] = handler;
            }
            else
            {
                p_buttonHandlers[p_buttonName] = p_handlerToAdd;
            }
        }
        else
        {
            p_buttonHandlers.Add(p_buttonName, p_handlerToAdd);
        }
    }

    private static void RemoveAdditionalButtonHandler(Dictionary<string, System.EventHandler> p_buttonHandlers, string p_buttonName, System.EventHandler p_handlerToRemove)
    {
        System.EventHandler handler;
        // Removing a handler that was never added leaves the delegate unchanged. When the last
        // handler is removed, the result is null and the key is deleted, so later clicks on that
        // name find nothing.
        if (p_buttonHandlers.TryGetValue(p_buttonName, out handler) && handler != null)
        {
            handler -= p_handlerToRemove;

            if (handler != null)
            {
                p_buttonHandlers[p_buttonName] = handler;
            }
            else
            {
                p_buttonHandlers.Remove(p_buttonName);
            }
        }
    }

    private static void OnAdditionalButtonClick(Dictionary<string, System.EventHandler> p_buttonHandlers, string p_buttonName, object p_object)
    {
        System.EventHandler handler;
        // Unknown names and null entries are ignored, so clicking a button with no handlers does
        // nothing.
        if (p_buttonHandlers.TryGetValue(p_buttonName, out handler) && handler != null)
        {
            handler(p_object, System.EventArgs.Empty);
        }
    }
}
