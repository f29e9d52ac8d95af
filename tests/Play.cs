using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example host the way a player types commands; each test starts from a fresh data folder.
public class Play
{
	public readonly Host host;
	public readonly string data;

	public Play(params string[] commands)
	{
		data = Path.Combine(Path.GetTempPath(), "kayak-test-" + Guid.NewGuid().ToString("N"));
		host = new Host(data, false);
		Do(commands);
	}

	public string Do(params string[] commands)
	{
		string output = "";
		foreach (string c in commands) output += host.Execute(c) + "\n";
		return output;
	}
}
