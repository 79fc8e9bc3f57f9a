/*
 * Static platform flags shared across scenes; overridePlatformData sets them and other components
 * branch on them.
 */
using UnityEngine;

public static class platformData {

public static bool isTouchStatic = false;

public static bool isConsoleStatic = false;
public static bool isPCStatic = false;


public static bool isControllerModeStatic = false;
public static void Start () {
	}
}
