public class ReBornPanel : UIBoxBase
{
}
