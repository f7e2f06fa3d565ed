/*
 * Each menu test clicks one button by its script class name, which Frame looks up to call its
 * onClick, then checks the scene loaded at the end of that frame.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void TitleStartButtonOpensLevel1()
    {
        Assert.Equal("SampleScene", Play.Scene("Title", "click StartButton").scene);
    }

    [Theory]
    [InlineData("Lvl1Button", "SampleScene")]
    [InlineData("Lvl2Button", "Scene2")]
    [InlineData("Lvl3Button", "Level3")]
    [InlineData("Lvl4Button", "Level4")]
    [InlineData("Lvl5Button", "Level5")]
    [InlineData("Lvl6Button", "Level6")]
    [InlineData("Lvl7Button", "Level7")]
    public void LevelSelectButtonOpensItsLevel(string button, string level)
    {
        Assert.Equal(level, Play.Scene("Level Select", "click " + button).scene);
    }

    [Fact]
    public void EscapeInLevelSelectQuits()
    {
        Assert.False(Play.Scene("Level Select", "").quit);
        // Frame clears quitRequested before each frame, so quit reflects only the last line.
        Assert.True(Play.Scene("Level Select", "Escape").quit);
    }
}
