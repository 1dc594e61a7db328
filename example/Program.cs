// Starts the game scene at LEVEL on a WIDTHxHEIGHT screen and plays the actions read from
// standard input, one a line: trace LETTERS, click NAME, type TEXT, back. After each, it prints
// what the player sees and hears. Loading the home or the level menu ends the run.
using UnityEngine;

var size = (args.Length > 1 ? args[1] : "1080x1920").Split('x');
var player = new Player(int.Parse(args[0]), int.Parse(size[0]), int.Parse(size[1]));
System.Console.WriteLine(player.Show());
string line;
while (Application.loadedLevel == 2 && (line = System.Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    string arg = words.Length > 1 ? words[1] : "";
    System.Console.WriteLine("> " + line);
    switch (words[0])
    {
        case "trace": player.Trace(arg.ToUpperInvariant()); break;
        case "click": if (!player.Click(arg)) System.Console.WriteLine("no button " + arg + " shows"); break;
        case "type": player.Type(arg); break;
        case "back": player.Back(); break;
        default: System.Console.WriteLine("actions: trace LETTERS, click NAME, type TEXT, back"); continue;
    }
    System.Console.WriteLine(player.Show());
}
