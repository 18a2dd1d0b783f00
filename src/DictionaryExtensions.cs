using System.Collections.Generic;

public static class DictionaryExtensions
{
    /// <summary>
    /// The key's value, or default (0 for numbers) when the key is missing.
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
    {
        TValue value;
        return dictionary.TryGetValue(key, out value) ? value : default(TValue);
    }
}
