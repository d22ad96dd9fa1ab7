/// <summary>
/// A dot in a row of dots; its Light shows on the selected one.
/// </summary>
public class UIImageDot : UIImage
{
    public void ShowAndHide(bool selected)
    {
        transform.Find("Light").gameObject.SetActive(selected);
    }
}
