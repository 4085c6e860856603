// Starts the game at its main menu and reads typed commands, one a line (see README.md).
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host host = new Host(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!host.Do(line)) Console.WriteLine("Commands: wait SECONDS, space, swipe DX DY SECONDS, click NAME, play [LEVELID], store");
		}
		PlayerPrefs.Save();
	}
}
