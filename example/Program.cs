using System;

// Does the engine's part of starting the script: sets the map variables, calls Main() and prints
// the map's log.
class Program {
	static void Main(string[] args) {
		RMScript map = new RMScript();
		foreach (string arg in args) {
			string[] pair = arg.Split('=', 2);
			map.Variables[pair[0]] = pair[1];
		}
		map.Main();
		foreach (string line in map.Log) {
			Console.WriteLine(line);
		}
	}
}
