/// <summary>
/// The first state: the main menu.
/// </summary>
public class GSMain : GameStateBase
{
    public override void Enter()
    {
        CreateAndGetUIPage<MainPanel>().Show();
    }
}
