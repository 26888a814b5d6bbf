/// <summary>
/// Holds nothing but an empty public constructor; it has no members.
/// </summary>
public class TimeUtils
{
    public TimeUtils()
    {
    }
}
