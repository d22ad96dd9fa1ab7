public enum TipType
{
    Activity,
    ConfirmCancle,
    Confirm
}
