// The example: a console program that does the Unity player's part. It starts at Intro (or the scene
// named as its argument) and reads typed commands from standard input, one a line.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		ConsolePlayer.Begin(args.Length > 0 ? string.Join(" ", args) : "Intro");
		string line;
		while ((line = Console.ReadLine()) != null && ConsolePlayer.Do(line))
		{
		}
	}
}
