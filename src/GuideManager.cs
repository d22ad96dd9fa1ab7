/// <summary>
/// Runs the guides.
/// </summary>
public class GuideManager : SingletonNoMono<GuideManager>
{
    public void StartGuide(GuideStepBase guide)
    {
        guide.Begin();
    }
}
