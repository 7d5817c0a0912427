// The start: the host's part for the game, driven by commands on standard input, one a line
// (see README.md). It prints the state after each wait and stops when the game quits.
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Game.Start();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string output = Game.Command(line);
    if (output.Length > 0)
    {
        Console.WriteLine(output);
    }
}
