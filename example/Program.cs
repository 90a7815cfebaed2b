// The host's start: does what the Unity player would. Arguments key=value go into PlayerPrefs;
// then the main menu loads and the commands on standard input drive the frames.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Host.Out = Console.Out;
		Host.Start(null, Environment.TickCount, args);
		string line;
		while (!Host.Ended && (line = Console.ReadLine()) != null)
			Host.Command(line);
		return 0;
	}
}
