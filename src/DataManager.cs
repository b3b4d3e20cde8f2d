/*
 * Writes GameManager's hint count and last video time as two key=value lines to progress.txt in
 * the persistent data folder.
 */
using System;
using System.IO;
using UnityEngine;

public static class DataManager {

	// Writes the progress that the ads change.
	public static void Save () {
		// Invariant formatting writes LastTimeVideo with a dot as its decimal separator, whatever
		// the current culture.
		File.WriteAllText (Path.Combine (Application.persistentDataPath, "progress.txt"), FormattableString.Invariant (
			$"AvailableHints={GameManager.instance.AvailableHints}\nLastTimeVideo={GameManager.instance.LastTimeVideo}\n"));
	}
}
