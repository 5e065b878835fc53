/*
 * Fills the store canvas labels with localized text once, at Start. Most strings come from
 * getInGameText, and only the two offer tags come from getGUI_Text. Every Text field must be
 * assigned in the Inspector: the first null one throws and leaves all labels after it unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translationstore : MonoBehaviour
{


    //En store canvas
    public Text tittle, BuyNow1, BuyNow2, BuyNow3, BuyNow4, BuyNowPromo1, BuyNowPromo2, BuyNowPromo3, BuyNowPromo4, offer1, offer2, OfferTittle1, OfferTittle2, OfferTittle3, OfferTittle4, PromoTittle1, PromoTittle2, PromoTittle3, PromoTittle4;
    
    /// <summary>
    /// Groups the fields below under this heading in the Inspector.
    /// </summary>
    [HeaderAttribute("Small Missing Things")]
    public Text PromoOffer1, PromoOffer2, PromoOffer3, PromoOffer4,
    PromoHoursText1, PromoHoursText2, PromoHoursText3,
    BuntleHoursText1, BuntleHoursText2, BuntleHoursText3,
    CoinsHoursText1, CoinsHoursText2, CoinsHoursText3, CoinsHoursText4;

    // Use this for initialization
    void Start()
    {
        //En store canvas
        tittle.text = GameControll.instance.dataBase.getInGameText("n_store");
        // All eight buy buttons, plain and promo, share the buy_ns key.
        BuyNow1.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        BuyNow2.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        BuyNow3.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        BuyNow4.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        // These two offer labels read from getGUI_Text rather than getInGameText.
        offer1.text = GameControll.instance.dataBase.getGUI_Text("oferta");
        offer2.text = GameControll.instance.dataBase.getGUI_Text("oferta");
        BuyNowPromo1.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        BuyNowPromo2.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        BuyNowPromo3.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        BuyNowPromo4.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        // The four offer titles and the four bundle titles each have their own key, in order from
        // 1 to 4.
        OfferTittle1.text = GameControll.instance.dataBase.getInGameText("St_Rookie");
        OfferTittle2.text = GameControll.instance.dataBase.getInGameText("St_Amateur");
        OfferTittle3.text = GameControll.instance.dataBase.getInGameText("St_Pro");
        OfferTittle4.text = GameControll.instance.dataBase.getInGameText("St_King");
        PromoTittle1.text = GameControll.instance.dataBase.getInGameText("St_Bundle1");
        PromoTittle2.text = GameControll.instance.dataBase.getInGameText("St_Bundle2");
        PromoTittle3.text = GameControll.instance.dataBase.getInGameText("St_Bundle3");
        PromoTittle4.text = GameControll.instance.dataBase.getInGameText("St_Bundle4");

        //SmallTexts
        PromoOffer1.text = GameControll.instance.dataBase.getInGameText("prom");
        // All four promo tags share the prom key, PromoOffer1 above included.
        PromoOffer2.text = GameControll.instance.dataBase.getInGameText("prom");
        PromoOffer3.text = GameControll.instance.dataBase.getInGameText("prom");
        PromoOffer4.text = GameControll.instance.dataBase.getInGameText("prom");
        // The ten hour labels for promos, bundles and coins all read Time_Hours.
        PromoHoursText1.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        PromoHoursText2.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        PromoHoursText3.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        BuntleHoursText1.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        BuntleHoursText2.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        BuntleHoursText3.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        CoinsHoursText1.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        CoinsHoursText2.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        CoinsHoursText3.text = GameControll.instance.dataBase.getInGameText("Time_Hours");
        CoinsHoursText4.text = GameControll.instance.dataBase.getInGameText("Time_Hours");



    }



}
