/*
 * Shows what the player got. SetStateData reads a GetPropContextInfo, sets the title sprite, hides
 * the old lines and adds a text line per prop from the template. Sure hides the page.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists what the player got: a title and one line per item.
/// </summary>
public class GetPropPanel : UIBoxBase
{
    private GameObject itemTemplate;
    private readonly List<GameObject> items = new List<GameObject>();

    protected override void OnCreate()
    {
        GetElement<UIButton>("SureBtn").OnBindEventClick(go => Hide());
        itemTemplate = transform.Find("List/Item").gameObject;
        // The template stays hidden, so it never shows as a line itself.
        itemTemplate.SetActive(false);
    }

    public override void SetStateData(object data, UIBoxBase box = null)
    {
        GetPropContextInfo info = (GetPropContextInfo)data;
        GetElement<UIImage>("Title").SetSprit(ObjectLoader.GetSpriteBySpriteHolder(info.imagePath + info.titleName));
        foreach (GameObject item in items)
        {
            item.SetActive(false);
        }
        items.Clear();
        foreach (KeyValuePair<int, int> prop in info.props)
        {
            // Lines are named by their place in the list: Item0, Item1, and so on.
            UIText line = AddElement<UIText>(itemTemplate, "Item" + items.Count);
            line.gameObject.SetActive(true);
            // The name comes from the PropData row of the prop id, so an id without a row throws
            // KeyNotFoundException. An entry with id 1001 and amount 3 reads "<name> x3".
            line.SetText(ConfigDataT<PropData>.dataMap[prop.Key].name + " x" + prop.Value);
            items.Add(line.gameObject);
        }
    }
}
