// The console start: one frame for each line read, until the input ends or the game quits.
using UnityEngine;

Application.quitting += () => Environment.Exit(0);
var host = new Host();
Console.WriteLine(host);
while (Console.ReadLine() is string line)
{
    host.Frame(line);
    Console.WriteLine(host);
}
