/*
 * Keeps one lazily created, shared list of named string settings: setParam overwrites the entry
 * whose name matches case-sensitively or appends one, getParamData and hasParam scan for that
 * name, and clearSettings empties the list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SettingsData
{
    static SettingsData settingsData;

    List<Param> data= new List<Param>();

    public SettingsData() { }
    /// <summary>
    /// The first call creates the shared instance, and later calls return that same object.
    /// </summary>
    public static SettingsData getInstance() {
        if (settingsData == null)
        {
            settingsData = new SettingsData();
        }
        return settingsData;
    }

    public void setParam(string dataName, string data)
    {
        // Updating a matching name in place means that setting "volume" twice leaves one entry.
        foreach (Param param in this.data){
            if (param.DataName.Equals(dataName))
            {
            param.Data = data;
            return;
            }
        }
        
        this.data.Add(new Param(dataName, data));
    }

    public string getParamData(string dataName, string defaultValue) {
        foreach (Param param in this.data) {
            if (param.DataName.Equals(dataName))
            {
                return param.Data;
            }
        }
        // Reached only when no entry's name matches.
        return defaultValue;
    }

    public bool hasParam(string dataName) {
        foreach (Param param in this.data) {
            if (param.DataName.Equals(dataName))
            {
                return true;
            }
        }
        return false;
    }

    public void clearSettings() {
        data.Clear();
    }
} 
