// Starts the game at its main menu and reads typed commands, one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// The numbers read as on a phone set to English.
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
		Host host = new Host(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!host.Do(line)) Console.WriteLine("Commands: wait SECONDS, space, swipe DX DY SECONDS, click NAME, play [LEVELID], store");
		}
		PlayerPrefs.Save();
	}
}
