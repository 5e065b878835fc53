using UnityEngine;
using UnityEngine.UI;

public class ShowDescription : MonoBehaviour {
    public GameObject desc;
    public Text description;
    public Text tittle;
    public string descripcion;
    public string Titulo;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Shows the inspector-set title and description. Nothing is localized here.
    /// </summary>
    public void showDesc()
    {
        desc.SetActive(true);
        description.text = descripcion;
        tittle.text = Titulo;
    }
}
