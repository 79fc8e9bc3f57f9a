// Stand-in for the OUYA SDK plug-in (OuyaSDK, OuyaExampleCommon): listener registration, pad input that the
// host sets per player (OuyaHost), and billing that answers unpaid: a purchase request fails and the receipt
// list comes back empty. A paid answer reaches the game only through OuyaHost, by a test's own call.
using System.Collections.Generic;
using UnityEngine;

public static class OuyaSDK
{
	public enum KeyEnum
	{
		NONE, INVALID, UNKNOWN, MENU,
		BUTTON_O, BUTTON_U, BUTTON_Y, BUTTON_A,
		BUTTON_LB, BUTTON_LT, BUTTON_RB, BUTTON_RT,
		BUTTON_L1, BUTTON_L2, BUTTON_R1, BUTTON_R2, BUTTON_L3, BUTTON_R3, BUTTON_START,
		AXIS_LSTICK_X, AXIS_LSTICK_Y, AXIS_RSTICK_X, AXIS_RSTICK_Y, LeftJoystickX, LeftJoystickY,
		BUTTON_DPAD_UP, BUTTON_DPAD_RIGHT, BUTTON_DPAD_DOWN, BUTTON_DPAD_LEFT,
		DPAD_UP, DPAD_RIGHT, DPAD_DOWN, DPAD_LEFT
	}

	public enum OuyaPlayer
	{
		none = 0,
		player1 = 1, player2 = 2, player3 = 3, player4 = 4, player5 = 5, player6 = 6, player7 = 7, player8 = 8,
		player01 = 1, player02 = 2, player03 = 3, player04 = 4, player05 = 5, player06 = 6, player07 = 7, player08 = 8
	}

	public class Purchasable { public string productId; }
	public class Product { public string identifier; }
	public class Receipt { public string identifier; }

	public interface IMenuButtonUpListener { void OuyaMenuButtonUp(); }
	public interface IMenuAppearingListener { void OuyaMenuAppearing(); }
	public interface IPauseListener { void OuyaOnPause(); }
	public interface IResumeListener { void OuyaOnResume(); }

	public interface IGetProductsListener
	{
		void OuyaGetProductsOnSuccess(List<Product> products);
		void OuyaGetProductsOnFailure(int errorCode, string errorMessage);
		void OuyaGetProductsOnCancel();
	}

	public interface IPurchaseListener
	{
		void OuyaPurchaseOnSuccess(Product product);
		void OuyaPurchaseOnFailure(int errorCode, string errorMessage);
		void OuyaPurchaseOnCancel();
	}

	public interface IGetReceiptsListener
	{
		void OuyaGetReceiptsOnSuccess(List<Receipt> receipts);
		void OuyaGetReceiptsOnFailure(int errorCode, string errorMessage);
		void OuyaGetReceiptsOnCancel();
	}

	internal static readonly List<object> listeners = new List<object>();

	static void register(object listener) { if (!listeners.Contains(listener)) listeners.Add(listener); }

	internal static List<T> listenersOf<T>()
	{
		List<T> found = new List<T>();
		foreach (object l in listeners.ToArray()) if (l is T t && (!(l is Object o) || o)) found.Add(t);
		return found;
	}

	public static bool isIAPInitComplete() { return true; }

	/// <summary>The store is not here: every purchase request fails.</summary>
	public static void requestPurchase(Purchasable purchasable)
	{
		foreach (IPurchaseListener l in listenersOf<IPurchaseListener>())
			l.OuyaPurchaseOnFailure(-1, "The store is not available");
	}

	/// <summary>No purchase was ever made here: the receipt list comes back empty.</summary>
	public static void requestReceiptList()
	{
		foreach (IGetReceiptsListener l in listenersOf<IGetReceiptsListener>())
			l.OuyaGetReceiptsOnSuccess(new List<Receipt>());
	}

