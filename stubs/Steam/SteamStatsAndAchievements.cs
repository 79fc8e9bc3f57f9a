// Stand-in for the game's Steam achievements component (built on Steamworks.NET, not here). There is no Steam:
// each method records its achievement as unlocked, and the host reads the record.
using System.Collections.Generic;
using UnityEngine;

public class SteamStatsAndAchievements : MonoBehaviour
{
	/// <summary>The achievements unlocked so far, by the name of the method that unlocked them.</summary>
	public static readonly List<string> unlocked = new List<string>();

	void record(string achievement) { if (!unlocked.Contains(achievement)) unlocked.Add(achievement); }

	public void unlockFirstCoop() { record("unlockFirstCoop"); }
	public void unlockFinCoop() { record("unlockFinCoop"); }
	public void unlockFinBonus() { record("unlockFinBonus"); }
	public void unlockFinSingle() { record("unlockFinSingle"); }
	public void unlockSmallData() { record("unlockSmallData"); }
	public void unlockMediumData() { record("unlockMediumData"); }
	public void unlockLargeData() { record("unlockLargeData"); }
	public void jumpPadUsed() { record("jumpPadUsed"); }

	internal static void ResetStandIn() { unlocked.Clear(); }
}
