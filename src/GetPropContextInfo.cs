using System.Collections.Generic;

/// <summary>
/// What GetPropPanel lists: the items granted, and its title image.
/// </summary>
public class GetPropContextInfo
{
    public Dictionary<int, int> props;
    public string imagePath;
    public string titleName;

    public GetPropContextInfo(Dictionary<int, int> props, string imagePath, string titleName)
    {
        this.props = props;
        this.imagePath = imagePath;
        this.titleName = titleName;
    }
}
