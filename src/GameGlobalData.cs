/// <summary>
/// Global tuning values.
/// </summary>
public class GameGlobalData : SingletonNoMono<GameGlobalData>
{
    /// <summary>Seconds between the role select screen's own moves to the next role.</summary>
    public float roleSelectChangeTimeUI = 5f;
}
