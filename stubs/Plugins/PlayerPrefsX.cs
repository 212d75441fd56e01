// Stand-in for the PlayerPrefsX plugin script (arrays kept in Unity's PlayerPrefs).
// Only the members the game calls: an int array is stored under its key as one string of
// comma-joined numbers, e.g. {0,2,1,0} is kept as "0,2,1,0".
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>Stores the array under the key. A null array is not stored and gives false.</summary>
    public static bool SetIntArray(string key, int[] intArray)
    {
        if (intArray == null)
        {
            return false;
        }
        string[] parts = new string[intArray.Length];
        for (int i = 0; i < intArray.Length; i++)
        {
            parts[i] = intArray[i].ToString(CultureInfo.InvariantCulture);
        }
        PlayerPrefs.SetString(key, string.Join(",", parts));
        return true;
    }

    /// <summary>
    /// Reads the array stored under the key. A missing key (or a value that is not an int list)
    /// gives a new array of defaultSize elements, each set to defaultValue.
    /// </summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        string text = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key, null) : null;
        int[] stored = text == null ? null : Parse(text);
        if (stored != null)
        {
            return stored;
        }
        int[] result = new int[defaultSize < 0 ? 0 : defaultSize];
        for (int i = 0; i < result.Length; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    static int[] Parse(string text)
    {
        if (text.Length == 0)
        {
            return new int[0];
        }
        string[] parts = text.Split(',');
        int[] values = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
            {
                return null;
            }
        }
        return values;
    }
}
