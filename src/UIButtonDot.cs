using UnityEngine.UI;

/// <summary>
/// A button that shows what it does now: its mode and the sprite for it.
/// </summary>
public class UIButtonDot : UIButton
{
    public UIButtonDotMode ButtonMode;

    public void Refresh(string spritePath, UIButtonDotMode mode)
    {
        ButtonMode = mode;
        GetComponent<Image>().sprite = ObjectLoader.GetSpriteBySpriteHolder(spritePath);
    }
}
