/*
 * Tracks whether the full game has been bought through the OUYA store and unlocks it. Awake
 * registers this object with OuyaSDK for menu, pause, resume, product, purchase and receipt
 * callbacks, and OnDestroy unregisters all six. A purchase request and an ownership check both end
 * in a receipt-list request, and the receipt callback calls unlockGame when a receipt carries the
 * full-purchase identifier. unlockGame stores 1 under ownedID in PlayerPrefs, so Start can unlock
 * on later runs without asking the store; it uses gameManager, which Start looks up by the
 * "gameManager" tag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class IAP_Level :  MonoBehaviour , OuyaSDK.IMenuAppearingListener, OuyaSDK.IPauseListener, OuyaSDK.IResumeListener, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener {
	m_gameManager gameManager;
	public string ownedID = "autoUpdate";
	public bool gameIsOwned;
	public int checkCount;
	public bool IAPInit;
	
	//IAP
	//test the damn thing
	private bool m_debugIapTestMode = false;
	
	//IAP
	//make this true for actual rules
    private bool m_getIapTestMode = false;

    // products to sell to the user
    private List<OuyaSDK.Product> m_products = new List<OuyaSDK.Product>();
    private List<OuyaSDK.Receipt> m_receipts = new List<OuyaSDK.Receipt>();
	
	
    public void OuyaMenuAppearing()
    {
        Debug.Log(MethodBase.GetCurrentMethod().ToString());
    }

    public void OuyaOnPause()
    {
	    Debug.Log(MethodBase.GetCurrentMethod().ToString());
    }

    public void OuyaOnResume()
    {
        Debug.Log(MethodBase.GetCurrentMethod().ToString());
    }
	
	/// <summary>
	/// Sends one receipt request at once and then starts the retry loop, which sends another
	/// straight away, so the first call issues two requests.
	/// </summary>
	public void continousCheck(){
	
	checkIfGameOwned();
	keepChecking();
	}
	
	/// <summary>
	/// Resends the receipt request every 0.5 seconds until gameIsOwned turns true or checkCount
	/// reaches 10; checkCount is not reset here, so later calls after 10 attempts stop at once.
	/// </summary>
	public void keepChecking(){
	//checks 10 times at 0.5 seconds
	if(!gameIsOwned){
		if(checkCount < 10){
			checkIfGameOwned();
			Invoke("keepChecking",0.5f);
			checkCount++;
		}
	}
	}

    void Start() {
	// Throws if no object has the tag or it lacks m_gameManager, and must run before unlockGame,
	// which uses gameManager.
	gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
	gameIsOwned = false;
	// GetInt returns 0 for a missing key, so only a 1 stored by an earlier unlockGame skips the
	// store.
	if(PlayerPrefs.GetInt(ownedID) == 1){
		
			unlockGame();
		}
	
	}

    void Awake()
    {
        OuyaSDK.registerMenuAppearingListener(this);
        OuyaSDK.registerPauseListener(this);
        OuyaSDK.registerResumeListener(this);
        OuyaSDK.registerGetProductsListener(this);
        OuyaSDK.registerPurchaseListener(this);
        OuyaSDK.registerGetReceiptsListener(this);
    }

    void OnDestroy()
    {
        OuyaSDK.unregisterMenuAppearingListener(this);
        OuyaSDK.unregisterPauseListener(this);
        OuyaSDK.unregisterResumeListener(this);
        OuyaSDK.unregisterGetProductsListener(this);
        OuyaSDK.unregisterPurchaseListener(this);
        OuyaSDK.unregisterGetReceiptsListener(this);
    }

    //show on a button in game.
    public void requestFullGamePurchase()
    {
	
	
        // This id must match the identifier checked in OuyaPurchaseOnSuccess and
        // OuyaGetReceiptsOnSuccess.
        OuyaSDK.Purchasable polarityFullPurchase = new OuyaSDK.Purchasable() { productId = "polarityFullPurchase" };
		
        OuyaSDK.requestPurchase(polarityFullPurchase);
        OuyaSDK.requestReceiptList();
    }
	
	public void checkIfGameOwned(){
		OuyaSDK.requestReceiptList();
	}

	public void unlockGame(){
		PlayerPrefs.SetInt(ownedID,1);
		gameIsOwned = true;
		gameManager.setNextLevelButton();
	
	}

    #region IGetProductsListener
    public void OuyaGetProductsOnSuccess(List<OuyaSDK.Product> products)
    {
    
	// Replaces the cached list on each success, so it holds only the latest response.
	m_products.Clear();

        foreach (OuyaSDK.Product product in products)
        {
            m_products.Add(product);
        }
	
	
    }

    public void OuyaGetProductsOnCancel()
    { }

    public void OuyaPurchaseOnCancel()
    { }

    public void OuyaGetReceiptsOnCancel()
    { }


    public void OuyaGetProductsOnFailure(int errorCode, string errorMessage)
    {
        Debug.LogError(string.Format("OuyaGetProductsOnFailure: error={0} errorMessage={1}", errorCode, errorMessage));
      
    }

    #endregion

    #region IPurchaseListeners
    public void OuyaPurchaseOnSuccess(OuyaSDK.Product product)
    {
        // A successful purchase does not unlock by itself; it triggers a receipt fetch, and the
        // unlock happens in OuyaGetReceiptsOnSuccess.
        if (product.identifier == "polarityFullPurchase")
        {
		OuyaSDK.requestReceiptList();
        
		}
    }

    #region IPurchaseListener
    public void OuyaPurchaseOnFailure(int errorCode, string errorMessage)
    {}
    #endregion
    #endregion

    #region IGetReceiptsListener
    public void OuyaGetReceiptsOnSuccess(List<OuyaSDK.Receipt> receipts)
    {
        
		m_receipts.Clear();
        foreach (OuyaSDK.Receipt receipt in receipts)
        {
		// Any matching receipt unlocks; several matches call unlockGame several times, which
		// rewrites the same state.
		if (receipt.identifier == "polarityFullPurchase"){
		unlockGame();
		}

        }
    }

    public void OuyaGetReceiptsOnFailure(int errorCode, string errorMessage)
    {
	// A failed receipt fetch asks again immediately, with no delay or attempt limit.
	checkIfGameOwned();
        Debug.LogError(string.Format("OuyaGetReceiptsOnFailure: error={0} errorMessage={1}", errorCode, errorMessage));
    }
    #endregion

	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.K))
		{
		}
	}
}
