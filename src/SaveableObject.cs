/*
 * Stores named boolean flags with a default per key from the overridable getBoolDefaultValue.
 * Reading a missing key saves its default, so later reads return that stored value even if a
 * subclass changes its default.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveableObject
{
    public Dictionary<string, bool> storedBoolData = new Dictionary<string, bool>();

    public SaveableObject()
    {
    }

    public virtual void onCreate()
    {
    }

    private void Serialize()
    {
    }

    public virtual bool getBoolDefaultValue(string key)
    {
        return false;
    }

    public void setStoredBoolData(string key)
    {
        // Overwrites any stored value with the key's default.
        setStoredBoolData(key, getBoolDefaultValue(key));
    }

    public void setStoredBoolData(string key, bool value)
    {
        if (storedBoolData.ContainsKey(key))
        {
            storedBoolData[key] = value;
        }
        else
        {
            storedBoolData.Add(key, value);
        }
    }

    public bool getStoredBoolData(string key)
    {
        if (storedBoolData.ContainsKey(key))
        {
            return storedBoolData[key];
        }
        else
        {
            bool _default = getBoolDefaultValue(key);
            // The default is stored on first read, so the key counts as set from then on.
            setStoredBoolData(key, _default);
            return _default;
        }
    }
}
