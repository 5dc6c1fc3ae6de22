/*
 * Keeps named integer, float and string values in three static dictionaries, shared by every
 * caller for as long as the class is loaded. Each kind has its own key space, so one name can hold
 * an int, a float and a string at once. Setters overwrite any earlier value, and getters return a
 * default for unknown names instead of failing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Registry
{
    // <Integers>

    static Dictionary<string, int> integers = new Dictionary<string, int>();

    /// <summary>
    /// Removing before adding replaces an existing entry, since Add alone would throw on a
    /// duplicate name.
    /// </summary>
    public static void setInt(string name, int value)
    {
        if (integers.ContainsKey(name))
        {
            integers.Remove(name);
        }
        integers.Add(name, value);
    }

    public static int getInt(string name)
    {
        int temp;
        // An unset name returns 0, so callers cannot tell it from a stored 0.
        if (integers.TryGetValue(name, out temp))
        {
            return temp;
        }
        else
            return 0;
    }
    // </Integers>

    // <Floats>

    static Dictionary<string, float> floats = new Dictionary<string, float>();
    public static void setFloat(string name, float value)
    {

        if (floats.ContainsKey(name))
        {
            floats.Remove(name);
        }
        floats.Add(name, value);
    }

    public static float getFloat(string name)
    {
        float temp;
        // As with integers, a missing name reads as 0.
        if (floats.TryGetValue(name, out temp))
        {
            return temp;
        }
        else
            return 0;
    }
    // </Floats>

    // <Strings>

    static Dictionary<string, string> strings = new Dictionary<string, string>();
    public static void setString(string name, string value)
    {
        if (strings.ContainsKey(name))
        {
            strings.Remove(name);
        }
        strings.Add(name, value);
    }

    public static string getString(string name)
    {
        string temp;
        // A missing name yields an empty string rather than null.
        if (strings.TryGetValue(name, out temp))
        {
            return temp;
        }
        else
            return string.Empty;
    }
    // </Strings>
}
