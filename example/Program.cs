/*
 * Builds the screen named by the first argument and prints it, then performs each later argument
 * as an action and prints the screen again. An unknown or missing screen prints the usage and
 * returns 1.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- SCREEN ACTION...
/// </summary>
static class Program {

	static int Main (string[] args) {
		if (args.Length == 0 || !Screens.Build (args[0])) {
			Console.WriteLine ("usage: dotnet run --project example -- SCREEN ACTION...");
			Console.WriteLine ("screens: " + string.Join (", ", Screens.screens.Keys));
			return 1;
		}
		Console.WriteLine (args[0]);
		Console.WriteLine (Screens.Show ());
		foreach (string action in args.Skip (1)) {
			Console.WriteLine ("> " + action);
			if (!Screens.Act (action)) {
				Console.WriteLine ("  nothing on the screen answers " + action);
			}
			// A scene load empties Engine.objects, so there is nothing left to show or act on.
			if (Engine.loadedScene != null) {
				Console.WriteLine ("  scene loaded: " + Engine.loadedScene);
				return 0;
			}
			Console.WriteLine (Screens.Show ());
		}
		return 0;
	}
}
