using System;

/// <summary>
/// One named setting kept by SettingsData.
/// </summary>
[Serializable]
public class Param
{
    public string DataName;
    public string Data;

    public Param(string dataName, string data)
    {
        DataName = dataName;
        Data = data;
    }
}
