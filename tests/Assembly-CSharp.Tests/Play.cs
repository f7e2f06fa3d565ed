using System;
using System.IO;
using UnityPlayer;
using Xunit;

// Input, SceneManager and Application are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // Loads a scene of the shipped layouts and runs a frame for each line, as the player does with standard input.
    public static Player Scene(string scene, params string[] frames)
    {
        return Run(Path.Combine(AppContext.BaseDirectory, "Scenes"), scene, frames);
    }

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
