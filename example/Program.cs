// The host program: loads a scene (default "splash"), then runs one typed command a line until
// the end of input. See README.md for the commands.
using System;

static class Program
{
	static void Main(string[] args)
	{
		Game.Start(args.Length > 0 ? args[0] : "splash", Environment.TickCount);
		string line;
		while ((line = Console.ReadLine()) != null) Game.Do(line);
	}
}
