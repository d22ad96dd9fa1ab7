/// <summary>
/// The energy flow between passes.
/// </summary>
public class EnergyManager : SingletonNoMono<EnergyManager>
{
    /// <summary>
    /// The gift offered on entering the second pass was cancelled: it closes and the game goes on
    /// the way BeginGameCtl does.
    /// </summary>
    public void EneryPassInfoAction()
    {
        MonoSingleton<GiftManager>.Instance.ExcuteGiftOverCallBack();
        GameStateManager.Instance.ChangeGS<GSSelect>();
    }
}
