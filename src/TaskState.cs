public enum TaskState
{
    Achieve,
    Day
}
