// Starts the game as the Unity player would load its first scene, then takes one command a line from
// standard input until it ends or the game quits.
using System;
using UnityEngine;

Player.RegisterScene(0, Scene.Build);
Player.LoadScene(0);
Commands.Wait(0.1f);
string line;
while ((line = Console.ReadLine()) != null && Commands.Run(line))
{
}
