using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One static translation table is shared by all callers. LoadLanguage and getCharacters both clear
/// and refill it.
/// </summary>
public class TextManager : MonoBehaviour
{
    // Creating a singleton instance that can
    // be called from any script
    private static TextManager instance;
    // Handling translations
    // We want to use a key/value pairing
    private static Hashtable textTable;
    // -----------------------
    // Constructor
    // -----------------------

    private TextManager()
    {
    }
    // -----------------------
    // Singleton that handles
    // if no instance is alive, creates one
    // otherwise returns the alive instance
    // -----------------------

    private static TextManager Instance
    {
        get
        {
            // Creates a host GameObject on first use when none exists.
            if (instance == null)
            {
                GameObject _go = new GameObject("Default TextManager");
                instance = _go.AddComponent<TextManager>();
            }
            return instance;
        }
    }
    public static TextManager GetInstance()
    {
        return Instance;
    }
    // -----------------------
    // Main function that loads language
    // -----------------------

    public static bool LoadLanguage(string filename)
    {
        // Called only so that the host object exists.
        GetInstance();
        // if null sent, reset to the default language
        if (filename == null)
        {
            Debug.Log("[TextManager] loading default language.");
            // A null name clears the table, so GetText then returns empty strings, or the keys in
            // debug mode.
            textTable = null;
            return false;
        }
        string _path = "Languages/" + filename;
        TextAsset _text = (TextAsset)Resources.Load(_path, typeof(TextAsset));
        if (_text == null)
        {
            Debug.LogError("[TextManager] " + _path + " file not found.");
            return false;
        }

        // Generate the text table
        Debug.Log("[TextManager] loading: " + _path);

        if (textTable == null)
        {
            textTable = new Hashtable();
        }
        textTable.Clear();
        // Split out the different lines
        char[] _separators = { '|' };
        // Entries are separated by '|' and fields by tab. Field 1 is the key, field 2 the value,
        // and field 0 is ignored. A later duplicate key overwrites an earlier one.
        string[] _lines = _text.text.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
        // Split out keys from values
        char[] _separatorss = { '\t' };
        for (int i = 0; i < _lines.Length; i++)
        {
            string[] keyValue = _lines[i].Split(_separatorss, StringSplitOptions.None);
            for (int j = 0; j < keyValue.Length; j++)
            {
                // An entry with fewer than three tab fields is skipped.
                if (keyValue.Length < 3)
                {
                    break;
                }
                string _key = keyValue[1];
                string _value = keyValue[2];
                if ((_key == string.Empty))
                {
                    continue;
                }
                // filter end of line
                if ((_value.EndsWith("\n")))
                {
                    // Only one trailing '\n' is removed, so a '\r' before it stays.
                    _value = _value.Substring(0, _value.Length - 1);
                }

                // swap end of line by real end of line with space
                _value = _value.Replace("\\n ", "\n");
                // This runs after the "\\n " replacement, so a space after an escaped newline is
                // dropped. File text a\n b becomes a, a line break, then b.
                _value = _value.Replace("\\n", "\n");
                // if hashtable not contains
                if (!textTable.ContainsKey(_key))
                {
                    // add it
                    textTable.Add(_key, _value);
                }
                else
                {
                    // other just nuke it
                    textTable[_key] = _value;
                }
            }
        }

        // Finished initializing the table
        return true;
    }
    // -----------------------
    // Function to return text to other scripts
    // -----------------------

    public static string GetText(string key)
    {
        // A missing key yields an empty string unless DEBUG_STRING_KEY is set.
        string _result = string.Empty;
        if (key != null && textTable != null && textTable.ContainsKey(key))
        {
            _result = (string)textTable[key];
        }
        if (GameConfig.DEBUG_STRING_KEY)
        {
            // In debug mode a blank translation also shows the key, so blank and missing entries
            // look alike.
            if (_result == string.Empty)
            {
                _result = key;
            }
        }

        return _result;
    }

