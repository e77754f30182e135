/*
 * Keeps one static login flag any script can read or set.
 */
using System;

[Serializable]
public class GameVars
{
	public static bool isLoggedIn;
}
