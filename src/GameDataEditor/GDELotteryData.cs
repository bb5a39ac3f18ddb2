/*
 * Describes one lottery reward: the unlock item won, its draw weight, the draw count at which it
 * is forced, and a fallback item key. Every field follows the same path. LoadFromDict copies the
 * table values, and LoadFromSavedData lays saved values keyed "<record key>_<field key>" over
 * them. Each setter saves only a changed value, and each Reset clears one saved entry and rereads
 * that field from the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One lottery reward: the unlock item won, its draw weight, the draw count at which it is forced
    /// (repeatability, -1 never) and the key of the unlock item given instead once the first is sold out.
    /// </summary>
    [System.Serializable]
    public class GDELotteryData : IGDEData, IGDEPropertyBackupUnlockItemKey, IGDEPropertyProbability, IGDEPropertyRepeatability, IGDEPropertyUnLockItem
    {
/// <summary>
/// This nested unlock item record is read with TryGetCustom and GetCustom rather than as a plain
/// value.
/// </summary>
[SerializeField]
GDEUnLockItemData _unLockItem;

[SerializeField]
float _probability;

/// <summary>
/// Draw count at which this reward is forced, with -1 meaning never; the setter and loaders store
/// it as a plain int, so nothing here checks that range.
/// </summary>
[SerializeField]
int _repeatability;

/// <summary>
/// This holds a key, not a record, so it is saved and loaded as a string rather than through the
/// custom-record calls used for unLockItem.
/// </summary>
[SerializeField]
string _backupUnlockItemKey;

        /// <summary>
        /// Leaves the key empty, so saves made before LoadFromDict sets it would land on keys such
        /// as "_probability".
        /// </summary>
        public GDELotteryData()
        {
            _key = string.Empty;
        }
        
        public GDELotteryData( string key )
        {
            _key = key;
        }

        /// <summary>
        /// These names are both the column names read from the table row and the suffixes of the
        /// saved keys, so changing one changes both where the table value is read and where saved
        /// values are found.
        /// </summary>
        static string unLockItemKey = "unLockItem";
        static string probabilityKey = "probability";
        static string repeatabilityKey = "repeatability";
        static string backupUnlockItemKeyKey = "backupUnlockItemKey";

        public GDEUnLockItemData unLockItem
        {
            get
            {
                return _unLockItem;
            }
            set
            {
                if( _unLockItem != value )
                {
                    _unLockItem = value;
                    GDEDataManager.SetCustom( _key + "_" +  unLockItemKey, _unLockItem );
                }
            }
        }

        public float probability
        {
            get
            {
                return _probability;
            }
            set
            {
                // A float compared with !=, so only an exact change triggers a save.
                if( _probability != value )
                {
                    _probability = value;
                    GDEDataManager.SetFloat( _key + "_" +  probabilityKey, _probability );
                }
            }
        }

        public int repeatability
        {
            get
            {
                return _repeatability;
            }
            set
            {
                if( _repeatability != value )
                {
                    _repeatability = value;
                    GDEDataManager.SetInt( _key + "_" +  repeatabilityKey, _repeatability );
                }
            }
        }

        public string backupUnlockItemKey
        {
            get
            {
                return _backupUnlockItemKey;
            }
            set
            {
                if( _backupUnlockItemKey != value )
                {
                    _backupUnlockItemKey = value;
                    GDEDataManager.SetString( _key + "_" +  backupUnlockItemKeyKey, _backupUnlockItemKey );
                }
            }
        }


        /// <summary>
        /// Table defaults are read first, then LoadFromSavedData overrides them.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // A missing table row leaves the fields as they were and applies saved values only.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // Each TryGet writes straight into the backing field and bypasses the setters, so
            // loading never triggers saves.
            DictionaryExtensions.TryGetCustom(dict, unLockItemKey, out _unLockItem);
            DictionaryExtensions.TryGetFloat(dict, probabilityKey, out _probability);
            DictionaryExtensions.TryGetInt(dict, repeatabilityKey, out _repeatability);
            DictionaryExtensions.TryGetString(dict, backupUnlockItemKeyKey, out _backupUnlockItemKey);

            LoadFromSavedData( dataKey );
        }
            
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            // For a record keyed "reward1", the weight is read from "reward1_probability", with
            // the table value just loaded passed as the fallback.
            _unLockItem = GDEDataManager.GetCustom( _key + "_" +  unLockItemKey, _unLockItem );
            _probability = GDEDataManager.GetFloat( _key + "_" +  probabilityKey, _probability );
            _repeatability = GDEDataManager.GetInt( _key + "_" +  repeatabilityKey, _repeatability );
            _backupUnlockItemKey = GDEDataManager.GetString( _key + "_" +  backupUnlockItemKeyKey, _backupUnlockItemKey );

        }



        public void Reset_unLockItem()
        {
            GDEDataManager.ResetToDefault( _key, unLockItemKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // Only unLockItem is reloaded; the other three fields stay as they are until their own
            // Reset or ResetAll runs.
            DictionaryExtensions.TryGetCustom(dict, unLockItemKey, out _unLockItem);
        }

        public void Reset_probability()
        {
            GDEDataManager.ResetToDefault( _key, probabilityKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetFloat(dict, probabilityKey, out _probability);
        }

        public void Reset_repeatability()
        {
            GDEDataManager.ResetToDefault( _key, repeatabilityKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, repeatabilityKey, out _repeatability);
        }

        public void Reset_backupUnlockItemKey()
        {
            GDEDataManager.ResetToDefault( _key, backupUnlockItemKeyKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, backupUnlockItemKeyKey, out _backupUnlockItemKey);
        }

        
        /// <summary>
        /// Every saved entry is cleared before the reload, so the fields return to the table defaults.
        /// </summary>
        public void ResetAll()
        {
            // The clearing comes before LoadFromDict because that method ends by reading saved
            // values, which would otherwise bring the old ones back.
            GDEDataManager.ResetToDefault( _key, unLockItemKey  );
            GDEDataManager.ResetToDefault( _key, probabilityKey  );
            GDEDataManager.ResetToDefault( _key, repeatabilityKey  );
            GDEDataManager.ResetToDefault( _key, backupUnlockItemKeyKey  );


            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            LoadFromDict( _key, dict );
        }
    }
}
