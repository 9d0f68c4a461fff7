/*
 * Serializable record of an animal's name and unlocked flag.
 */
using System;

[Serializable]
public class Animal_Database {
	public string Name;
	public bool Unlocked;
	// Contructor
	public Animal_Database(string name, bool unlocked) {
		Name = name;
		Unlocked = unlocked;
	}
}
