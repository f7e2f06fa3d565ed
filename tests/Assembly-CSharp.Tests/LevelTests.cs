/*
 * Plays each shipped level by key names, one frame per name, then checks the printed object lines
 * and Play.Won, which holds once green, congrats and canvas are all listed at 0.00 0.00. Each
 * level is finished with Space and a check of the next scene's name, from SampleScene through
 * Scene2 and Level3 to Level7. Two tests also play a layout written with Play.Layout.
 */
using UnityPlayer;
using Xunit;

public class LevelTests
{
    [Fact]
    public void Level1MovesMirroredAndIsWonOnBothFlags()
    {
        Player player = Play.Scene("SampleScene", "LeftArrow");
        // Objects prints x and y with two decimals in the invariant culture, so these strings must
        // match exactly. After one LeftArrow, black and white sit at mirrored points.
        Assert.Contains("blackCircle -0.48 0.16", player.Objects());
        Assert.Contains("whiteCircle 0.48 -0.16", player.Objects());
        Assert.False(Play.Won(player));

        player.Frame("DownArrow");
        Assert.True(Play.Won(player));
        // Scene changes are carried out at the end of the frame, so the name is already the next
        // level when Frame returns.
        player.Frame("Space");
        Assert.Equal("Scene2", player.scene);
    }

    [Fact]
    public void Level2RestartsOnAnXAndIsWon()
    {
        Player player = Play.Scene("Scene2", "DownArrow", "LeftArrow", "UpArrow");
        Assert.Contains("blackCircle -0.16 0.16", player.Objects());
        Assert.Contains("whiteCircle 0.16 -0.16", player.Objects());

        player.Frame("DownArrow");
        player.Frame("LeftArrow");
        player.Frame("LeftArrow");
        Assert.True(Play.Won(player));
        player.Frame("Space");
        Assert.Equal("Level3", player.scene);
    }

    [Fact]
    public void Level3IsWon()
    {
        Player player = Play.Scene("Level3", "DownArrow", "DownArrow", "LeftArrow", "LeftArrow");
        Assert.True(Play.Won(player));
        player.Frame("Space");
        Assert.Equal("Level4", player.scene);
    }

    [Fact]
    public void Level4IsWon()
    {
        Player player = Play.Scene("Level4", "UpArrow", "LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow", "DownArrow");
        Assert.True(Play.Won(player));
        player.Frame("Space");
        Assert.Equal("Level5", player.scene);
    }

    [Fact]
    public void Level5PushesBoxesOntoTheXsAndIsWon()
    {
        Player player = Play.Scene("Level5", "LeftArrow");
        Assert.Contains("BBox1 -0.80 0.16", player.Objects());
        Assert.Contains("WBox1 0.80 -0.16", player.Objects());

        player.Frame("LeftArrow");
        // Objects lists only active objects still in the scene, so the second LeftArrow must have
        // deactivated or removed both boxes.
        Assert.DoesNotContain(player.Objects(), obj => obj.StartsWith("BBox1 ") || obj.StartsWith("WBox1 "));
        Assert.Contains("whiteXTile -1.12 0.16", player.Objects());
        Assert.Contains("blackXTile 1.12 -0.16", player.Objects());
        Assert.Contains("blackCircle -0.80 0.16", player.Objects());
        Assert.Contains("whiteCircle 0.80 -0.16", player.Objects());

        player.Frame("DownArrow");
        player.Frame("LeftArrow");
        Assert.True(Play.Won(player));
        player.Frame("Space");
        Assert.Equal("Level6", player.scene);
    }

    [Fact]
    public void Level6IsWonWithBlackWaitingOnItsFlag()
    {
        Player player = Play.Scene("Level6", "LeftArrow", "LeftArrow", "LeftArrow");
        Assert.Contains("blackCircle -1.44 0.16", player.Objects());
        Assert.False(Play.Won(player));

        player.Frame("LeftArrow");
        // Black stays at -1.44 through the fourth LeftArrow while white reaches 1.44, and only
        // then does Won hold.
        Assert.Contains("blackCircle -1.44 0.16", player.Objects());
        Assert.Contains("whiteCircle 1.44 -0.16", player.Objects());
        Assert.True(Play.Won(player));
        player.Frame("Space");
        Assert.Equal("Level7", player.scene);

        // In this layout black already stands on BFlag with BBox1 one row above it, and
        // Play.WinScreen adds the three win objects at 0 0.
        Player boxed = Play.Layout("Level6", "Lvl6Script\nblackCircle -1.44 0.16\nwhiteCircle 1.44 0.16\nBFlag -1.44 0.16\nWFlag 1.44 -0.16\nBBox1 -1.44 0.48\n" + Play.WinScreen, "UpArrow");
        Assert.True(Play.Won(boxed));
    }

    [Fact]
    public void Level7IsWonAndIsTheLast()
    {
        Player player = Play.Scene("Level7", "LeftArrow", "UpArrow", "UpArrow", "LeftArrow");
        Assert.True(Play.Won(player));
        player.Frame("Space");
        // Space after winning the last level leaves the scene at Level7.
        Assert.Equal("Level7", player.scene);
        player.Frame("Escape");
        Assert.Equal("Level Select", player.scene);

        Player boxed = Play.Layout("Level7", "Lvl7Script\nblackCircle -0.48 0.16\nwhiteCircle 0.16 -0.16\nBFlag -0.48 0.16\nWFlag 0.48 -0.16\nBBox -0.80 0.16\n" + Play.WinScreen, "LeftArrow");
        Assert.True(Play.Won(boxed));
    }
}
