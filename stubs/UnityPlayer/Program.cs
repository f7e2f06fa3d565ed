// A stand-in for the Unity player: the start. Usage: UnityPlayer <scenes folder> <first scene>;
// each line of standard input is a frame, and the scene is printed after each.
using System;
using UnityPlayer;

Player player = new Player(args[0]);
player.Load(args[1]);
Print();
string line;
while (!player.quit && (line = Console.ReadLine()) != null)
{
    player.Frame(line);
    Print();
}

void Print()
{
    Console.WriteLine("scene " + player.scene);
    foreach (string obj in player.Objects())
    {
        Console.WriteLine(obj);
    }
}
