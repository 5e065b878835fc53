/*
 * Grows the gift window to full size over 0.7 seconds and shows the backdrop that Start hides. It
 * also fills the title and button text from the text database.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGift : MonoBehaviour {
    public GameObject blockPanel;
    public GameObject gift;
    public GameObject Background;
    public Text Tittle;
    public Text ButonText;

	// Use this for initialization
	void Start () {
    Background.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void show() {
        iTween.ScaleTo(gift, new Vector3(1.0f, 1.0f, 1.0f), 0.7f);
        Background.SetActive(true);
        Tittle.text = GameControll.instance.dataBase.getInGameText("prizeUnlocked");
        ButonText.text = GameControll.instance.dataBase.getGUI_Text("recalamarReg");
    }
}
