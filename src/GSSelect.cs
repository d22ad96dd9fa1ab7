/// <summary>
/// The state that starting a game goes to.
/// </summary>
public class GSSelect : GameStateBase
{
}
