using UnityEngine;

/// <summary>
/// The main menu: Start opens the rush-mode screen, About the about screen.
/// </summary>
public class MainPanel : UIBoxBase
{
    protected override void OnCreate()
    {
        GetElement<UIButton>("StartBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("AboutBtn").OnBindEventClick(ButtonClick);
    }

    void ButtonClick(GameObject go)
    {
        if (go.name.Equals("StartBtn"))
        {
            Hide();
            ShowPanel<RushModPanel>();
        }
        else if (go.name.Equals("AboutBtn"))
        {
            ShowPanel<AboutUSPanel>();
        }
    }
}
