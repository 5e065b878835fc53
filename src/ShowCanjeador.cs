/*
 * Opens and closes a window. The DOTween hides shrink it to zero over 0.45 seconds, then
 * deactivate it and reset its scale to one so showCanjeador shows it at full size. hideWindow2
 * first clears the ChangesFB value of 2 and triggers the loading screen. The iTween hides only
 * shrink the window and leave it active. hideWinExpired also writes "sad_ok" under the key whose
 * name is stored in recompensaLink.
 */
using UnityEngine;
using DG.Tweening;

public class ShowCanjeador : MonoBehaviour {

    public GameObject canjeador;
    public GameObject screenLoad;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void openWindow() {
        canjeador.GetComponent<InSelectLevel>().openWindow();
    }
    public void showCanjeador() {
        canjeador.SetActive(true);
    }

    public void hideWindow()
    {
        canjeador.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.45f).SetEase(Ease.InCirc, 1f, -1f).OnComplete(()=>hideBlackPanel());
    }
    public void hideWindow3() {
        canjeador.SetActive(false);
        if (screenLoad!=null)
        {
            screenLoad.SetActive(true);
        }
        if (screenLoad != null)
        {
            screenLoad.GetComponent<Loading>().click();
        }
    }
    public void hideWindow2()
    {
        Debug.Log("AS");
        if (PlayerPrefs.GetInt("ChangesFB") == 2)
        {
            Debug.Log("AQUI ANDOS!");
            PlayerPrefs.SetInt("ChangesFB", 0);

            if (screenLoad!=null)
            {
                screenLoad.GetComponent<Loading>().click();
            }
            canjeador.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.45f).SetEase(Ease.InCirc, 1f, -1f).OnComplete(() => hideBlackPanel());
        } else
        {
            canjeador.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.45f).SetEase(Ease.InCirc, 1f, -1f).OnComplete(() => hideBlackPanel());
        }
        
    }
    public void hideBlackPanel()
    {
        canjeador.SetActive(false);
        canjeador.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
    public void hideWin() {
        iTween.ScaleTo(canjeador, new Vector3(0.0f, 0.0f, 0.0f), 0.7f);
    }
    public void hideWinExpired()
    {
        PlayerPrefs.SetString(PlayerPrefs.GetString("recompensaLink"), "sad_ok");
        iTween.ScaleTo(canjeador, new Vector3(0.0f, 0.0f, 0.0f), 0.7f);


    }
}
