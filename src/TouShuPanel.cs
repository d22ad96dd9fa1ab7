public class TouShuPanel : UIBoxBase
{
}
