// Stands in for the Game Data Editor runtime: the base class of every generated data class.
using System.Collections.Generic;

namespace GameDataEditor
{
    [System.Serializable]
    public abstract class IGDEData
    {
        protected string _key;

        public string Key
        {
            get
            {
                return _key;
            }
        }

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);
    }
}
