// Stands in for the Game Data Editor runtime: whole-schema lookups for the generated classes.
using System.Collections.Generic;

namespace GameDataEditor
{
    public static class GDEDataExtensions
    {
        /// <summary>
        /// Every row of T's schema, in file order. The schema is T's name without the "GDE" prefix
        /// and the "Data" suffix, e.g. GDELevelDataData reads the "LevelData" rows.
        /// </summary>
        public static List<T> GetDataList<T>() where T : IGDEData, new()
        {
            string schema = typeof(T).Name;
            schema = schema.Substring(3, schema.Length - 3 - 4);

            List<T> list = new List<T>();
            List<string> keys;
            GDEDataManager.GetAllDataKeysBySchema(schema, out keys);
            for (int i = 0; i < keys.Count; i++)
            {
                T data;
                if (GDEDataManager.DataDictionary.TryGetCustom(keys[i], out data))
                {
                    list.Add(data);
                }
            }
            return list;
        }
    }
}
