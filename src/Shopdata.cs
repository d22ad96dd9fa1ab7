using System.Collections.Generic;

/// <summary>
/// A shop row: the art of its gift panel and, by item id, the amounts it grants.
/// </summary>
public class Shopdata
{
    public string baseMapId;
    public string giftTitleId;
    public string costHintId;
    public string artId;
    public string adInfo;
    /// <summary>The row whose getItem a paid pack grants.</summary>
    public int searchID;
    public Dictionary<int, int> getItem = new Dictionary<int, int>();
}
