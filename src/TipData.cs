public class TipData
{
    public TipType type;
    public string text;

    public TipData(TipType type, string text)
    {
        this.type = type;
        this.text = text;
    }
}
