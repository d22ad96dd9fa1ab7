/// <summary>
/// Receives the prop notices that PropManager hands to each listener.
/// </summary>
public interface IProp
{
    void PropDetailInfo(PropTotalInfo info);
}
