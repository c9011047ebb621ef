using System;
using System.IO;

// Starts the game at Splash and reads one command a line (see README.md). Settings, from the environment:
// MONSTER_DATA (the data folder), MONSTER_SCREEN (WIDTHxHEIGHT), MONSTER_MORE_GAMES (the more-games address).
string data = Environment.GetEnvironmentVariable("MONSTER_DATA");
if (string.IsNullOrEmpty(data)) data = Path.Combine(Path.GetTempPath(), "monster-dress-up");
var size = (Environment.GetEnvironmentVariable("MONSTER_SCREEN") ?? "1280x720").Split('x');
Directory.CreateDirectory(data);
Game.Start(Path.GetFullPath(data), int.Parse(size[0]), int.Parse(size[1]), Environment.GetEnvironmentVariable("MONSTER_MORE_GAMES") ?? "");
string line;
while ((line = Console.ReadLine()) != null && Game.Command(line)) { }
