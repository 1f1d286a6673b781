/*
 * Holds one static state string, starting as "play", readable anywhere.
 */
using UnityEngine;

public static class gameState
{
	public static string state = "play";

}
