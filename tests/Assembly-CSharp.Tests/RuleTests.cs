/*
 * Checks blocking on shipped scenes and on layouts written here: a circle at the border stays
 * while the other circle moves, and a box stays when the border or another box is behind it, which
 * keeps its pusher in place.
 */
using UnityPlayer;
using Xunit;

public class RuleTests
{
    [Fact]
    public void BorderStopsOneCircleWhileTheOtherMovesAndSpaceBeforeAWinDoesNothing()
    {
        Player player = Play.Layout("SampleScene", "Game\nblackCircle -0.48 0.16\nwhiteCircle 0.16 -0.16\nflag -0.48 -0.16\nflag1 0.48 0.16\n" + Play.WinScreen, "LeftArrow", "Space");
        // Black starts at -0.48 and stays put after LeftArrow, while white moves one step of 0.32,
        // from 0.16 to 0.48.
        Assert.Contains("blackCircle -0.48 0.16", player.Objects());
        Assert.Contains("whiteCircle 0.48 -0.16", player.Objects());
        // Space before Won holds leaves the scene unchanged.
        Assert.Equal("SampleScene", player.scene);
    }

    [Fact]
    public void Level5BoxStopsAtTheBorderAndAtAnotherBox()
    {
        Player border = Play.Scene("Level5", "UpArrow", "LeftArrow", "LeftArrow", "LeftArrow");
        Assert.Contains("BBox3 -1.12 0.48", border.Objects());
        Assert.Contains("blackCircle -0.80 0.48", border.Objects());
        Assert.Contains("WBox3 1.12 -0.48", border.Objects());
        Assert.Contains("whiteCircle 0.80 -0.48", border.Objects());

        Player boxes = Play.Scene("Level5", "UpArrow", "LeftArrow", "DownArrow", "DownArrow");
        // After UpArrow, LeftArrow and two DownArrows, BBox1 rests one row below black and WBox1
        // one row above white.
        Assert.Contains("BBox1 -0.48 -0.16", boxes.Objects());
        Assert.Contains("blackCircle -0.48 0.16", boxes.Objects());
        Assert.Contains("WBox1 0.48 0.16", boxes.Objects());
        Assert.Contains("whiteCircle 0.48 -0.16", boxes.Objects());
    }

    [Fact]
    public void Level6BoxStopsAtTheBorderAndAtAnotherBox()
    {
        Player player = Play.Scene("Level6", "UpArrow");
        Assert.Contains("BBox4 -0.48 0.48", player.Objects());
        Assert.Contains("blackCircle -0.48 0.16", player.Objects());

        player.Frame("DownArrow");
        player.Frame("DownArrow");
        player.Frame("LeftArrow");
        Assert.Contains("BBox1 -0.80 -0.48", player.Objects());
        Assert.Contains("blackCircle -0.48 -0.48", player.Objects());
    }

    [Fact]
    public void Level7BoxStopsAtTheBorderAndAtAnotherBox()
    {
        // WBox2 at 0.80 sits behind WBox1 at 0.48, one step from white at 0.16, so the LeftArrow
        // must move neither box nor either circle.
        Player player = Play.Layout("Level7", "Lvl7Script\nblackCircle -0.48 0.16\nwhiteCircle 0.16 -0.16\nBBox -0.80 0.16\nWBox1 0.48 -0.16\nWBox2 0.80 -0.16\n" + Play.WinScreen, "LeftArrow");
        Assert.Contains("BBox -0.80 0.16", player.Objects());
        Assert.Contains("blackCircle -0.48 0.16", player.Objects());
        Assert.Contains("WBox1 0.48 -0.16", player.Objects());
        Assert.Contains("whiteCircle 0.16 -0.16", player.Objects());
    }
}
