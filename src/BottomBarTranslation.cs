/*
 * Fills the bottom bar's button captions with localized text when the object starts. Each assigned
 * Text gets the string that GameControll.instance.dataBase.getInGameText returns for its own fixed
 * key. Every field is optional, and an unassigned one is skipped, so one script can serve bars
 * that show only some of these buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomBarTranslation : MonoBehaviour 
{
	[Header("Buttons Texts")]
	[SerializeField] private Text OpcionesText;
	[SerializeField] private Text MapasText;
	[SerializeField] private Text VictoriasText;
	[SerializeField] private Text ContestText;
	[SerializeField] private Text AventuraText;
	[SerializeField] private Text AlbumText;
	[SerializeField] private Text InventoryText;
	[SerializeField] private Text RankingText;
	[SerializeField] private Text StoreText;

	/// <summary>
	/// Runs once, in Start, so the database behind GameControll.instance must already be set up by
	/// then. The null checks guard only the Text references, not that singleton or its database.
	/// </summary>
	private void Start() 
	{
		if(OpcionesText != null)
		{
			OpcionesText.text = GameControll.instance.dataBase.getInGameText("options_nb");
		}
		if(MapasText != null)
		{
			MapasText.text = GameControll.instance.dataBase.getInGameText("maps_nb");
		}
		if(VictoriasText != null)
		{
			VictoriasText.text = GameControll.instance.dataBase.getInGameText("victories_nb");
		}
		if(ContestText != null)
		{
			ContestText.text = GameControll.instance.dataBase.getInGameText("contests_nb");
		}
		if(AventuraText != null)
		{
			AventuraText.text = GameControll.instance.dataBase.getInGameText("adventure_nb");
		}
		if (AlbumText != null)
		{
			AlbumText.text = GameControll.instance.dataBase.getInGameText("Album_nb");
		}
		if(InventoryText != null)
		{
			InventoryText.text = GameControll.instance.dataBase.getInGameText("Menu_Inventory");
		}
		if(RankingText != null)
		{
			RankingText.text = GameControll.instance.dataBase.getInGameText("Menu_Ranking");
		}
		if(StoreText != null)
		{
			StoreText.text = GameControll.instance.dataBase.getInGameText("n_store");
		}
	}
	
}
