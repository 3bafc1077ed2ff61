// Starts the game: a number runs that many seconds, a name taps that button or flips that toggle,
// a name and a number set that slider; the screen follows each line. The end of input quits.
using System;
using UnityEngine;

GameScene.Start();
Console.WriteLine(GameScene.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    GameScene.Input(line);
    Console.WriteLine(GameScene.Show());
}
Engine.Quit();