	public static void registerMenuButtonUpListener(IMenuButtonUpListener listener) { register(listener); }
	public static void registerMenuAppearingListener(IMenuAppearingListener listener) { register(listener); }
	public static void unregisterMenuAppearingListener(IMenuAppearingListener listener) { listeners.Remove(listener); }
	public static void registerPauseListener(IPauseListener listener) { register(listener); }
	public static void unregisterPauseListener(IPauseListener listener) { listeners.Remove(listener); }
	public static void registerResumeListener(IResumeListener listener) { register(listener); }
	public static void unregisterResumeListener(IResumeListener listener) { listeners.Remove(listener); }
	public static void registerGetProductsListener(IGetProductsListener listener) { register(listener); }
	public static void unregisterGetProductsListener(IGetProductsListener listener) { listeners.Remove(listener); }
	public static void registerPurchaseListener(IPurchaseListener listener) { register(listener); }
	public static void unregisterPurchaseListener(IPurchaseListener listener) { listeners.Remove(listener); }
	public static void registerGetReceiptsListener(IGetReceiptsListener listener) { register(listener); }
	public static void unregisterGetReceiptsListener(IGetReceiptsListener listener) { listeners.Remove(listener); }

	internal static void ResetStandIn() { listeners.Clear(); }
}

public class OuyaExampleCommon
{
	public static float GetAxis(OuyaSDK.KeyEnum keyCode, OuyaSDK.OuyaPlayer player)
	{
		return OuyaHost.axes.TryGetValue((player, keyCode), out float v) ? v : 0f;
	}

	public static bool GetButton(OuyaSDK.KeyEnum keyCode, OuyaSDK.OuyaPlayer player)
	{
		return OuyaHost.held.Contains((player, keyCode));
	}

	public static bool GetButtonDown(OuyaSDK.KeyEnum keyCode, OuyaSDK.OuyaPlayer player)
	{
		return OuyaHost.changed.TryGetValue((player, keyCode), out int frame) && frame == Time.frameCount && GetButton(keyCode, player);
	}

	public static bool GetButtonUp(OuyaSDK.KeyEnum keyCode, OuyaSDK.OuyaPlayer player)
	{
		return OuyaHost.changed.TryGetValue((player, keyCode), out int frame) && frame == Time.frameCount && !GetButton(keyCode, player);
	}
}

/// <summary>
/// Host side of the OUYA stand-in (not part of the SDK): pads, the console's pause and menu events, and the
/// store's answers that a test delivers by its own call.
/// </summary>
public static class OuyaHost
{
	internal static readonly HashSet<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum)> held = new HashSet<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum)>();
	internal static readonly Dictionary<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum), int> changed = new Dictionary<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum), int>();
	internal static readonly Dictionary<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum), float> axes = new Dictionary<(OuyaSDK.OuyaPlayer, OuyaSDK.KeyEnum), float>();

	/// <summary>Presses or releases a pad button; Down and Up read true in the next frame only.</summary>
	public static void SetButton(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum key, bool down)
	{
		bool was = held.Contains((player, key));
		if (down) held.Add((player, key)); else held.Remove((player, key));
		if (was != down) changed[(player, key)] = Time.frameCount + 1;
	}

	public static void SetAxis(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum axis, float value) { axes[(player, axis)] = value; }

	public static void Pause() { foreach (var l in OuyaSDK.listenersOf<OuyaSDK.IPauseListener>()) l.OuyaOnPause(); }
	public static void Resume() { foreach (var l in OuyaSDK.listenersOf<OuyaSDK.IResumeListener>()) l.OuyaOnResume(); }

	/// <summary>A test's own call: the store reports a purchase of the product as successful.</summary>
	public static void DeliverPurchaseSuccess(string identifier)
	{
		foreach (var l in OuyaSDK.listenersOf<OuyaSDK.IPurchaseListener>()) l.OuyaPurchaseOnSuccess(new OuyaSDK.Product { identifier = identifier });
	}

	/// <summary>A test's own call: the store lists receipts for these products.</summary>
	public static void DeliverReceipts(params string[] identifiers)
	{
		List<OuyaSDK.Receipt> receipts = new List<OuyaSDK.Receipt>();
		foreach (string id in identifiers) receipts.Add(new OuyaSDK.Receipt { identifier = id });
		foreach (var l in OuyaSDK.listenersOf<OuyaSDK.IGetReceiptsListener>()) l.OuyaGetReceiptsOnSuccess(receipts);
	}

	internal static void ResetStandIn() { held.Clear(); changed.Clear(); axes.Clear(); }
}
