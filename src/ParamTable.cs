/// <summary>
/// The parameters a timer hands to its action.
/// </summary>
public class ParamTable
{
}
