/*
 * Checks that boot lands in the main state, that the about panel opens in both of its forms, and
 * that a main-panel button plays its press animation.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void Start_ShowsMainPanelWithItsButtons()
    {
        Play.Boot();
        Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
        Assert.True(Play.Shown("MainPanel/StartBtn"));
        Assert.True(Play.Shown("MainPanel/AboutBtn"));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void About_ShowsTheSettings_AndOnlyTheFullFormShowsCompanyAndPhone(int simple, bool full)
    {
        Play.Boot();
        // AboutInfoSimple 1 shows the company and phone rows, and 0 hides them. The company text
        // is checked in both cases.
        Play.Settings.AboutInfoSimple = simple;
        Play.Click("MainPanel/AboutBtn");
        Assert.Equal("Runner", Play.Text("AboutUSPanel/GameInfoList/GameName"));
        Assert.Equal("1.0.0", Play.Text("AboutUSPanel/GameInfoList/Version"));
        Assert.Equal(Play.Settings.StateMent, Play.Text("AboutUSPanel/StateMents"));
        foreach (string row in new[] { "CP", "Company", "Tel", "Telephone" })
        {
            Assert.Equal(full, Play.Shown("AboutUSPanel/GameInfoList/" + row));
        }
        AboutUSPanel about = GameStateManager.Instance.pCurrentGS.GetUIPage<AboutUSPanel>();
        Assert.Equal("Runner Team", about.transform.Find("GameInfoList/Company").GetComponent<UnityEngine.UI.Text>().text);

        Play.Click("AboutUSPanel/Close");
        Assert.False(about.pIsShow);
        Assert.False(Play.Shown("AboutUSPanel"));
    }

    [Fact]
    public void ButtonPress_ShrinksTo07_AndTweensBackToOneInATenth()
    {
        Play.Boot();
        Transform about = Engine.Find("MainPanel/AboutBtn").transform;
        Engine.Click("MainPanel/AboutBtn");
        // The scale drops to 0.7 on the press and is back to exactly one after 0.1 seconds.
        Assert.Equal(0.7f, about.localScale.x);
        Engine.Wait(0.1f);
        Assert.Equal(Vector3.one, about.localScale);
    }
}
