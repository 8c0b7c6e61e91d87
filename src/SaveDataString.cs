/*
 * Stores a map from string ids to string arrays as one PlayerPrefs string under the key given at
 * construction. Each entry becomes a line holding the id and its values joined by ';'. Load parses
 * that text back, while Add and Save build and write a new one. The typed getters read one value
 * by id and index, falling back to a default when either is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SaveDataString
{
    /// <summary>
    /// Ids and values must not contain ';' or a line break, or a reload splits them into extra
    /// values or extra entries.
    /// </summary>
    private const char separator = ';';
    private const char lineBreaker = '\n';
    /// <summary>
    /// Used as the read fallback; a stored string equal to it is treated as holding no data.
    /// </summary>
    private const string cheaterString = "#cheater#";

    private string saveStringKey;
    private Dictionary<string, string[]> saveDict = new Dictionary<string, string[]>();

    public SaveDataString(string key)
    {
        saveStringKey = key;
    }

    #region Public Methods
    /// <summary>
    /// Never returns null: when nothing parses into entries, a fresh empty instance comes back
    /// instead.
    /// </summary>
    public static SaveDataString Load(string key)
    {
        SaveDataString saveDataString = new SaveDataString(key);
        saveDataString.Load();

        // If something is actually loaded. just return that.
        if (saveDataString.saveDict.Count > 0)
        {
            return saveDataString;
        }
        else
        {
            // Otherwise make a brand new string.
            return new SaveDataString(key);
        }

    }

    public void Add(string saveID, string[] saveStringArray)
    {
        // Null or empty ids are dropped, and a repeated id keeps its first array.
        if (string.IsNullOrEmpty(saveID))
        {
            return;
        }

        if (saveDict.ContainsKey(saveID))
        {
            return;
        }

        saveDict.Add(saveID, saveStringArray);
    }

    public string[] GetKeys()
    {
        List<string> keyList = new List<string>();

        foreach (string key in saveDict.Keys)
        {
            keyList.Add(key);
        }

        return keyList.ToArray();
    }

    public string[] Get(string saveID)
    {
        if (!saveDict.ContainsKey(saveID))
        {
            return new string[0];
        }

        return saveDict[saveID];
    }

    public string GetString(string saveID, int index, string defaultValue)
    {
        if (!saveDict.ContainsKey(saveID) || saveDict[saveID].Length <= index)
        {
            return defaultValue;
        }

        return saveDict[saveID][index];
    }

    /// <summary>
    /// Unparseable text also gives the default: with values ["7","x"], index 0 gives 7 and index 1
    /// gives the default.
    /// </summary>
    public int GetInt(string saveID, int index, int defaultValue)
    {
        if (!saveDict.ContainsKey(saveID) || saveDict[saveID].Length <= index)
        {
            return defaultValue;
        }

        string result = saveDict[saveID][index];

        int intResult;
        bool parsed = int.TryParse(result, out intResult);

        if (parsed)
        {
            return intResult;
        }

        return defaultValue;
    }

    public float GetFloat(string saveID, int index, float defaultValue)
    {
        if (!saveDict.ContainsKey(saveID) || saveDict[saveID].Length <= index)
        {
            return defaultValue;
        }

        string result = saveDict[saveID][index];

        float floatResult = 0;
        bool parsed = float.TryParse(result, out floatResult);

        if (parsed)
        {
            return floatResult;
        }

        return defaultValue;
    }

    /// <summary>
    /// Unlike the other getters, a present value never yields the default: only "true" in any
    /// letter case reads as true, and anything else, empty included, reads as false.
    /// </summary>
    public bool GetBool(string saveID, int index, bool defaultValue)
    {
        if (!saveDict.ContainsKey(saveID) || saveDict[saveID].Length <= index)
        {
            return defaultValue;
        }

        string result = saveDict[saveID][index];

        return (result.ToLower() == "true");
    }

    public bool ContainsKey(string key)
    {
        return saveDict.ContainsKey(key);
    }

    public int Count(string saveID)
    {
        if (!saveDict.ContainsKey(saveID))
        {
            return 0;
        }

        return saveDict[saveID].Length;
    }

    public void Save()
    {
        // Save the main string with all the keys and values.
        string dataString = CreateFormattedSaveString();

        // Overwrites whatever was stored under the key.
        PlayerPrefs.SetString(saveStringKey, dataString);
    }
    #endregion


    #region Private Methods
    // Load the data we have saved from the PlayerPrefs under the specified key
    private void Load()
    {
        if (PlayerPrefs.HasKey(saveStringKey))
        {
            ParseSaveString(PlayerPrefs.GetString(saveStringKey, cheaterString));
        }
    }

    // Create the save string out of the dictionary
    private string CreateFormattedSaveString()
    {
        // Id "car" with ["true"] becomes "car;true" plus a line break, and an empty array gives
        // just "car" plus a line break.
        string saveString = string.Empty;

        foreach (KeyValuePair<string, string[]> keyValue in saveDict)
        {
            saveString += keyValue.Key;

            foreach (string result in keyValue.Value)
            {
                saveString += separator + result;
            }
            saveString += lineBreaker;
        }

        return saveString;
    }

    // Parse the saved string back into the dictionary state.
    private void ParseSaveString(string saveString)
    {
        // Only an empty dictionary is filled, so a second parse cannot hit duplicate-key errors
        // from Dictionary.Add.
        if (saveDict.Count > 0)
        {
            return;
        }

        if (saveString == cheaterString)
        {
            return;
        }

        StringReader sr = new StringReader(saveString);

        string line;
        while ((line = sr.ReadLine()) != null)
        {
            // Reverses the formatting: "car;true" gives key "car" with ["true"], and "car" alone
            // gives an empty array.
            string[] splits = line.Split(separator);

            string key = splits[0];
            string[] result = new string[splits.Length - 1];
            for (int i = 1; i < splits.Length; i++)
            {
                result[i - 1] = splits[i];
            }

            saveDict.Add(key, result);
        }
    }
    #endregion

}
