/*
 * Tracks whether the full game and the first expansion are owned, through OUYA purchase and
 * receipt callbacks plus flags kept in PlayerPrefs. Awake registers this component for every OUYA
 * listener it implements and OnDestroy unregisters them. Start unlocks from the saved flags, or
 * unconditionally on PC; Update waits for IAP initialization and then requests receipts once.
 * Receipt and purchase callbacks match product ids and call unlockGame or unlockExpansion1, which
 * save the flag and update the level nodes.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

public class CL_IAPManager : MonoBehaviour 
 	, OuyaSDK.IMenuAppearingListener
 	, OuyaSDK.IPauseListener
 	, OuyaSDK.IResumeListener
 	, OuyaSDK.IGetProductsListener
	, OuyaSDK.IPurchaseListener
	, OuyaSDK.IGetReceiptsListener
{
	public string ownedID			= "autoUpdate";
	public string expansion1OwnedID	= "expansion1Owned";
	public UILabel debugText;
	
	public bool gameIsOwned;
	public bool expansion1isOwned;
	
	public int  seenUnlock;
	public levelNodeManager levelNodeManager;
	public GameObject buyFullGameButton;
	
	public CL_MenuHandler mainMenuHandler;
	public int checkCount;
	
	public bool IAPInit;
	
	private bool m_debugIapTestMode = false;
	private bool m_getIapTestMode = false;

	private List<OuyaSDK.Product> m_products = new List<OuyaSDK.Product>();
	private List<OuyaSDK.Receipt> m_receipts = new List<OuyaSDK.Receipt>();

	//--------------------------- OUYA Listeners ----------------------------

	public void OuyaMenuAppearing () 
	{
		Debug.Log (((MethodBase)System.Reflection.MethodBase.GetCurrentMethod()).ToString ());
	}
	
	public void OuyaOnPause ()
	{
		Debug.Log (((MethodBase)System.Reflection.MethodBase.GetCurrentMethod()).ToString ());
	}
	
	public void OuyaOnResume ()
	{
		Debug.Log (((MethodBase)System.Reflection.MethodBase.GetCurrentMethod()).ToString ());
	}

	public void OuyaGetProductsOnCancel()
	{
	}
	
	public void OuyaPurchaseOnCancel()
	{
	}

	public void OuyaGetReceiptsOnCancel()
	{
	}

	public void continousCheck ()
	{
		checkIfGameOwned();
		keepChecking();
	}
	
	public void keepChecking ()
	{
		// checkCount is never reset, so at most 10 delayed checks, 0.5 seconds apart, run across
		// all calls, stopping early once a receipt marks the game owned; with the call in
		// continousCheck, the first pass sends two receipt requests back to back.
		if(!gameIsOwned && checkCount < 10)
		{
			checkIfGameOwned();
			Invoke("keepChecking", 0.5f);
			checkCount++;
		}
	}
	
	void Start () 
	{
		seenUnlock = PlayerPrefs.GetInt("seenUnlock");
		gameIsOwned = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts locked unless
		// running on PC.
		if(PlayerPrefs.GetInt(ownedID) == 1 || platformData.isPCStatic)
		{
			unlockGame();
		}
		if(PlayerPrefs.GetInt(expansion1OwnedID) == 1 || platformData.isPCStatic)
		{
			unlockExpansion1();
		}
	} 

	void Awake() 
	{
		OuyaSDK.registerMenuAppearingListener( this );
		OuyaSDK.registerPauseListener(this);
		OuyaSDK.registerResumeListener(this);
		OuyaSDK.registerGetProductsListener(this);
		OuyaSDK.registerPurchaseListener(this);
		OuyaSDK.registerGetReceiptsListener(this);
	}

	void OnDestroy()
	{
		OuyaSDK.unregisterMenuAppearingListener( this );
		OuyaSDK.unregisterPauseListener(this);
		OuyaSDK.unregisterResumeListener(this);
		OuyaSDK.unregisterGetProductsListener(this);
		OuyaSDK.unregisterPurchaseListener(this);
		OuyaSDK.unregisterGetReceiptsListener(this);
	}

	public void requestBuyExpansion1()
	{		
		OuyaSDK.Purchasable expansion1Purchase 			= new OuyaSDK.Purchasable() { productId = "polarityExpansion1Purchase" };
		
		OuyaSDK.requestPurchase (expansion1Purchase);
		OuyaSDK.requestReceiptList ();
	}	
	
	public void requestFullGamePurchase()
	{	
		Debug.Log ("full game requested");
		OuyaSDK.Purchasable fullGamePurchase 	= new OuyaSDK.Purchasable() { productId = "polarityFullPurchase" };
		OuyaSDK.requestPurchase (fullGamePurchase);
		OuyaSDK.requestReceiptList ();
	}
	
	public void checkIfGameOwned ()
	{
		OuyaSDK.requestReceiptList ();
	}
	
	/// <summary>
	/// Persists ownership, unlocks the level nodes, gives menu focus back to the main menu handler
	/// and removes the buy button; receipt handling can call it once per matching receipt.
	/// </summary>
	public void unlockGame ()
	{
		PlayerPrefs.SetInt(ownedID, 1);
		levelNodeManager.nowUnlockTheGame();
		gameIsOwned = true;
		mainMenuHandler.setAsActive();
		Destroy (buyFullGameButton);
	}
	
	public void unlockExpansion1 ()
	{
		PlayerPrefs.SetInt(expansion1OwnedID, 1);
		levelNodeManager.nowUnlockExpansion1();
		expansion1isOwned 	= true;
	}

	public void dealWithNotification ()
	{
		// seenUnlock is read from PlayerPrefs only in Start, so the message is skipped in later
		// sessions, though repeated calls within the same session still show it again.
		if(seenUnlock != 5)
		{
			showUnlockedMessage();
			PlayerPrefs.SetInt("seenUnlock", 5);
		}
	}
	
	public void showUnlockedMessage ()
	{
		debugText.text = "FULL GAME UNLOCKED!";
		// Cleared after 3 seconds through Invoke, which counts scaled time.
		Invoke("hideUnlockedMessage", 3);
	}
	
	public void hideUnlockedMessage ()
	{
		debugText.text = string.Empty;
	}
	
	public void OuyaGetProductsOnSuccess( List<OuyaSDK.Product> products )
	{
		m_products.Clear();
		
		foreach (OuyaSDK.Product p in products)
		{
			m_products.Add(p);
		}
	}
	
	public void OuyaGetProductsOnFailure( int errorCode, string errorMessage )
	{
		Debug.LogError( string.Format( "OuyaGetProductsOnFailure: error={0} errorMessage={1}", errorCode, errorMessage ) );
	}
	
	public void OuyaPurchaseOnSuccess (OuyaSDK.Product product)
	{
		// Ids other than the two known products are ignored.
		if(product.identifier == "polarityFullPurchase")
		{
			unlockGame();
		}
		else if(product.identifier == "polarityExpansion1Purchase")
		{
			unlockExpansion1();
		}
	}
	
	public void OuyaPurchaseOnFailure( int errorCode, string errorMessage )
	{
		debugText.text = string.Format( "OuyaPurchaseOnFailure: error={0} errorMessage={1}", errorCode, errorMessage );
	}
	
	// Get Receipts
	
	public void OuyaGetReceiptsOnSuccess( List<OuyaSDK.Receipt> receipts )
	{
		m_receipts.Clear();
		Debug.Log("GOT RECEIPTS");
		foreach (OuyaSDK.Receipt r in receipts)
		{
			if(r.identifier == "polarityFullPurchase")
			{
				unlockGame();
			}
			else if(r.identifier == "polarityExpansion1Purchase")
			{
				debugText.text = "RISE OF LINUS (DLC) UNLOCKED!";
				unlockExpansion1();
				Debug.Log ("GOT EXPANSION");
			}
		}
	}
	
	public void OuyaGetReceiptsOnFailure( int errorCode, string errorMessage )
	{
		// Each failure immediately sends another receipt request before logging the error.
		checkIfGameOwned();
		Debug.LogError( string.Format( "OuyaGetReceiptsOnFailure: error={0} errorMessage={1}", errorCode, errorMessage ) );
	}
	
	// -------------------------------------- END LISTENERS -------------------------------------------------	
	void Update () 
	{
		// Polls until the OUYA IAP setup reports complete, then asks for receipts once; IAPInit
		// stops further polling, and the poll is skipped entirely when the game is already owned,
		// such as after a saved unlock in Start.
		if(!IAPInit && !gameIsOwned)
		{
			if(OuyaSDK.isIAPInitComplete ())
			{
				IAPInit = true;
				OuyaSDK.requestReceiptList ();
			}
			
		}
		
		// In development builds the L key unlocks the expansion directly.
		if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.L))
		{
			unlockExpansion1();
		}
	}
}
