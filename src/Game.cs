/*
 * Shares one static level name across scripts; Program sets it before the loading scene.
 */
using System;

[Serializable]
public class Game
{
	public static string level_name;
}
