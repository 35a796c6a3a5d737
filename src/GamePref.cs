/*
 * The static fields hold three integers that any script can read, and they keep their values
 * across scene loads.
 */
using UnityEngine;

public static class GamePref {

	public static  int choosen = 0;
	public static int choosenClothColor;
	public static int previousLevel;


}
