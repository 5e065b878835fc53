using System.Collections;
using UnityEngine;

/// <summary>
/// The level tutorial's screen: its start on the level, the dialog window, the mask over the
/// tower, the hands that point at the HUD and at the tower's blocks, the drag hint, and the clean
/// up when the tutorial ends.
/// </summary>
public partial class GameTutorial : MonoBehaviour
{
	// The ring on the block the current step points at.
	public Transform blockMarker;

	// The level starts its tutorial at the first step; showTutorialDefend decides if it has one.
	public void startTutorial()
	{
		tutorialIndex = 1;
		showTutorialDefend();
	}

	// The dialog with the tutorial's line: with the mascot's portrait, the avatar of a speaker,
	// raised by y when offset.
	public void showDialogWindow(bool portrait, string text, string speaker, bool offset, float y)
	{
		showPortrait = portrait;
		dialogWindow.gameObject.SetActive(true);
		dialogText.text = text;
		canvasSpineTigerDialog.gameObject.SetActive(portrait);
		avatar.gameObject.SetActive(speaker != string.Empty);
		dialogWindow.localPosition = new Vector3(dialogWindow.localPosition.x, offset ? y : 0f, dialogWindow.localPosition.z);
	}

	public void masckTower()
	{
		towerMask.gameObject.SetActive(true);
	}

	public void unMasckTower()
	{
		towerMask.gameObject.SetActive(false);
	}

	// No power-up button can be pressed until a step gives one (forceThreePowerUps).
	public void disablePowerUps()
	{
		GameControll.instance.cameraControll.gameHuds.enablePowerUps(false);
	}

	public void stopHand()
	{
		hand.SetActive(false);
		handPointLeft.gameObject.SetActive(false);
		handPointRight.gameObject.SetActive(false);
	}

	public void stopHand3d()
	{
		hand3d.SetActive(false);
	}

	public void pointToRightDisplacementY(Transform target, float dy)
	{
		handPointRight.gameObject.SetActive(true);
		handPointRight.transform.position = target.position + new Vector3(0f, dy, 0f);
	}

	public void pointToLeft(Transform target)
	{
		handPointLeft.gameObject.SetActive(true);
		handPointLeft.transform.position = target.position;
	}

	// The 3D hand and the ring on the block to take.
	public void tutorialMarkBlock(Vector3 position)
	{
		hand3d.transform.position = position;
		hand3d.SetActive(true);
		blockMarker.position = position;
		blockMarker.gameObject.SetActive(true);
	}

	// The chain is taken: its ring goes.
	public void tutorialCleanSelectionPath()
	{
		blockMarker.gameObject.SetActive(false);
	}

	// After the delay the hand shows the drag that spins the tower.
	public IEnumerator markDragTowerCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		markDrag = true;
		helpDrag = true;
		hand.SetActive(true);
	}

	public IEnumerator waitForTutorial(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		showTutorialDefend();
	}

	// The end of the tutorial: its window, mask, hands and highlights go, the power-ups come back.
	public void cleanTutorialDefend()
	{
		dialogWindow.gameObject.SetActive(false);
		unMasckTower();
		stopHand();
		stopHand3d();
		tutorialCleanSelectionPath();
		markDrag = false;
		helpDrag = false;
		foreach (GameObject block in GameControll.instance.towerControll.blockGrid)
		{
			block.GetComponent<Block>().resetScale();
		}
		GameControll.instance.cameraControll.gameHuds.enablePowerUps(true);
	}
}
