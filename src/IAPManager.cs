/*
 * Runs the game's store and currency screen. It registers six consumable packs with Unity
 * Purchasing, shows their localized prices, and on each completed purchase adds hints or solves to
 * counts kept in PlayerPrefs and reports a GameAnalytics business event. Start loads the counts
 * and starts purchasing and Heyzap. Update then re-reads the counts every frame to refresh the
 * labels, toggles the rewarded-ad button and sets PlayMaker tutorial variables for certain levels.
 * Buy calls answer asynchronously through ProcessPurchase or OnPurchaseFailed, and they need
 * OnInitialized to have set controller first.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;

// Deriving from IStoreListener enables this class to receive messages from Unity Purchasing.
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Both are set only in OnInitialized; IsInitialized treats purchasing as ready only when both
    /// are non-null.
    /// </summary>
    private IStoreController controller;
    private IExtensionProvider extensions;
    /// <summary>
    /// In-memory copies of the counts stored under PlayerPrefs keys "1" (hints) and "2" (solves),
    /// reloaded in Start and on every Update.
    /// </summary>
    public int hints;
    public int solves;
    /// <summary>
    /// Price labels that OnInitialized fills from prices[0] through prices[5] in turn.
    /// </summary>
    public UILabel txt1;
    public UILabel txt2;
    public UILabel txt3;
    public UILabel txt4;
    public UILabel txt5;
    public UILabel txt6;

    public UILabel hintLabel;
    public UILabel hintNameLabel;
    public UILabel hintBuyLabel;
    public UILabel solveLabel;
    public UILabel solveNameLabel;
    public UILabel solveBuyLabel;
    public static int screenID;
    public string levelIDN;

    public GameObject AdsBtn;

    public GameObject UpMsg;

    public GameObject tut1;

	private GameAnalyticsSDK.GA_Progression.GAProgressionStatus complete;

	/// <summary>
	/// Filled in OnInitialized in the order of controller.products.all, with only products that are
	/// available to purchase taking a slot.
	/// </summary>
	public static string[] prices= new string[6]; //line for price
	private static string kProductIDConsumable = "consumable";
	public static string currency = "USD";
	public static int screenStat=1;
	/// <summary>
	/// Static counter for spawnMsg; being static, it is shared by every IAPManager instance.
	/// </summary>
	public static int letterCount=0;
	public Sprite[] mySprites;
	private SpriteRenderer renderer; 

	void Start ()
	{
		// Sets the PlayMaker global ExitGameID to 0 and the global screenID to 1 when this
		// component starts.
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("ExitGameID").Value = 0;
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("screenID").Value = 1;
  

		// PlayerPrefs.GetInt returns 0 for a missing key, so a first launch starts with no hints
		// and no solves.
		hints = PlayerPrefs.GetInt("1");
		solves = PlayerPrefs.GetInt("2");
		
		Debug.Log ("Hints: " + PlayerPrefs.GetInt ("1"));
		Debug.Log ("Solves: " + solves);
	// controller is still null on the first Start, so purchasing setup is requested once per
	// instance.
	if (controller == null) {
			InitializePurchasing();
		}

		// The first rewarded ad is fetched up front so that HZIncentivizedAd.IsAvailable can
		// become true; Update uses that to show AdsBtn.
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZIncentivizedAd.Fetch();
    }

    void OnApplicationQuit()
    {


        Debug.Log("Application Quit");

        // Schedules two reminders with ids 1 and 2, at 24 hours and 72 hours (24*3) after the app
        // quits.
        int Day1 = 1;
        string Day1Title = "Interesting Fact";
        string Day1Msg = "After finishing all the levels in Word Bridge, you will become 10 times smarter! Well not really, but come play anyway :-)";
        TimeSpan time1 = new TimeSpan(24, 00, 00);  //1 is 1Day
        LocalNotification.SendNotification(Day1, time1, Day1Title, Day1Msg);

        int Day3 = 2;
        string Day3Title = "Many levels to go";
        string Day3Msg = "Challenge you to finish " + "Puzzle Pack 1";
        TimeSpan time2 = new TimeSpan(24*3, 00, 00);
        LocalNotification.SendNotification(Day3, time2, Day3Title, Day3Msg);

    }


        public void showVideoAd()
    {


        Debug.Log("Show Video Ad");
        // Acts only when an ad is ready. It shows the ad, fetches the next one, and credits one
        // hint right after Show is called, writing PlayerPrefs first and reading it back so the
        // field and the stored value match.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {       
        
            Heyzap.HZIncentivizedAd.Show();
            Heyzap.HZIncentivizedAd.Fetch();

            PlayerPrefs.SetInt("1", hints + 1);
            hints = PlayerPrefs.GetInt("1");

            hintLabel.text = ": " + PlayerPrefs.GetInt("1");
        }
        
    }
	public void openURL()
	{
        Application.OpenURL("market://details?id=com.lannetra.wb");
    }
    private void sendLevelName()
    {
        // Reads the PlayMaker global LevelID and sends an Analytics custom event whose name
        // includes the level, with the id also in its parameters.
        levelIDN = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value;

		var prog = new Dictionary<string, object>();
		prog.Add("levelID", levelIDN);
		Analytics.CustomEvent("Level: "+levelIDN, prog);

    }

	public void ShowPopUp()
	{
		tut1.SetActive (true);
	}
    public void tutorial1()
    {
        tut1.SetActive(true);
    }
    void Update()
    {
        // These checks run every frame. tut10ID is set only for Lang ID 0 on level 1_1_1_10.
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 0 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "1_1_1_10")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut10ID").Value = "1_1_1_10";
		}
        

        // Lang ID n (0 to 5) pairs with level prefix n+1. For example, Lang ID 2 on level
        // "3_1_1_3" sets tut2ID to "3_1_1_3". Nothing here clears the value again.
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 0 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "1_1_1_3")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value = "1_1_1_3";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 1 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "2_1_1_3")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value = "2_1_1_3";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 2 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "3_1_1_3")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value = "3_1_1_3";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 3 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "4_1_1_3")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value = "4_1_1_3";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 4 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "5_1_1_3")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value = "5_1_1_3";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 5 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "6_1_1_3")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut2ID").Value = "6_1_1_3";
        }




        // The same pairing for the fourth level of each language sets tut3ID; for example, Lang ID
        // 5 on "6_1_1_4" writes "6_1_1_4".
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 0 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "1_1_1_4")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut3ID").Value = "1_1_1_4";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 1 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "2_1_1_4")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut3ID").Value = "2_1_1_4";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 2 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "3_1_1_4")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut3ID").Value = "3_1_1_4";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 3 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "4_1_1_4")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut3ID").Value = "4_1_1_4";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 4 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "5_1_1_4")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut3ID").Value = "5_1_1_4";
        }
        if (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("Lang ID").Value == 5 && HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value == "6_1_1_4")
        {
            HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("tut3ID").Value = "6_1_1_4";
        }




		// Reloading from PlayerPrefs every frame picks up changes written by ProcessPurchase,
		// showVideoAd or any other writer of these keys.
		hints = PlayerPrefs.GetInt("1");
		solves = PlayerPrefs.GetInt("2");
		
		// A count of zero or below blanks the count and name labels and shows the buy prompt;
		// otherwise it shows ": 10" style counts and hides the prompt.
		if (hints<=0)
		{
			hintLabel.text= " ";
			hintNameLabel.text= " ";
			hintBuyLabel.text= "Buy Hints";
		}
		else
		{
			hintLabel.text = ": "+hints;
			hintNameLabel.text= "Hint";
			hintBuyLabel.text= " ";
		}

 
		if (solves<=0)
		{
			solveLabel.text= " ";
			solveNameLabel.text= " ";
			solveBuyLabel.text= "Buy Solves";
		}
		else
		{
			solveLabel.text = ": "+solves;
			solveNameLabel.text= "Solve";
			solveBuyLabel.text= " ";
		}




        // The labels are already refreshed by this point. If Heyzap consumes the back press, the
        // method returns early, and AdsBtn keeps last frame's state.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Heyzap.HeyzapAds.OnBackPressed())
            {
                return;
            }

        }


            // Keeps the ad button visible only while a rewarded ad is loaded.
            if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            AdsBtn.SetActive(true);
        }
        else { AdsBtn.SetActive(false); }


    }


    public void spawnMsg() 
    {
        letterCount++;
        // The panel appears on every 12th call. The counter resets to 0 when it does, so calls 12,
        // 24, 36 and so on each trigger it.
        if (letterCount >= 12)
        {
            Debug.Log("Message Received");
            UpMsg.SetActive(true);
            // Slides the panel to local y 517 over 0.4 s.
            iTween.MoveTo(UpMsg, iTween.Hash("y", 517, "time", .4f, "islocal", true, "looptype", "none", "easeType", "easeInOutQuad"));
            letterCount = 0;
            // Invoke looks up the method by name, so renaming SwitchOff or disableMsg silently
            // breaks this chain.
            Invoke("SwitchOff", 3);
        }

    }

    public void SwitchOff()
    {
        Debug.Log("Off");
        // Slides the panel back to local y 623, then deactivates it 3 s later. From the 12th call,
        // the panel is shown for 3 s before it starts to leave.
        iTween.MoveTo(UpMsg, iTween.Hash("y", 623, "time", .4f, "islocal", true, "looptype", "none", "easeType", "easeInOutQuad"));
        Invoke("disableMsg",3);
    }
  
    public void disableMsg()
    {
        UpMsg.SetActive(false);
    }
    public void InitializePurchasing() 
    {
        // Each pack is registered as a consumable under the same id for both the Apple and Google
        // stores. ProcessPurchase and the Buy methods must use these exact strings.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        builder.AddProduct("com.lannetra.wb.hints.small", ProductType.Consumable, new IDs{{ "com.lannetra.wb.hints.small", AppleAppStore.Name},{ "com.lannetra.wb.hints.small", GooglePlay.Name},});
        builder.AddProduct("com.lannetra.wb.hints.medium", ProductType.Consumable, new IDs{ { "com.lannetra.wb.hints.medium", AppleAppStore.Name }, {"com.lannetra.wb.hints.medium", GooglePlay.Name }, });
        builder.AddProduct("com.lannetra.wb.hints.large", ProductType.Consumable, new IDs{ { "com.lannetra.wb.hints.large", AppleAppStore.Name }, {"com.lannetra.wb.hints.large", GooglePlay.Name }, });
        builder.AddProduct("com.lannetra.wb.solve.small", ProductType.Consumable, new IDs { { "com.lannetra.wb.solve.small", AppleAppStore.Name }, {"com.lannetra.wb.solve.small", GooglePlay.Name }, });
        builder.AddProduct("com.lannetra.wb.solve.medium", ProductType.Consumable, new IDs { { "com.lannetra.wb.solve.medium", AppleAppStore.Name }, {"com.lannetra.wb.solve.medium", GooglePlay.Name }, });
        builder.AddProduct("com.lannetra.wb.solve.large", ProductType.Consumable, new IDs { { "com.lannetra.wb.solve.large", AppleAppStore.Name }, {"com.lannetra.wb.solve.large", GooglePlay.Name },});

        // Setup is asynchronous and reports back through OnInitialized or OnInitializeFailed;
        // controller stays null until success.
        UnityPurchasing.Initialize(this, builder);

    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return controller != null && extensions != null;
    }



    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

		// Storing these references is what makes IsInitialized return true.
		this.controller = controller;
		this.extensions = extensions;


		int i = 0;

		// Iterate over all Products:
		Debug.Log("Available items:");
		// i counts only available products. Three available products, for example, fill prices[0]
		// through prices[2].
		foreach (var item in controller.products.all)
		{
			if (item.availableToPurchase)
			{
				prices[i] = item.metadata.localizedPriceString; i++;

					 Debug.Log("price " + prices);

				Debug.Log(string.Join(" - ",
					new[]
					{
						item.metadata.localizedTitle,
						item.metadata.localizedDescription, 
						item.metadata.isoCurrencyCode,
						item.metadata.localizedPrice.ToString(),
						item.metadata.localizedPriceString
					}));



			}
		}

		// Logs every slot, including any that were not filled in this pass.
		for (int j = 0; j <prices.Length; j++)
		{
			Debug.Log("a " + prices[j]);
		}

         // The six labels follow the order in which the store listed its products, not the order
         // in which InitializePurchasing added them.
         txt1.text = prices[0];
		 txt2.text = prices[1];
		 txt3.text = prices[2];
	     txt4.text = prices[3];
		 txt5.text = prices[4];
		 txt6.text = prices[5];

		Debug.Log("Initialized");
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Only logs the reason, so IsInitialized stays false and BuyProductID and RestorePurchases
        // report "Not initialized".
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        // Logs the store-specific id of the failed product together with the failure reason.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", i.definition.storeSpecificId, p));
    }

    /// <summary>
    /// Wired to a UI button. On success, ProcessPurchase adds 10 hints.
    /// </summary>
    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        controller.InitiatePurchase("com.lannetra.wb.hints.small");
    }
    /// <summary>
    /// Checks that purchasing is initialized and the product is sellable before buying, and logs
    /// any exception instead of letting it propagate.
    /// </summary>
    void BuyProductID(string productId)
    {
        try
        {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = controller.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                    controller.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }

            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }
   

    /// <summary>
    /// On success, ProcessPurchase adds 30 hints.
    /// </summary>
    public void BuyConsumableHintsMedium()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        controller.InitiatePurchase("com.lannetra.wb.hints.medium");
    }

    /// <summary>
    /// On success, ProcessPurchase adds 75 hints.
    /// </summary>
    public void BuyConsumableHintsLarge()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        controller.InitiatePurchase("com.lannetra.wb.hints.large");
    }

    /// <summary>
    /// On success, ProcessPurchase adds 2 solves.
    /// </summary>
    public void BuyConsumableSolveSmall()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        controller.InitiatePurchase("com.lannetra.wb.solve.small");
    }


    /// <summary>
    /// On success, ProcessPurchase adds 6 solves.
    /// </summary>
    public void BuyConsumableSolveMedium()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        controller.InitiatePurchase("com.lannetra.wb.solve.medium");
    }

    /// <summary>
    /// On success, ProcessPurchase adds 15 solves.
    /// </summary>
    public void BuyConsumableSolveLarge()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        controller.InitiatePurchase("com.lannetra.wb.solve.large");
    }



	/// <summary>
	/// Each branch matches the product id with an ordinal comparison. It adds the pack size to the
	/// current count, saves and re-reads it, updates the label, reads LevelID and reports a fixed
	/// USD business event. For example, with 5 hints a small hint pack stores 15 under key "1".
	/// Every id, including ones no branch matches, is marked Complete.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	 {

		// hints is current here because Update reloads it from PlayerPrefs every frame.
		if (String.Equals(args.purchasedProduct.definition.id, "com.lannetra.wb.hints.small", StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("1",hints+10);
			hints = PlayerPrefs.GetInt("1");
			hintLabel.text = ": "+PlayerPrefs.GetInt("1");

            levelIDN = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value;
            Debug.Log("Level ID: "+levelIDN);

            GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay ("USD", 99, "Hint", "10 Hint Pack", levelIDN, null, null);

        }

		if (String.Equals(args.purchasedProduct.definition.id, "com.lannetra.wb.hints.medium", StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("1",hints+30);
			hints = PlayerPrefs.GetInt("1");
			hintLabel.text = ": "+PlayerPrefs.GetInt("1");

            levelIDN = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value;


            GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay ("USD", 299, "Hint", "30 Hint Pack", levelIDN, null, null);

		}
		
		if (String.Equals(args.purchasedProduct.definition.id, "com.lannetra.wb.hints.large", StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("1",hints+75);
			hints = PlayerPrefs.GetInt("1");
			hintLabel.text = ": "+PlayerPrefs.GetInt("1");

            levelIDN = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value;


            GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay ("USD", 599, "Hint", "75 Hint Pack", levelIDN, null, null);

		}



		// Solve packs write key "2", adding 2, 6 or 15 solves for small, medium and large.
		if (String.Equals(args.purchasedProduct.definition.id, "com.lannetra.wb.solve.small", StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("2",solves+2);
			solves = PlayerPrefs.GetInt("2");
			solveLabel.text = ": "+PlayerPrefs.GetInt("2");

            
			levelIDN = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value;

		GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay ("USD", 99, "Solve", "2 Solve Pack", levelIDN, null, null);

		}



		// Or ... a consumable product has been purchased by this user.
		if (String.Equals(args.purchasedProduct.definition.id, "com.lannetra.wb.solve.medium", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			PlayerPrefs.SetInt("2",solves+6);
			solves = PlayerPrefs.GetInt("2");
			solveLabel.text = ": "+PlayerPrefs.GetInt("2");



            levelIDN = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value;

            GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay ("USD", 299, "Solve", "6 Solve Pack", levelIDN, null, null);

		}


		if (String.Equals(args.purchasedProduct.definition.id, "com.lannetra.wb.solve.large", StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			PlayerPrefs.SetInt("2",solves+15);
			solves = PlayerPrefs.GetInt("2");
			solveLabel.text = ": "+PlayerPrefs.GetInt("2");




            levelIDN = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmString("LevelID").Value;

            GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay ("USD", 599, "Solve", "15 Solve Pack", levelIDN, null, null);

		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}


    /// <summary>
    /// Needs purchasing to be initialized. Restoration runs only on iPhone and macOS players, and
    /// any restored products arrive through ProcessPurchase.
    /// </summary>
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            // Stops before reaching extensions, which is still null when initialization has not
            // completed.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = extensions.GetExtension<IAppleExtensions>();
            
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
	public enum status {
		Completed = 0,
		Unfinished = 1
	}
}
