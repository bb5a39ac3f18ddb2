// Stands in for the Game Data Editor runtime: the data table read from Resources/<file>.json and the
// player's changes to it, saved in PlayerPrefs under "<row key>_<field key>".
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        public const string SchemaKey = "_gdeSchema";

        static Dictionary<string, object> dataDictionary = new Dictionary<string, object>();

        /// <summary>
        /// Row key -> that row's fields (field key -> value). Objects are Dictionary&lt;string, object&gt;,
        /// arrays List&lt;object&gt;, whole numbers long, other numbers double.
        /// </summary>
        public static Dictionary<string, object> DataDictionary
        {
            get
            {
                return dataDictionary;
            }
        }

        /// <summary>
        /// Reads the text asset Resources/&lt;file&gt;.json and replaces the table with its rows.
        /// </summary>
        public static bool Init(string file)
        {
            TextAsset asset = Resources.Load<TextAsset>(file);
            if (asset == null)
            {
                Debug.LogError("GDE data file not found: " + file);
                return false;
            }
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
            {
                dataDictionary = (Dictionary<string, object>)FromJson(doc.RootElement);
            }
            return true;
        }

        static object FromJson(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        dict[p.Name] = FromJson(p.Value);
                    }
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(FromJson(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long l;
                    if (e.TryGetInt64(out l))
                    {
                        return l;
                    }
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object row;
            data = null;
            if (key != null && dataDictionary.TryGetValue(key, out row))
            {
                data = row as Dictionary<string, object>;
            }
            return data != null;
        }

        /// <summary>
        /// The keys of the rows whose "_gdeSchema" is schema, in file order.
        /// </summary>
        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = new List<string>();
            foreach (KeyValuePair<string, object> pair in dataDictionary)
            {
                Dictionary<string, object> row = pair.Value as Dictionary<string, object>;
                string rowSchema;
                if (row != null && row.TryGetString(SchemaKey, out rowSchema) && rowSchema == schema)
                {
                    dataKeys.Add(pair.Key);
                }
            }
            return dataKeys.Count > 0;
        }

        /// <summary>
        /// Deletes the saved value of one field, so the table default applies again.
        /// </summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }

        public static bool GetBool(string key, bool defaultVal)
        {
            return PlayerPrefs.GetInt(key, defaultVal ? 1 : 0) == 1;
        }

        public static void SetBool(string key, bool val)
        {
            PlayerPrefs.SetInt(key, val ? 1 : 0);
        }

        public static int GetInt(string key, int defaultVal)
        {
            return PlayerPrefs.GetInt(key, defaultVal);
        }

        public static void SetInt(string key, int val)
        {
            PlayerPrefs.SetInt(key, val);
        }

        public static float GetFloat(string key, float defaultVal)
        {
            return PlayerPrefs.GetFloat(key, defaultVal);
        }

        public static void SetFloat(string key, float val)
        {
            PlayerPrefs.SetFloat(key, val);
        }

        public static string GetString(string key, string defaultVal)
        {
            return PlayerPrefs.GetString(key, defaultVal);
        }

        public static void SetString(string key, string val)
        {
            PlayerPrefs.SetString(key, val);
        }

        /// <summary>
        /// A colour is saved as its Color32 channels, "r,g,b,a" (0 to 255).
        /// </summary>
        public static Color32 GetColor(string key, Color32 defaultVal)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            string[] parts = PlayerPrefs.GetString(key).Split(',');
            return new Color32(byte.Parse(parts[0]), byte.Parse(parts[1]), byte.Parse(parts[2]), byte.Parse(parts[3]));
        }

        public static void SetColor(string key, Color32 val)
        {
            PlayerPrefs.SetString(key, val.r + "," + val.g + "," + val.b + "," + val.a);
        }

        /// <summary>
        /// A custom field is saved as the key of the row it refers to; the row is read again from
        /// the table.
        /// </summary>
        public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            T val;
            dataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out val);
            return val;
        }

        public static void SetCustom<T>(string key, T val) where T : IGDEData
        {
            PlayerPrefs.SetString(key, val == null ? string.Empty : val.Key);
        }

        /// <summary>
        /// A custom list is saved as a JSON array of row keys.
        /// </summary>
        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            List<T> list = new List<T>();
            string[] keys = JsonSerializer.Deserialize<string[]>(PlayerPrefs.GetString(key));
            for (int i = 0; i < keys.Length; i++)
            {
                T val;
                if (dataDictionary.TryGetCustom(keys[i], out val))
                {
                    list.Add(val);
                }
            }
            return list;
        }

        public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData
        {
            List<string> keys = new List<string>();
            for (int i = 0; i < val.Count; i++)
            {
                keys.Add(val[i].Key);
            }
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(keys));
        }
    }
}
