using System;
using System.IO;
using System.Linq;
using UnityPlayer;
using Xunit;

// Input, SceneManager and Application are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// Fills the fields green, congrats and canvas at 0 0, the spot Won looks for them.
    /// </summary>
    public const string WinScreen = "green 0 0\ncongrats 0 0\ncanvas 0 0\n";

    // Loads a scene of the shipped layouts and runs a frame for each line, as the player does with standard input.
    public static Player Scene(string scene, params string[] frames)
    {
        return Run(Path.Combine(AppContext.BaseDirectory, "Scenes"), scene, frames);
    }

    // The same on a layout that the test writes.
    public static Player Layout(string scene, string layout, params string[] frames)
    {
        // Each call gets a fresh folder, so layouts written by different tests never meet.
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, scene + ".txt"), layout);
        return Run(folder, scene, frames);
    }

    public static bool Won(Player player)
    {
        // All three must be active, still in the scene and at 0.00 0.00.
        return new[] { "green", "congrats", "canvas" }.All(name => player.Objects().Contains(name + " 0.00 0.00"));
    }

    /// <summary>
    /// A scene asked for in one frame is already loaded when the next frame runs.
    /// </summary>
    static Player Run(string folder, string scene, string[] frames)
    {
        Player player = new Player(folder);
        player.Load(scene);
        foreach (string frame in frames)
        {
            player.Frame(frame);
        }
        return player;
    }
}
