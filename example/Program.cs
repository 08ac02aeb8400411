using System;
using UnityEngine;

// The start: builds the scene and plays it from commands typed one a line, until input ends or the
// game quits.
GameScene.Load();
string l_line;
while (!PlayerLoop.hasQuit && (l_line = Console.ReadLine()) != null)
{
	if (l_line.Trim() != "")
	{
		string l_output = Commands.Run(l_line);
		if (l_output != "")
		{
			Console.WriteLine(l_output);
		}
	}
}
