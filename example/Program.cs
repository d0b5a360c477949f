// Starts the game as the engine would: the splash scene first, then one typed line per click.
using System;
using System.IO;
using UnityEngine;

Host host = new Host(Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
host.Begin();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) host.Command(line);
