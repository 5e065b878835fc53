using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's HUD: points, moves left, the goals with their counts, the stars, the mascot, the
/// five power-up buttons (block, row, column, area, colour), the level tutorial, and the win and
/// lose screens.
/// </summary>
public class GameHuds : MonoBehaviour
{
	public Text actualPoints;
	public Text moves;
	// One slot per goal: its picture, and the count still needed.
	public Image[] goals;
	public Text[] goalCounts;
	public Image[] stars;
	public Button blockPUButton;
	public Button rowPUButton;
	public Button colPUButton;
	public Button areaPUButton;
	public Button colorPUButton;
	public Text[] powerUpCounts;
	public TigerControl tigerControl;
	public GameTutorial gameTutorial;
	// Where the goal particles fly to, and how long they take.
	public Transform conditions;
	public float delayForUpdate = 0.5f;
	public GameObject winWindow;
	public Image[] winStars;
	public Text winPoints;
	public GameObject looseWindow;
	public TyEndGameSpriteSwitch endGameSprite;

	// The saved stock of each kind, 1 to 5, that gifts and the store add to.
	static readonly string[] powerUpKeys = { null, "BlockPowerUp", "RowPowerUp", "ColPowerUp", "AreaPowerUp", "ColorPowerUp" };

	void Start()
	{
		actualPoints.text = "0";
		DataBase dataBase = GameControll.instance.dataBase;
		for (int i = 0; i < goals.Length; i++)
		{
			goals[i].gameObject.SetActive(i < dataBase.winConditionKeys.Count);
			if (i < dataBase.winConditionKeys.Count)
			{
				goals[i].sprite = Resources.Load<Sprite>("Goals/" + dataBase.winConditionKeys[i]);
			}
		}
		hitMoves();
		showStars(0);
		for (int kind = 1; kind <= 5; kind++)
		{
			showPowerUp(kind);
		}
	}

	// After a move: the moves left and what each goal still needs.
	public void hitMoves()
	{
		DataBase dataBase = GameControll.instance.dataBase;
		moves.text = string.Empty + dataBase.looseConditions["moves"];
		for (int i = 0; i < dataBase.winConditionKeys.Count && i < goalCounts.Length; i++)
		{
			goalCounts[i].text = string.Empty + dataBase.winConditions[dataBase.winConditionKeys[i]];
		}
	}

	public void showStars(int n)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].color = i < n ? Color.white : Color.gray;
		}
	}

	public Vector3 winConditionsPosition()
	{
		return conditions.position;
	}

	Button powerUpButton(int kind)
	{
		return new Button[] { null, blockPUButton, rowPUButton, colPUButton, areaPUButton, colorPUButton }[kind];
	}

	void showPowerUp(int kind)
	{
		powerUpCounts[kind - 1].text = string.Empty + PlayerPrefs.GetInt(powerUpKeys[kind]);
	}

	// Three of a power-up in the stock (the tutorial shows it so) and its button can be pressed.
	public void forceThreePowerUps(int kind)
	{
		PlayerPrefs.SetInt(powerUpKeys[kind], 3);
		powerUpButton(kind).interactable = true;
		showPowerUp(kind);
	}

	public void enablePowerUps(bool enable)
	{
		for (int kind = 1; kind <= 5; kind++)
		{
			powerUpButton(kind).interactable = enable;
		}
	}

	/// <summary>
	/// A power-up button: arms that power-up for the next block touched. While the tutorial runs,
	/// choosing it is the step's move.
	/// </summary>
	public void usePowerUp(int kind)
	{
		if (!powerUpButton(kind).interactable || PlayerPrefs.GetInt(powerUpKeys[kind]) <= 0 || GameControll.instance.towerControll.endSecuence)
		{
			return;
		}
		GameControll.instance.armedPowerUp = kind;
		if (!gameTutorial.disableTutorial)
		{
			gameTutorial.showTutorialDefend();
		}
	}

	// The armed power-up was fired.
	public void powerUpUsed(int kind)
	{
		PlayerPrefs.SetInt(powerUpKeys[kind], PlayerPrefs.GetInt(powerUpKeys[kind]) - 1);
		showPowerUp(kind);
	}

	public void showWin(int n)
	{
		winWindow.SetActive(true);
		for (int i = 0; i < winStars.Length; i++)
		{
			winStars[i].gameObject.SetActive(i < n);
		}
		winPoints.text = string.Empty + GameControll.instance.actualPoints;
	}

	// The lose screen, the mascot's pose after what ran out ("moves"...).
	public void showLoose(string condition)
	{
		looseWindow.SetActive(true);
		endGameSprite.SwitchSprites(condition);
	}
}
