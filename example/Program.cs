using System;
using System.IO;

// Starts the game in MenuScene and runs one command per line of standard input (see Host).
public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(Directory.GetCurrentDirectory(), "gamedata");
		bool mobile = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i] == "--mobile") mobile = true;
			else
			{
				Console.Error.WriteLine("usage: Example [--data DIR] [--mobile]");
				return 2;
			}
		}
		Host host = new Host(data, mobile);
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			string output = host.Execute(line);
			if (output.Length > 0) Console.WriteLine(output);
		}
		return 0;
	}
}
