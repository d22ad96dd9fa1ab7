using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A config table: the rows of Resources/Config/&lt;T&gt;.json by id, read once.
/// </summary>
public class ConfigDataT<T>
{
    public static Dictionary<int, T> dataMap = JsonConvert.DeserializeObject<Dictionary<int, T>>(
        Resources.Load<TextAsset>("Config/" + typeof(T).Name).text);
}
