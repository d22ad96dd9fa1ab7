public enum UIButtonDotMode
{
    Stronger,
    Get,
    Using
}
