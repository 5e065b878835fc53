/*
 * Shows claimed gifts: it fades in any active buttons, plays the prize sound, shows a background
 * panel, sets the coin sprite, and hands the gift list to UnlimitedPowerUpController for layout.
 * PutAway reverses the fades and the panel and asks the controller to send the items away. Two
 * context-menu methods build sample gift lists for trying the display in the editor.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GiftsManager;


public class VFXPickupManager : MonoBehaviour
{
    [SerializeField] private GameObject BackGroundPanel;
    [SerializeField] private UnlimitedPowerUpController powerUpController;
    [SerializeField] AudioClip getPrizeAudio;
    [SerializeField] CurveAnimation coinFollower;
    [SerializeField] bool useButtons;
    [SerializeField] GameObject[] buttons;
    [SerializeField] GameObject BetterRewards;

    /// <summary>
    /// Copies each gift's type into an array in list order.
    /// </summary>
    private GiftsManager.TypeOfPresent[] ConvertListToEnum(List<Gift> gifts)
    {
        GiftsManager.TypeOfPresent[] types = new GiftsManager.TypeOfPresent[gifts.Count];

        for (int i = 0; i < gifts.Count; i++)
        {
            types[i] = gifts[i].type;
        }

        return types;
    }

    /// <summary>
    /// Expects a non-empty list, because the controller reads the first type even for a single
    /// gift.
    /// </summary>
    public void ClaimGifts(List<Gift> gifts)
    {
        if (useButtons)
        {
            foreach (GameObject button in buttons)
            {
                // Only buttons whose own active flag is set fade in to full opacity over 0.4 s.
                // GetComponentsInChildren also returns the button's own Image, so that Image is
                // tweened twice.
                if (button.active)
                {
                    button.GetComponent<Image>().DOFade(1, 0.4f).SetEase(Ease.OutCubic);
                    Image[] images = button.gameObject.GetComponentsInChildren<Image>();
                    foreach (Image image in images)
                    {
                        image.DOFade(1, 0.4f).SetEase(Ease.OutCubic);
                        
                    }
                    button.GetComponentInChildren<Text>().DOFade(1, 0.4f).SetEase(Ease.OutCubic);
                }
                
            }
        }
        // Camera.main must exist; the clip plays at the main camera's position.
        AudioSource.PlayClipAtPoint(getPrizeAudio, Camera.main.transform.position, 1f);
        // The panel is optional; a null reference is skipped here and in PutAway.
        if (BackGroundPanel != null)
        {
            BackGroundPanel.SetActive(true);
        }
        GiftsManager.TypeOfPresent[] types = ConvertListToEnum(gifts);

        // Each coin gift sets the coin sprite from its CoinIndex before layout; with several coin
        // gifts, the last one wins.
        for (int i = 0; i < gifts.Count; i++)
        {
            if (gifts[i].type == GiftsManager.TypeOfPresent.Monedas)
            {
                powerUpController.ChangeCoin(gifts[i].CoinIndex);
            }
        }

        // The list overload hides old items, lays out the new ones and adds their titles.
        powerUpController.PopulateCircle(gifts);
    }

    public void DeactivateBetterRewards()
    {
        BetterRewards.SetActive(false);
    }

    public void ActivateBetterRewards()
    {
        BetterRewards.SetActive(true);
    }

    [ContextMenu("PutAway")]
    public void PutAway()
    {
        // The fades mirror ClaimGifts but run faster: the button's Image over 0.3 s, and child
        // images and text over 0.2 s.
        if (useButtons)
        {
            foreach (GameObject button in buttons)
            {
                if (button.active)
                {
                    button.GetComponent<Image>().DOFade(0, 0.30f).SetEase(Ease.OutCubic);
                    Image[] images = button.gameObject.GetComponentsInChildren<Image>();
                    foreach (Image image in images)
                    {
                        image.DOFade(0, 0.2f).SetEase(Ease.OutCubic);
                    }
                    button.GetComponentInChildren<Text>().DOFade(0, 0.2f).SetEase(Ease.OutCubic);
                }
            }
            
        }
        if (BackGroundPanel != null)
        {
            BackGroundPanel.SetActive(false);
        }
        // The controller runs its own coroutine, so its items leave after this method has
        // returned.
        powerUpController.PutAway();
    }

    [ContextMenu("TestClaim")]
    void TestClaim()
    {
        {
            List<Gift> list = new List<Gift>();  
            Gift monedas = new Gift();
            // Only the coin gift sets icon and quantity; the others set just type and desText.
            monedas.type = GiftsManager.TypeOfPresent.Monedas;  
            monedas.icon = 2;   
            monedas.quantity = 10;   
            monedas.desText = "xt";   
            Gift escoba = new Gift();   
            escoba.type = GiftsManager.TypeOfPresent.Varita;  
            escoba.desText = "xt";  
            Gift checkerPlane = new Gift();  
            checkerPlane.type = GiftsManager.TypeOfPresent.Avion;  
            checkerPlane.desText = "xt";   
            Gift ut = new Gift();  
            ut.type = GiftsManager.TypeOfPresent.Unicornio;   
            ut.desText = "xt";  
            Gift bomb = new Gift();  
            bomb.type = GiftsManager.TypeOfPresent.TNT;  
            bomb.desText = "xt";   
            Gift drill = new Gift();   
            drill.type = GiftsManager.TypeOfPresent.Taladro;   
            drill.desText = "xt";   
            Gift vidas = new Gift();   
            vidas.type = GiftsManager.TypeOfPresent.VidasInfinitas;   
            vidas.desText = "x30min";   
            Gift movimientos = new Gift();   
            movimientos.type = GiftsManager.TypeOfPresent.CincoMovimientos;   
            movimientos.desText = "30 min";   
            Gift escudo = new Gift();   
            escudo.type = GiftsManager.TypeOfPresent.Escudo;   
            escudo.desText = "30 min";   
            Gift bombas = new Gift();  
            bombas.type = GiftsManager.TypeOfPresent.FlechasBombas;  
            bombas.desText = "30 min";  
            // Five gifts reach ClaimGifts in this order, so drill, bomb, ut, monedas and vidas
            // take circle slots 0 to 4, and the background ball uses its fifth position.
            list.Add(drill);   
            list.Add(bomb);   
            list.Add(ut);   
            list.Add(monedas);  
            list.Add(vidas);   
            ClaimGifts(list);
        }
    }

    [ContextMenu("TestClaim2")]
    void TestClaim2()
    {
        {
            List<Gift> list = new List<Gift>();  
            Gift monedas = new Gift();
            monedas.type = GiftsManager.TypeOfPresent.Monedas;  
            monedas.icon = 2;   
            monedas.quantity = 10;   
            monedas.desText = "xt";   
            Gift escoba = new Gift();   
            escoba.type = GiftsManager.TypeOfPresent.Varita;  
            escoba.desText = "xt";  
            Gift checkerPlane = new Gift();  
            checkerPlane.type = GiftsManager.TypeOfPresent.Avion;  
            checkerPlane.desText = "xt";   
            Gift ut = new Gift();  
            ut.type = GiftsManager.TypeOfPresent.Unicornio;   
            ut.desText = "xt";  
            Gift bomb = new Gift();  
            bomb.type = GiftsManager.TypeOfPresent.TNT;  
            bomb.desText = "xt";   
            Gift drill = new Gift();   
            drill.type = GiftsManager.TypeOfPresent.Taladro;   
            drill.desText = "xt";   
            Gift vidas = new Gift();   
            vidas.type = GiftsManager.TypeOfPresent.VidasInfinitas;   
            vidas.desText = "x30min";   
            Gift movimientos = new Gift();   
            movimientos.type = GiftsManager.TypeOfPresent.CincoMovimientos;   
            movimientos.desText = "30 min";   
            Gift escudo = new Gift();   
            escudo.type = GiftsManager.TypeOfPresent.Escudo;   
            escudo.desText = "30 min";   
            Gift catCupon = new Gift();   
            catCupon.type = GiftsManager.TypeOfPresent.CatCupon;   
            catCupon.desText = string.Empty;   
            // Lays out escoba, checkerPlane, drill, ut and catCupon in that order. There is no
            // coin gift, so the coin sprite keeps its previous value.
            list.Add(escoba);   
            list.Add(checkerPlane);   
            list.Add(drill);   
            list.Add(ut);   
            list.Add(catCupon);   
            ClaimGifts(list);
        }
    }

    /// <summary>
    /// Member values are fixed from 0 to 10. Methods here name gift types as
    /// GiftsManager.TypeOfPresent, which is a separate type.
    /// </summary>
    public enum TypeOfPresent
    {
        Varita = 0,
        Avion = 1,
        Taladro = 2,
        TNT = 3,
        Unicornio = 4,
        FlechasBombas = 5,
        CincoMovimientos = 6,
        Escudo = 7,
        Monedas = 8,
        VidasInfinitas = 9,
        CatCoupon = 10,
    }

}
