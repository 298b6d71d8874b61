// Starts the game: dotnet run --project host [-- [SCENE] [--web] [--editor]], then one command a line.
using System;
using System.Linq;

public static class Program
{
	public static void Main(string[] args)
	{
		string scene = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Menu";
		var host = new Host(Console.Out);
		host.Start(scene, args.Contains("--web"), args.Contains("--editor"));
		string line;
		while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null && host.Run(line))
		{
		}
	}
}