    // -----------------------
    // Function to return ALL characters
    // -----------------------
    public static string getAllCharacters()
    {
        // Generate the text table
        List<string> _allChars = new List<string>();

        // Each call reloads its file into the shared table, so afterwards the table holds the
        // ko_KR entries, not the language loaded before.
        _allChars.AddRange(getCharacters("de_DE"));
        _allChars.AddRange(getCharacters("en_EN"));
        _allChars.AddRange(getCharacters("es_ES"));
        _allChars.AddRange(getCharacters("fr_FR"));
        _allChars.AddRange(getCharacters("it_IT"));
        _allChars.AddRange(getCharacters("pl_PL"));
        _allChars.AddRange(getCharacters("ru_RU"));
        _allChars.AddRange(getCharacters("ko_KR"));

        ListExtensions.Distinct<string>(_allChars);

        _allChars.Sort();

        string result = "";
        foreach (string i in _allChars)
        {
            result = result + i;
        }
        return result;
    }

    // -----------------------
    // LIST characters to an existing file
    // -----------------------

    public static string getCharactersFromFile(string filename)
    {
        // Generate the text table
        List<string> _allChars = new List<string>();

        // This also replaces the loaded translations with this file's entries.
        _allChars.AddRange(getCharacters(filename));

        _allChars.Sort();

        string _result = string.Empty;
        foreach (string _char in _allChars)
        {
            _result = _result + _char;
        }
        return _result;
    }
    // -----------------------
    // LIST characters to an existing file
    // -----------------------

    public static List<string> getCharacters(string filename)
    {
        // Generate the text table
        List<string> _uniqueChars = new List<string>();

        // Parses the file the same way LoadLanguage does, and also collects the characters used in
        // the values.
        GetInstance();
        // if null sent, reset to the default language
        if (filename == null)
        {
            Debug.Log("[TextManager] loading default language.");
            // A null name also clears the loaded translations.
            textTable = null;
            return _uniqueChars;
        }
        string _path = "Languages/" + filename;
        TextAsset _text = (TextAsset)Resources.Load(_path, typeof(TextAsset));
        if (_text == null)
        {
            Debug.LogError("[TextManager] " + _path + " file not found.");
            return _uniqueChars;
        }

        // Generate the text table
        Debug.Log("[TextManager] loading: " + _path);

        if (textTable == null)
        {
            textTable = new Hashtable();
        }
        textTable.Clear();
        // Split out the different lines
        char[] _separators = { '|' };
        string[] _lines = _text.text.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
        // Split out keys from values
        char[] _separatorss = { '\t' };
        for (int i = 0; i < _lines.Length; i++)
        {
            string[] keyValue = _lines[i].Split(_separatorss, StringSplitOptions.None);
            for (int j = 0; j < keyValue.Length; j++)
            {
                if (keyValue.Length < 3)
                {
                    break;
                }
                string _key = keyValue[1];
                string _value = keyValue[2];
                if ((_key == string.Empty))
                {
                    continue;
                }
                // filter end of line
                if ((_value.EndsWith("\n")))
                {
                    _value = _value.Substring(0, _value.Length - 1);
                }

                // swap end of line by real end of line with space
                _value = _value.Replace("\\n ", "\n");
                _value = _value.Replace("\\n", "\n");

                for (int char_i = 0; char_i < _value.Length; char_i++)
                {
                    string _char = _value[char_i].ToString();
                    // Each character is kept once, in order of first appearance.
                    if (!_uniqueChars.Contains(_char))
                    {
                        _uniqueChars.Add(_char);
                    }
                }
                // if hashtable not contains
                if (!textTable.ContainsKey(_key))
                {
                    // add it
                    textTable.Add(_key, _value);
                }
                else
                {
                    // other just nuke it
                    textTable[_key] = _value;
                }
            }
        }

        // Finished initializing the table
        return _uniqueChars;
    }
}
