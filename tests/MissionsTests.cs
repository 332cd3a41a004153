/*
 * Checks that Escape in the missions scene loads "tm", that a mission button prints on pointer
 * enter and exit, and that after 1 s the cut scene shows 3 to 6 leading letters of its briefing.
 */
using Xunit;

public class MissionsTests : SceneTest
{
    [Fact]
    public void EscapeGoesToTm()
    {
        Open("MissionsNew");
        Run("key Escape");
        Assert.Equal("tm", Scene);
    }

    [Fact]
    public void MissionButtonPrintsOnPointerEnterAndExit()
    {
        Open("MissionsNew");
        Assert.Contains("yes", Output("click Mission1Button entr"));
        Assert.Contains("exit", Output("click Mission1Button exit"));
    }

    [Fact]
    public void CutSceneTypesTheBriefingLetterByLetter()
    {
        Open("GamePlay1nCut");
        Run("wait 1");
        var typed = TextOf("Briefing");
        Assert.InRange(typed.Length, 3, 6);
        Assert.StartsWith(typed, "Enemy helicopters are approaching your city");
    }
}
