/*
 * Runs an in-game store screen on Unity IAP: it registers the fixed list of consumable products,
 * shows each product's localized price on its UI label and copies the numeric prices into
 * GameControll for later cost reporting. A purchase starts with UI calls to setItem and setCant,
 * which fill two static fields, followed by sell(). ProcessPurchase then rewards the player only
 * if the delivered product id matches the stored item. Rewards are written to PlayerPrefs as
 * coins, power-up counts, unlimited-lives time, a DLC counter and promo flags, and the coin
 * displays and promo objects are then updated. Update keeps a layout fitter refreshed whenever the
 * attached window opens or closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Object = System.Object;
public class SellItemIAP_Promo : MonoBehaviour, IStoreListener
{
    
    /// <summary>
    /// Null until OnInitialized stores it. IsInitialized and BuyProductID depend on it, so
    /// purchases can't start before the store callback has run.
    /// </summary>
    private IStoreController m_StoreController;          
    private IExtensionProvider m_StoreExtensionProvider; 

    /// <summary>
    /// Static, so one value is shared by every instance of this component: the id of the product
    /// being bought. ProcessPurchase grants rewards only when the delivered product id equals this
    /// string by ordinal comparison.
    /// </summary>
    public static string item = null;
    /// <summary>
    /// Static coin amount credited on the next matching purchase. Values of 700 or more also turn
    /// on unlimited lives in ProcessPurchase.
    /// </summary>
    public static int cant;
    /// <summary>
    /// Replaced in ProcessPurchase by the text found under the "CoinsTxt" tag, so whatever setCoins
    /// stored is overwritten after a purchase.
    /// </summary>
    private UnityEngine.UI.Text coins;

    
    public GameObject unlimitedLives;
    public GameObject Lives;

    
    /// <summary>
    /// Price labels filled from store metadata. pack1Win and its old-price label may be absent,
    /// because every use of pack1Win is null-checked.
    /// </summary>
    public UnityEngine.UI.Text pack1;
    public UnityEngine.UI.Text pack1Win;
    public UnityEngine.UI.Text pack1Old;
    public UnityEngine.UI.Text pack2;
    public UnityEngine.UI.Text pack3;
    public UnityEngine.UI.Text pack4;
    public UnityEngine.UI.Text bundle1;

    /// <summary>
    /// These old-price labels and offer images for bundles 2 and 4 are hidden at the end of
    /// OnInitialized. bundle1oldPrice, offerImg1 and the bundle 1/3 extras are not touched here.
    /// </summary>
    public UnityEngine.UI.Text bundle1oldPrice;
    public GameObject offerImg1;
    public UnityEngine.UI.Text bundle2;
    public UnityEngine.UI.Text bundle2oldPrice;
    public GameObject offerImg2;
    public UnityEngine.UI.Text bundle3;
    public UnityEngine.UI.Text bundle4;
    public UnityEngine.UI.Text bundle4oldPrice;
    public GameObject offerImg4;
    public UnityEngine.UI.Text coins1;
    public GameObject imgCons1;
    public UnityEngine.UI.Text coins2;
    public UnityEngine.UI.Text coins3;
    public UnityEngine.UI.Text coins4;
    public UnityEngine.UI.Text coins5;
    public UnityEngine.UI.Text coins6;
    public UnityEngine.UI.Text coins7;
    public UnityEngine.UI.Text dlc;

    
    public UnityEngine.UI.Text oldPriceShop;    
    public UnityEngine.UI.Text oldPriceWin;     
    public UnityEngine.UI.Text PriceSaleWin;   
    public UnityEngine.UI.Text PriceSaleShop;   
    public GameObject SaleBtn;                 
    public GameObject NoSaleBtn;               
    /// <summary>
    /// After a DLC purchase, ProcessPurchase calls its DlcTutorial method.
    /// </summary>
    public ShowButtonUI DlcTutorial;

    /// <summary>
    /// Each promo object is deactivated by disableItem once its matching promo product has been
    /// bought.
    /// </summary>
    public GameObject promo1;
    public GameObject promo2;
    public GameObject promo3;
    public GameObject promo4;
    /// <summary>
    /// Optional labels: both time-offer labels and dlc are written only when assigned.
    /// </summary>
    public UnityEngine.UI.Text timeOffer;
    public UnityEngine.UI.Text timeOfferOptional;
    public GameObject dlcPack;

    public GameObject canvasTab;
    public GameObject close;
    /// <summary>
    /// No null check protects this field. Update and ProcessPurchase both call GetCoins on it, so
    /// it must be assigned and carry a GetCoins component.
    /// </summary>
    public GameObject coinsStore;
    /// <summary>
    /// Toggled by Update: disabled when the window changes state, then re-enabled on the next
    /// frame, which makes the fitter resize the content again.
    /// </summary>
    public UnityEngine.UI.ContentSizeFitter fitContent;
    /// <summary>
    /// Last seen open/closed state of the window. It starts as true, so if the window is open on
    /// the first frame, Update treats that as a change and resets the coin text.
    /// </summary>
    private bool stateClose = true;
    private WindowAnimation winAnimation;

    /// <summary>
    /// Caches the WindowAnimation on this object before Start and Update run. Update skips its
    /// window check if the component is missing.
    /// </summary>
    void Awake()
    {
        winAnimation = this.gameObject.GetComponent<WindowAnimation>();
    }
    
    /// <summary>
    /// With no controller yet, registers every product and starts asynchronous initialization, and
    /// the store later answers through OnInitialized or OnInitializeFailed. If a controller is
    /// already present, it refills the same labels and GameControll costs that OnInitialized sets.
    /// </summary>
    void Start()
    {
        if (m_StoreController == null)
        {
            if (IsInitialized())
            {
                return;
            }
            // Every product is registered as Consumable, so each one can be bought again and is
            // rewarded through ProcessPurchase on every delivery. Any id later passed to setItem
            // must appear in this list, or WithID will not find it.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Add all consumable items
            builder.AddProduct("com.rensavia.kleptocatsblast.promo_1", ProductType.Consumable);
                builder.AddProduct("com.rensavia.kleptocatsblast.promo_2", ProductType.Consumable);
                    builder.AddProduct("com.rensavia.kleptocatsblast.promo_3", ProductType.Consumable);
                        builder.AddProduct("com.rensavia.kleptocatsblast.promo_4", ProductType.Consumable);

            builder.AddProduct("com.rensavia.kleptocatsblast.bundle_1", ProductType.Consumable);
                builder.AddProduct("com.rensavia.kleptocatsblast.bundle_2", ProductType.Consumable);
                    builder.AddProduct("com.rensavia.kleptocatsblast.bundle_3", ProductType.Consumable);
                        builder.AddProduct("com.rensavia.kleptocatsblast.bundle_4", ProductType.Consumable);

            builder.AddProduct("com.rensavia.kleptocatsblast.coins_1", ProductType.Consumable);
                builder.AddProduct("com.rensavia.kleptocatsblast.coins_2", ProductType.Consumable);
                    builder.AddProduct("com.rensavia.kleptocatsblast.coins_3", ProductType.Consumable);
                        builder.AddProduct("com.rensavia.kleptocatsblast.coins_4", ProductType.Consumable);
                            builder.AddProduct("com.rensavia.kleptocatsblast.coins_5", ProductType.Consumable);
                                builder.AddProduct("com.rensavia.kleptocatsblast.coins_6", ProductType.Consumable);
                                    builder.AddProduct("com.rensavia.kleptocatsblast.coins_7", ProductType.Consumable);

            builder.AddProduct("ruleta_espe", ProductType.Consumable);
            builder.AddProduct("dlc_pack", ProductType.Consumable);


            builder.AddProduct("com.rensavia.kleptocatsblast.time_offer", ProductType.Consumable);
            

            // Passes this component as the listener, so the IStoreListener methods below receive
            // the store's results.
            UnityPurchasing.Initialize(this, builder);
        }
        else
        {
            
            // The string form carries the store's currency formatting for display. The numeric
            // localizedPrice below is cast from decimal to float for GameControll.
            pack1.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPriceString;

            if (pack1Win != null)
            {
                
                pack1Win.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPriceString;

                
                decimal oldpriceWin = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPrice;
                
                // The old price is shown as twice the current numeric price without a currency
                // symbol. For example, 4.99 becomes "9.98", formatted by decimal's default
                // ToString.
                pack1Old.text = "" + 2 * oldpriceWin;
            }

            
            // GameControll slots pack1cost through pack18cost follow registration order: promo
            // 1–4, bundle 1–4, coins 1–7, then the roulette, DLC and time-offer products.
            // ProcessPurchase reads these cached values back when reporting a purchase.
            GameControll.instance.pack1cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPrice;

            
            pack2.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_2").metadata.localizedPriceString;
            GameControll.instance.pack2cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_2").metadata.localizedPrice;
            pack3.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_3").metadata.localizedPriceString;
            GameControll.instance.pack3cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_3").metadata.localizedPrice;
            pack4.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_4").metadata.localizedPriceString;
            GameControll.instance.pack4cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_4").metadata.localizedPrice;

            bundle1.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_1").metadata.localizedPriceString;
            GameControll.instance.pack5cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_1").metadata.localizedPrice;
            bundle2.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_2").metadata.localizedPriceString;
            GameControll.instance.pack6cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_2").metadata.localizedPrice;
            bundle3.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_3").metadata.localizedPriceString;
            GameControll.instance.pack7cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_3").metadata.localizedPrice;
            bundle4.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_4").metadata.localizedPriceString;
            GameControll.instance.pack8cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_4").metadata.localizedPrice;

            coins1.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_1").metadata.localizedPriceString;
            GameControll.instance.pack9cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_1").metadata.localizedPrice;
            coins2.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_2").metadata.localizedPriceString;
            GameControll.instance.pack10cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_2").metadata.localizedPrice;
            coins3.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_3").metadata.localizedPriceString;
            GameControll.instance.pack11cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_3").metadata.localizedPrice;
            coins4.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_4").metadata.localizedPriceString;
            GameControll.instance.pack12cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_4").metadata.localizedPrice;
            coins5.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_5").metadata.localizedPriceString;
            GameControll.instance.pack13cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_5").metadata.localizedPrice;
            coins6.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_6").metadata.localizedPriceString;
            GameControll.instance.pack14cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_6").metadata.localizedPrice;
            coins7.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_7").metadata.localizedPriceString;
            GameControll.instance.pack15cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_7").metadata.localizedPrice;

            GameControll.instance.pack16cost = (float)m_StoreController.products.WithID("ruleta_espe").metadata.localizedPrice;

            GameControll.instance.pack17cost = (float)m_StoreController.products.WithID("dlc_pack").metadata.localizedPrice;

            GameControll.instance.pack18cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.time_offer").metadata.localizedPrice;

            if (timeOffer != null)
            {
                timeOffer.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.time_offer").metadata.localizedPriceString;
            }
            if (timeOfferOptional != null)
            {
                timeOfferOptional.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.time_offer").metadata.localizedPriceString;
            }
            if (dlc != null)
            {
                dlc.text = m_StoreController.products.WithID("dlc_pack").metadata.localizedPriceString;
            }
            

            // The currency code is taken from coins_1 alone and used for every cost report in
            // ProcessPurchase.
            GameControll.instance.coin = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_1").metadata.isoCurrencyCode;


        }

    }

    /// <summary>
    /// Runs every frame. It re-enables the fitter if the previous frame disabled it, then checks
    /// whether the window changed between open and closed.
    /// </summary>
    void Update() 
    {
        if (fitContent != null)
        {
            if (!fitContent.enabled)
            {
                fitContent.enabled = true;
            }
        }

        if (winAnimation != null) 
        {
            // Reacts only to a change in IsClosed, not to its value, so the body runs once per
            // open and once per close.
            if (stateClose != winAnimation.IsClosed)
            {
                this.stateClose = winAnimation.IsClosed;
                // Resets the store's coin text, then disables the fitter. The enable check at the
                // top of the next frame turns it back on, producing a one-frame off/on toggle.
                coinsStore.GetComponent<GetCoins>().resetText();
                if (fitContent != null)
                {
                    fitContent.enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Both the controller and the extension provider must be set. They are assigned together in
    /// OnInitialized.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// Starts an asynchronous purchase only when the store is ready and the product exists and is
    /// available. Otherwise it only logs, and no failure callback fires. Any result comes back
    /// through ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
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


    /// <summary>
    /// Must be called before sell(), because ProcessPurchase compares the delivered id to this
    /// value when the purchase completes.
    /// </summary>
    public void setItem(string itemString)
    {
        item = itemString;
    }

    /// <summary>
    /// Sets the coin amount credited on the next matching purchase. The parameter is an int despite
    /// its name.
    /// </summary>
    public void setCant(int cantString)
    {
        cant = cantString;
    }

    public void setCoins(UnityEngine.UI.Text coinsGO)
    {
        coins = coinsGO;
    }

    /// <summary>
    /// Buys whatever id setItem last stored. With item still null, the lookup finds no product and
    /// BuyProductID only logs.
    /// </summary>
    public void sell()
    {
        BuyProductID(item);
    }

    
    /// <summary>
    /// Only logs. The controller stays null, so later BuyProductID calls log "Not initialized".
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Refreshes just the first promo's window price and its doubled old price. It does nothing
    /// until the controller exists or if pack1Win is unassigned.
    /// </summary>
    public void setValuesOffer() 
    {
        if (pack1Win != null && m_StoreController != null) 
        {

            pack1Win.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPriceString;

            
            decimal oldpriceWin = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPrice;
            
            pack1Old.text = "" + 2 * oldpriceWin;

        }
    
    }

    /// <summary>
    /// Called by Unity IAP once products are fetched. It stores the controller and extensions that
    /// IsInitialized checks, then fills the labels and cached costs in the same order as Start's
    /// second branch.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        
        
        // Unlike pack1Win, timeOffer and dlc, the labels from pack1 through coins7 are written
        // without null checks, so each must be assigned in the inspector.
        pack1.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPriceString;

        if (pack1Win != null)
        {
            
            pack1Win.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPriceString;

            
            decimal oldpriceWin = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPrice;
            
            pack1Old.text = "" + 2 * oldpriceWin;
        }

        
        GameControll.instance.pack1cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_1").metadata.localizedPrice;


        pack2.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_2").metadata.localizedPriceString;
        GameControll.instance.pack2cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_2").metadata.localizedPrice;
        pack3.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_3").metadata.localizedPriceString;
        GameControll.instance.pack3cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_3").metadata.localizedPrice;
        pack4.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_4").metadata.localizedPriceString;
        GameControll.instance.pack4cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.promo_4").metadata.localizedPrice;

        bundle1.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_1").metadata.localizedPriceString;
        GameControll.instance.pack5cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_1").metadata.localizedPrice;
        bundle2.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_2").metadata.localizedPriceString;
        GameControll.instance.pack6cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_2").metadata.localizedPrice;
        bundle3.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_3").metadata.localizedPriceString;
        GameControll.instance.pack7cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_3").metadata.localizedPrice;
        bundle4.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_4").metadata.localizedPriceString;
        GameControll.instance.pack8cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.bundle_4").metadata.localizedPrice;

        coins1.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_1").metadata.localizedPriceString;
        GameControll.instance.pack9cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_1").metadata.localizedPrice;
        coins2.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_2").metadata.localizedPriceString;
        GameControll.instance.pack10cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_2").metadata.localizedPrice;
        coins3.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_3").metadata.localizedPriceString;
        GameControll.instance.pack11cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_3").metadata.localizedPrice;
        coins4.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_4").metadata.localizedPriceString;
        GameControll.instance.pack12cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_4").metadata.localizedPrice;
        coins5.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_5").metadata.localizedPriceString;
        GameControll.instance.pack13cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_5").metadata.localizedPrice;
        coins6.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_6").metadata.localizedPriceString;
        GameControll.instance.pack14cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_6").metadata.localizedPrice;
        coins7.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_7").metadata.localizedPriceString;
        GameControll.instance.pack15cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_7").metadata.localizedPrice;

        GameControll.instance.pack16cost = (float)m_StoreController.products.WithID("ruleta_espe").metadata.localizedPrice;

        GameControll.instance.pack17cost = (float)m_StoreController.products.WithID("dlc_pack").metadata.localizedPrice;

        GameControll.instance.pack18cost = (float)m_StoreController.products.WithID("com.rensavia.kleptocatsblast.time_offer").metadata.localizedPrice;

        if (timeOffer != null) 
        {
            timeOffer.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.time_offer").metadata.localizedPriceString;
        }
        if (timeOfferOptional != null)
        {
            timeOfferOptional.text = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.time_offer").metadata.localizedPriceString;
        }
        if (dlc != null) 
        {
            dlc.text = m_StoreController.products.WithID("dlc_pack").metadata.localizedPriceString;
        }


        
        // Stores the ISO currency code that fiksuCost receives with each purchase in
        // ProcessPurchase.
        GameControll.instance.coin = m_StoreController.products.WithID("com.rensavia.kleptocatsblast.coins_1").metadata.isoCurrencyCode;

        
        // Hides the old-price text and offer image for bundles 4 and 2, so their discount markers
        // stay off after initialization.
        bundle4oldPrice.gameObject.SetActive(false);
        offerImg4.SetActive(false);


        bundle2oldPrice.gameObject.SetActive(false);
        offerImg2.SetActive(false);


        return;

    }

    
    /// <summary>
    /// Only logs the product id, or an empty string when the product is null, with the reason.
    /// Nothing stored by setItem or setCant is reset.
    /// </summary>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", i != null ? i.definition.id : "", p));
    }


    /// <summary>
    /// Grants rewards for the product named in item. If the delivered id differs, nothing is
    /// credited, but Complete is still returned, which tells Unity IAP the purchase is finished and
    /// should not be delivered again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        
        if (String.Equals(e.purchasedProduct.definition.id, item, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));

            // Saves the balance from before the purchase under "coinsAux", then computes the new
            // total. The total is written only after giveItems runs.
            int coinsAct = PlayerPrefs.GetInt("coins");
            PlayerPrefs.SetInt("coinsAux", coinsAct);

            
            // For example, a balance of 120 with cant 500 saves 620. A missing "coins" key reads
            // as 0.
            coinsAct = coinsAct + cant; 

            
            giveItems(item);

            
            PlayerPrefs.SetInt("coins", coinsAct);

            // A DLC purchase closes the window if it is open, bumps "DLCNumber" by one, hides the
            // DLC offer and its parent, and starts the tutorial. This requires a WindowAnimation
            // on this object and an assigned dlcPack and DlcTutorial.
            if (item == "dlc_pack")
            {
                WindowAnimation windowA = this.gameObject.GetComponent<WindowAnimation>();
                if (!windowA.IsClosed)
                {
                    windowA.HideWindow();
                }

                int dlcNumer = PlayerPrefs.GetInt("DLCNumber");
                PlayerPrefs.SetInt("DLCNumber", dlcNumer + 1);
                dlcPack.transform.parent.gameObject.SetActive(false);
                dlcPack.SetActive(false);
                DlcTutorial.DlcTutorial();
            }


            // The threshold depends only on cant, not on the product. Whatever product is bought,
            // a cant of 700 or more sets the "Unlimited" flag, swaps the lives UI and sets lives
            // to 4.
            if (cant >= 700)
            {
                
                PlayerPrefs.SetInt("Unlimited", 1);

                if (Lives != null)
                {
                    Lives.SetActive(false);
                }

                if (unlimitedLives != null)
                {
                    unlimitedLives.SetActive(true);
                }

                PlayerPrefs.SetInt("Lifes", 4); 

                
                // Picks an unlimited-lives duration in seconds per product: 7200, 14400, 28800 or
                // 86400. Products not listed keep 0. The lookup by name expects a "LifesDirector"
                // object with a TakeTime component.
                GameObject lifesDirector = GameObject.Find("LifesDirector");
                int seconds = 0;
                switch(item)
                {
                    
                    case "com.rensavia.kleptocatsblast.promo_2":
                        seconds = 14400;
                        break;

                    case "com.rensavia.kleptocatsblast.promo_3":
                        seconds = 28800;
                        break;
                        
                    case "com.rensavia.kleptocatsblast.promo_4":
                        seconds = 86400;
                        break;

                    case "com.rensavia.kleptocatsblast.bundle_2":
                        seconds = 7200;
                        break;

                    case "com.rensavia.kleptocatsblast.bundle_3":
                        seconds = 28800;
                        break;

                    case "com.rensavia.kleptocatsblast.bundle_4":
                        seconds = 86400;
                        break;

                    case "com.rensavia.kleptocatsblast.coins_4":
                        seconds = 7200;
                        break;

                    case "com.rensavia.kleptocatsblast.coins_5":
                        seconds = 14400;
                        break;

                    case "com.rensavia.kleptocatsblast.coins_6":
                        seconds = 28800;
                        break;

                    case "com.rensavia.kleptocatsblast.coins_7":
                        seconds = 86400;
                        break;
                }
                // Replaces the timer only when the new duration is larger than what
                // getActualSeconds reports. For example, with 3600 reported, buying promo_3 calls
                // UnlimitedLivesActive(28800); with 30000 reported, nothing changes. With seconds
                // left at 0, the call happens only for a reported value below 0.
                if (lifesDirector.GetComponent<TakeTime>().getActualSeconds() < seconds)
                {
                    lifesDirector.GetComponent<TakeTime>().UnlimitedLivesActive(seconds);
                }
            }

            // Maps the product to an index, a fixed valueGA number and the float price cached in
            // GameControll during initialization. Ids not listed leave all three at 0. Several
            // products share index 7 and valueGA 858, so only their prices differ.
            int index = 0;
            int valueGA = 0;
            float localizedPrice = 0f;
            switch (item)
            {
                

                    
                case "com.rensavia.kleptocatsblast.promo_1":
                    index = 1;
                    valueGA = 17;
                    localizedPrice = GameControll.instance.pack1cost;
                    break;

                case "com.rensavia.kleptocatsblast.promo_2":
                   
                       index = 2;
                       valueGA = 51;
                    localizedPrice = GameControll.instance.pack2cost;
                    break;

                case "com.rensavia.kleptocatsblast.promo_3":
                   
                        index = 3;
                    valueGA = 86;
                    localizedPrice = GameControll.instance.pack3cost;
                    break;

                case "com.rensavia.kleptocatsblast.promo_4":
                    index = 4;
                    valueGA = 137;
                    localizedPrice = GameControll.instance.pack4cost;
                    break;

                case "com.rensavia.kleptocatsblast.bundle_1":
                    index = 5;
                    valueGA = 172;
                    localizedPrice = GameControll.instance.pack5cost;
                    break;

                case "com.rensavia.kleptocatsblast.bundle_2":
                    index = 6;
                    valueGA = 343;
                    localizedPrice = GameControll.instance.pack6cost;
                    break;

                case "com.rensavia.kleptocatsblast.bundle_3":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack7cost;
                    break;
                
                case "com.rensavia.kleptocatsblast.bundle_4":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack8cost;
                    break;

                
                case "com.rensavia.kleptocatsblast.coins_1":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack9cost;
                    break;

                case "com.rensavia.kleptocatsblast.coins_2":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack10cost;
                    break;

                case "com.rensavia.kleptocatsblast.coins_3":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack11cost;
                    break;

                case "com.rensavia.kleptocatsblast.coins_4":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack12cost;
                    break;

                case "com.rensavia.kleptocatsblast.coins_5":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack13cost;
                    break;

                case "com.rensavia.kleptocatsblast.coins_6":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack14cost;
                    break;

                case "com.rensavia.kleptocatsblast.coins_7":
                    index = 7;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack15cost;
                    break;


                case "ruleta_espe":
                    index = 8;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack16cost;
                    break;

                case "dlc_pack":
                    index = 9;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack17cost;
                    break;

                case "com.rensavia.kleptocatsblast.time_offer":
                    index = 10;
                    valueGA = 858;
                    localizedPrice = GameControll.instance.pack18cost;
                    break;
            }
            // Reports the purchase through two GameControll methods: GA_moneyPurchase with the
            // maximum level from SqlQuery, and fiksuCost with the cached price and the currency
            // code stored at initialization.
            GameControll.instance.GA_moneyPurchase(valueGA, index, SqlQuery.getMaxLevel());
            GameControll.instance.fiksuCost(localizedPrice, index, GameControll.instance.coin);
            // Wraps the raw receipt so its purchase data and signature fields can be passed on.
            // The price sent here comes from the purchased product's own metadata, turned into a
            // string, and not from the cached float.
            GooglePurchaseData data = new GooglePurchaseData(e.purchasedProduct.receipt);

            GameControll.instance.appLovinCost(e.purchasedProduct.metadata.localizedPrice + "", e.purchasedProduct.metadata.isoCurrencyCode, "", data.inAppPurchaseData, data.inAppDataSignature);

            // Closes the tab canvas through ChangeOrder when one is assigned.
            if (canvasTab != null)
            {
                canvasTab.GetComponent<ChangeOrder>().closeWindow();
            }

            
            // Adds cant to the on-screen coin counter only when a "CoinsTxt"-tagged object exists.
            // The store's own counter is updated below whether or not one was found.
            if (GameObject.FindGameObjectWithTag("CoinsTxt") != null)
            {
                coins = GameObject.FindGameObjectWithTag("CoinsTxt").GetComponent<UnityEngine.UI.Text>();
                coins.GetComponent<GetCoins>().addCoins(cant);
            }

            coinsStore.GetComponent<GetCoins>().addCoins(cant);

            
            // Clears the promo flag and object for promo products. For other products, only the
            // combined "promo" check inside disableItem runs.
            disableItem(item);
        }
        // Outside the id check: this hides the window whenever item is the time offer or promo_1,
        // even if the delivered product was a different one.
        if (item == "com.rensavia.kleptocatsblast.time_offer" || item == "com.rensavia.kleptocatsblast.promo_1") 
        {
            this.gameObject.GetComponent<WindowAnimation>().HideWindow();
        }
        
        return PurchaseProcessingResult.Complete;
    }

   
    IEnumerator waitAsecond(string item, PurchaseEventArgs e)
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// For promo_1 to promo_4, writes 0 to that promo's PlayerPrefs key and deactivates its object.
    /// It then sets "promo" to 0 once all four keys read 0. Missing keys read as 0, so buying
    /// promo_2 when promo1, promo3 and promo4 were never set also clears "promo".
    /// </summary>
    public void disableItem(string item)
    {
        switch (item)
        {
            case "com.rensavia.kleptocatsblast.promo_1":
                PlayerPrefs.SetInt("promo1", 0);
                promo1.SetActive(false);
                break;

            case "com.rensavia.kleptocatsblast.promo_2":
                PlayerPrefs.SetInt("promo2", 0);
                promo2.SetActive(false);
                break;

            case "com.rensavia.kleptocatsblast.promo_3":
                PlayerPrefs.SetInt("promo3", 0);
                promo3.SetActive(false);
                break;

            case "com.rensavia.kleptocatsblast.promo_4":
                PlayerPrefs.SetInt("promo4", 0);
                promo4.SetActive(false);
                break;
        }

        if (PlayerPrefs.GetInt("promo1") == 0 && PlayerPrefs.GetInt("promo2") == 0 && PlayerPrefs.GetInt("promo3") == 0 && PlayerPrefs.GetInt("promo4") == 0)
        {

            PlayerPrefs.SetInt("promo", 0);

        }
    }

    /// <summary>
    /// Adds a fixed amount to each of eight power-up counters in PlayerPrefs. promo_1 adds 1 to the
    /// five PowerUp keys and 2 to the three Number…Powers keys; every other listed product adds one
    /// amount to all eight, for example 6 each for promo_2. Coin products and any unlisted id add
    /// nothing.
    /// </summary>
    public void giveItems(string item)
    {
        switch (item)
        {
            case "com.rensavia.kleptocatsblast.promo_1":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 1);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 1);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 1);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 1);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 1);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 2);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 2);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 2);
                break;

            case "com.rensavia.kleptocatsblast.promo_2":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 6);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 6);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 6);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 6);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 6);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 6);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 6);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 6);
                break;

            case "com.rensavia.kleptocatsblast.promo_3":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 12);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 12);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 12);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 12);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 12);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 12);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 12);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 12);
                break;

            case "com.rensavia.kleptocatsblast.promo_4":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 17);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 17);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 17);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 17);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 17);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 17);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 17);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 17);
                break;

            case "com.rensavia.kleptocatsblast.bundle_1":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 1);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 1);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 1);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 1);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 1);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 1);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 1);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 1);
                break;

            case "com.rensavia.kleptocatsblast.bundle_2":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 3);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 3);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 3);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 3);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 3);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 3);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 3);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 3);
                break;

            case "com.rensavia.kleptocatsblast.bundle_3":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 8);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 8);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 8);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 8);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 8);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 8);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 8);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 8);
                break;

            case "com.rensavia.kleptocatsblast.bundle_4":
                PlayerPrefs.SetInt("BlockPowerUp", PlayerPrefs.GetInt("BlockPowerUp") + 17);
                PlayerPrefs.SetInt("RowPowerUp", PlayerPrefs.GetInt("RowPowerUp") + 17);
                PlayerPrefs.SetInt("ColPowerUp", PlayerPrefs.GetInt("ColPowerUp") + 17);
                PlayerPrefs.SetInt("AreaPowerUp", PlayerPrefs.GetInt("AreaPowerUp") + 17);
                PlayerPrefs.SetInt("ColorPowerUp", PlayerPrefs.GetInt("ColorPowerUp") + 17);
                PlayerPrefs.SetInt("NumberBombsPowers", PlayerPrefs.GetInt("NumberBombsPowers") + 17);
                PlayerPrefs.SetInt("NumberArrowPowers", PlayerPrefs.GetInt("NumberArrowPowers") + 17);
                PlayerPrefs.SetInt("NumberBoxesPowers", PlayerPrefs.GetInt("NumberBoxesPowers") + 17);
                break;
        }
    }

    /// <summary>
    /// Grants unlimited lives for time seconds only when that exceeds what TakeTime's
    /// getActualSeconds reports. It also marks "BugReward" as claimed, sets lives to 4 and swaps
    /// the lives UI. If the value is not exceeded, nothing is written, including the claimed flag.
    /// </summary>
    public void unilimitedFreeHours(int time)
    {
        GameObject lifesDirector = GameObject.Find("LifesDirector");
        if (lifesDirector.GetComponent<TakeTime>().getActualSeconds() < time)
        {
            PlayerPrefs.SetInt("Unlimited", 1);

            if (Lives != null)
            {
                Lives.SetActive(false);
            }

            if (unlimitedLives != null)
            {
                unlimitedLives.SetActive(true);
            }

            PlayerPrefs.SetInt("Lifes", 4);
            PlayerPrefs.SetString("BugReward", "claimed");
            lifesDirector.GetComponent<TakeTime>().UnlimitedLivesActive(time);
        }
    }
}
