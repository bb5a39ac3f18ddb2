// Stands in for the Game Data Editor runtime: typed reads of table rows. Each TryGet leaves the
// type's default (an empty string for strings) and returns false when the field is missing. It is in
// the global namespace, so its extension methods work in files without "using GameDataEditor".
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public static class DictionaryExtensions
{
    public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result)
    {
        result = false;
        object value;
        if (dict == null || !dict.TryGetValue(key, out value) || value == null)
        {
            return false;
        }
        result = Convert.ToBoolean(value);
        return true;
    }

    public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result)
    {
        result = 0;
        object value;
        if (dict == null || !dict.TryGetValue(key, out value) || value == null)
        {
            return false;
        }
        result = Convert.ToInt32(value);
        return true;
    }

    public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float result)
    {
        result = 0f;
        object value;
        if (dict == null || !dict.TryGetValue(key, out value) || value == null)
        {
            return false;
        }
        result = Convert.ToSingle(value);
        return true;
    }

    public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
    {
        result = string.Empty;
        object value;
        if (dict == null || !dict.TryGetValue(key, out value) || value == null)
        {
            return false;
        }
        result = value.ToString();
        return true;
    }

    /// <summary>
    /// A colour is written in the table as {"r":..,"g":..,"b":..,"a":..} with channels 0 to 1.
    /// </summary>
    public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color result)
    {
        result = new Color(0f, 0f, 0f, 0f);
        object value;
        if (dict == null || !dict.TryGetValue(key, out value))
        {
            return false;
        }
        Dictionary<string, object> c = value as Dictionary<string, object>;
        if (c == null)
        {
            return false;
        }
        float r, g, b, a;
        c.TryGetFloat("r", out r);
        c.TryGetFloat("g", out g);
        c.TryGetFloat("b", out b);
        if (!c.TryGetFloat("a", out a))
        {
            a = 1f;
        }
        result = new Color(r, g, b, a);
        return true;
    }

    /// <summary>
    /// A custom field holds the key of another row; that row is built into a new T. Called on
    /// DataDictionary with a row key, the row itself is built. Leaves null when no row is found.
    /// </summary>
    public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T result) where T : IGDEData, new()
    {
        result = null;
        object value;
        if (dict == null || key == null || !dict.TryGetValue(key, out value))
        {
            return false;
        }
        string customKey = value as string;
        Dictionary<string, object> row;
        if (customKey != null)
        {
            if (!GDEDataManager.Get(customKey, out row))
            {
                return false;
            }
        }
        else
        {
            customKey = key;
            row = value as Dictionary<string, object>;
            if (row == null)
            {
                return false;
            }
        }
        result = new T();
        result.LoadFromDict(customKey, row);
        return true;
    }

    /// <summary>
    /// A custom list holds row keys; each row found is built into a new T, in order.
    /// </summary>
    public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> result) where T : IGDEData, new()
    {
        result = new List<T>();
        object value;
        if (dict == null || !dict.TryGetValue(key, out value))
        {
            return false;
        }
        List<object> keys = value as List<object>;
        if (keys == null)
        {
            return false;
        }
        for (int i = 0; i < keys.Count; i++)
        {
            Dictionary<string, object> row;
            string customKey = keys[i] as string;
            if (GDEDataManager.Get(customKey, out row))
            {
                T data = new T();
                data.LoadFromDict(customKey, row);
                result.Add(data);
            }
        }
        return true;
    }
}
