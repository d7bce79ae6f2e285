// Starts the game at build index 0 and runs it from the commands read on standard input, one a line.
using System;

Game.Start();
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
	Game.Run(line);
