/*
 * Runs the level tutorial as a step machine. Each call to showTutorialDefend runs one step for the
 * level whose number equals maxLevel, chosen by a switch on maxLevel and then on tutorialIndex. A
 * typical step calls masckTower and shows a dialog line read under the key level + "_" + step,
 * with "Guapo" replaced by the current cat name. It then calls tutorialDefend with a step number
 * and moves tutorialIndex forward. Two fields carry state between calls: tutorialIndex, which each
 * call reads and advances, and disableTutorial, which sends calls down the exit path while it is
 * true. Each gated call ends by sending maxLevel and the new tutorialIndex to GA_tutorial.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class GameTutorial : MonoBehaviour
{
	/// <summary>
	/// Advances the tutorial by one step per call, so a whole tutorial needs one call per step plus
	/// one more to finish it. On entry, tutorialIndex must hold the step to run; scripted steps
	/// start at 1. Any index that no case matches, such as 0, drops into the inner default and ends
	/// the tutorial, so the index must be set before the first call. Every branch that ends the
	/// tutorial does three things: it calls cleanTutorialDefend, sets disableTutorial and calls
	/// enableConditionLimbs.
	/// </summary>
	public void showTutorialDefend()
	{
		// All four conditions must hold before any step runs; otherwise the else branch at the
		// bottom runs. Since level must equal maxLevel here, the key built from level and the
		// switch on maxLevel use the same number. On level 13, for example, both are 13, and step
		// 1 reads the entry "13_1".
		if (!this.disableTutorial && GameControll.instance.level == GameControll.instance.maxLevel && !GameControll.instance.specialEvent && !GameControll.instance.dlcMap)
		{
			// Runs on every gated call, before the step itself, and that includes the call that
			// ends the tutorial. On that call, playCheers at the end of the method comes after
			// this forceIdle. disablePowerUps on the next line is likewise called on every step,
			// even the power-up steps that call forceThreePowerUps later in the same call.
			GameControll.instance.cameraControll.gameHuds.tigerControl.forceIdle();
			this.disablePowerUps();
			// Read once per call and passed to Replace in most steps. string.Replace swaps every
			// exact, case-sensitive occurrence of "Guapo", so a line without that word is shown
			// unchanged.
			string currentCatName = GameControll.instance.getCurrentCatName();
			// Only the maxLevel values listed as cases have scripted steps. Any other value falls
			// to the outer default and ends the tutorial on its first call. The order of the cases
			// does not affect matching, which is why 251 can come before 237.
			switch (GameControll.instance.maxLevel)
			{
			case 1:
				// Level 1 has two steps. Calls with index 1 and then 2 run them, and the third
				// call, with index 3, finishes the tutorial.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					// The key for level 1, step 1 is "1_1". The `as string` cast gives null if the
					// entry is not a string, and Replace on null throws. So every key a step can
					// reach must map to a string entry.
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					// tutorialDefend gets a fixed number written into each case, not
					// tutorialIndex. The two often differ later on: level 2 step 4, for example,
					// passes 4 while its dialog key ends in 3.
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					// Unlike step 1, this step calls no tutorialDefend. It calls stopHand3d and
					// unMasckTower before its dialog and stopHand after it.
					this.stopHand3d();
					this.unMasckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.stopHand();
					// StartCoroutine hands control back at the coroutine's first yield. The camera
					// release and the index increment below therefore run in this same call, ahead
					// of anything the coroutine does after that yield.
					base.StartCoroutine(this.markDragTowerCoroutine(0.1f));
					GameControll.instance.cameraControll.doReleaseCamera();
					this.tutorialIndex++;
					break;
				// Reached on the third call, when tutorialIndex is 3, or with any index other than
				// 1 or 2.
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 2:
				// Level 2 runs steps 1 to 4 in order and finishes on the fifth call, at index 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					// Step 2 shows no masckTower call of its own, so it only follows whatever step
					// 1 set up. It passes 2 to tutorialDefend.
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				// The index goes up to 4 before waitForTutorial starts, and this step shows no
				// dialog. Any call made during or after the 1-second argument therefore runs step
				// 4, not step 3 again.
				case 3:
					this.tutorialIndex++;
					base.StartCoroutine(this.waitForTutorial(1f));
					break;
				case 4:
					this.masckTower();
					// tutorialIndex - 1 makes the key "2_3" at step 4, so this step shows the line
					// stored for step 3. Step 3 itself showed no dialog.
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + (this.tutorialIndex - 1)] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(4);
					this.tutorialIndex++;
					break;
				// Reached at index 5 after the four steps above, or with any index outside 1 to 4.
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 3:
				// Level 3 has a single step. A call with index 1 runs it and leaves the index at
				// 2, and the next call finishes.
				if (this.tutorialIndex == 1)
				{
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
				}
				else
				{
					// Any index other than 1 lands here. That includes 0, or a value left from
					// another level's tutorial, so the tutorial ends without showing anything.
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
				}
				break;
			case 4:
				// Level 4 has the same one-step shape as level 3: index 1 shows "4_1" and calls
				// tutorialDefend(1), and any later call finishes.
				if (this.tutorialIndex == 1)
				{
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
				}
				else
				{
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
				}
				break;
			case 5:
				// Level 5 repeats the one-step shape. The second call, with tutorialIndex 2, takes
				// the else branch and finishes.
				if (this.tutorialIndex == 1)
				{
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
				}
				else
				{
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
				}
				break;
			case 6:
				// Level 6 is also a single step. Its dialog key is "6_1", and the second call
				// finishes.
				if (this.tutorialIndex == 1)
				{
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.dialogWindow.position = new Vector3(this.dialogWindow.position.x, this.dialogWindow.position.y, this.dialogWindow.position.z);
					this.tutorialDefend(1);
					this.tutorialIndex++;
				}
				else
				{
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
				}
				break;
			case 10:
				// Level 10 is a single step whose dialog passes true and 100f as the last two
				// arguments. Levels 3 to 6 pass false and 0f there.
				if (this.tutorialIndex == 1)
				{
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, true, 100f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
				}
				else
				{
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
				}
				break;
			case 11:
				// Level 11 brings in the first forced power-up. Step 1 adds 2 to the index, so the
				// steps run in the order 1, 3, 4, and the tutorial finishes at index 5. Over those
				// calls the dialog keys used are "11_1", "11_3" and "11_4".
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					// Adding 2 moves the index from 1 to 3, so the next call runs case 3.
					this.tutorialIndex += 2;
					break;
				case 2:
					// Runs only when tutorialIndex is 2 on entry. It passes "kc" as the third
					// argument, with true and 100f as the last two.
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), "kc", true, 100f);
					this.tutorialIndex++;
					break;
				case 3:
					// The argument here is 1. Levels 13, 17, 23 and 27 make the same call with 2,
					// 3, 4 and 5, each paired with a pointer at a different power-up button.
					GameControll.instance.cameraControll.gameHuds.forceThreePowerUps(1);
					// This dialog and the one in step 4 skip the Replace call, so any "Guapo" in
					// entries "11_3" and "11_4" is shown literally.
					this.showDialogWindow(false, GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string, string.Empty, false, 0f);
					// The pointer goes to blockPUButton's transform with the same 60f used by
					// every power-up step in this method.
					this.pointToRightDisplacementY(GameControll.instance.cameraControll.gameHuds.blockPUButton.transform, 60f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 4:
					// stopHand runs before the next dialog. tutorialDefend then gets 2, though
					// this is step 4.
					this.stopHand();
					this.showDialogWindow(false, GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string, string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 13:
				// Level 13 runs steps 1, 3, 4 and 5, because step 1 adds 2, and it finishes at
				// index 6. Step 3 shows a dialog only, step 4 forces the power-up and points at
				// it, and tutorialDefend is first called at step 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialIndex += 2;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), "kc", true, 100f);
					this.tutorialIndex++;
					break;
				case 3:
					// Step 3 passes true as the first argument and calls neither masckTower nor
					// tutorialDefend, so it only shows text.
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialIndex++;
					break;
				case 4:
					// Level 13 passes 2 here and points at rowPUButton. Unlike level 11's power-up
					// step, it also calls masckTower first.
					GameControll.instance.cameraControll.gameHuds.forceThreePowerUps(2);
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.pointToRightDisplacementY(GameControll.instance.cameraControll.gameHuds.rowPUButton.transform, 60f);
					this.tutorialIndex++;
					break;
				case 5:
					// stopHand runs before the dialog. tutorialDefend gets 2 even though the index
					// is 5.
					this.stopHand();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 15:
				if (this.tutorialIndex == 1)
				{
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
				}
				else
				{
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
				}
				break;
			case 17:
				// Level 17 has the same shape as level 11: steps 1, 3 and 4, then it finishes at
				// index 5. Its power-up step passes 3, calls masckTower and points at colPUButton.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialIndex += 2;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), "kc", true, 100f);
					this.tutorialIndex++;
					break;
				case 3:
					GameControll.instance.cameraControll.gameHuds.forceThreePowerUps(3);
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.pointToRightDisplacementY(GameControll.instance.cameraControll.gameHuds.colPUButton.transform, 60f);
					this.tutorialIndex++;
					break;
				case 4:
					this.stopHand();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					// tutorialDefend is called only at this last step of level 17, with 2.
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 21:
				// Level 21 finishes inside step 3, not on a separate call. The third call, with
				// index 3, already sets disableTutorial, so playCheers fires on that call and
				// GA_tutorial receives index 4.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					// cleanTutorialDefend comes before tutorialDefend(3), so step 3's call takes
					// place after the cleanup. Only then is the tutorial disabled.
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 23:
				// Level 23 has the same shape as level 17, with 4 passed to forceThreePowerUps and
				// the pointer on areaPUButton. It runs steps 1, 3 and 4 and finishes at index 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialIndex += 2;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), "kc", true, 100f);
					this.tutorialIndex++;
					break;
				case 3:
					GameControll.instance.cameraControll.gameHuds.forceThreePowerUps(4);
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.pointToRightDisplacementY(GameControll.instance.cameraControll.gameHuds.areaPUButton.transform, 60f);
					this.tutorialIndex++;
					break;
				case 4:
					this.stopHand();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 24:
				// Level 24 matches level 21 except that step 3 does not end the tutorial. The
				// third call cleans up and calls tutorialDefend(3), and a fourth call at index 4
				// finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 27:
				// Level 27 is the last of the five power-up tutorials. It passes 5 to
				// forceThreePowerUps and points at colorPUButton, and the steps run 1, 3, 4, then
				// finish at 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialIndex += 2;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), "kc", true, 100f);
					this.tutorialIndex++;
					break;
				case 3:
					GameControll.instance.cameraControll.gameHuds.forceThreePowerUps(5);
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.pointToRightDisplacementY(GameControll.instance.cameraControll.gameHuds.colorPUButton.transform, 60f);
					this.tutorialIndex++;
					break;
				case 4:
					this.stopHand();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 30:
				// Level 30 has three dialog steps, each passing true and 0f as the last two
				// arguments, and it finishes on the fourth call. Only step 3 passes false as the
				// first argument.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, true, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, true, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, true, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 34:
				// Level 34's step 1 shows a dialog without calling tutorialDefend. From then on
				// the tutorialDefend argument trails the index by one: step 2 passes 1 and step 3
				// passes 2. The tutorial finishes at index 4.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialIndex++;
					break;
				case 2:
					// masckTower runs again at step 2, right before the first tutorialDefend call
					// of this level.
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 3:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 46:
				// Level 46 runs steps 1, 3 and 4, because step 1 adds 2, and then reaches its
				// default at index 5. That default still calls tutorialDefend and increments
				// before it finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialIndex += 2;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), "kc", true, 100f);
					this.tutorialIndex++;
					break;
				case 3:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 4:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					// The finishing call runs tutorialDefend(3) before cleanTutorialDefend, the
					// reverse of level 21's order, and raises the index to 6 so GA_tutorial
					// receives 6. The same code runs for any index outside 1 to 4, including 0.
					this.tutorialDefend(3);
					this.tutorialIndex++;
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 58:
				// Level 58 is a single step like level 3: "58_1" with tutorialDefend(1), then the
				// next call finishes.
				if (this.tutorialIndex == 1)
				{
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
				}
				else
				{
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
				}
				break;
			case 71:
				// Level 71's step 2 shows no dialog; it only cleans up and calls
				// tutorialDefend(2). The third call finishes at index 3. Levels 201, 212, 237 and
				// 601 use the same two-step shape.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 89:
				// Level 89 has three steps and finishes on the fourth call. Step 2 calls stopHand
				// before its dialog, and step 3 cleans up before tutorialDefend(3).
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.stopHand();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 111:
				// Level 111 has two dialog steps, and the second passes true as the first
				// argument. It finishes on the third call at index 3.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 130:
				// Level 130's step 3 calls only tutorialDefend(3), with no cleanup and no dialog,
				// unlike level 89's step 3. The fourth call finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 143:
				// Level 143 has two dialog steps, with masckTower called only at step 1, and it
				// finishes at index 3. Level 152 below is identical apart from the level number in
				// its keys.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 152:
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 160:
				// Level 160 stops both hands and cleans up at step 3 before tutorialDefend(3). Its
				// step 2 dialog passes true and 0f as the last two arguments. The fourth call
				// finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, true, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 176:
				// Level 176's two dialogs both pass true and 0f at the end. Step 2 calls
				// masckTower after its dialog rather than before it. Step 3 stops both hands and
				// cleans up, and the fourth call finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, true, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, true, 0f);
					this.masckTower();
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 186:
				// Level 186 stops both hands at step 2, before its dialog, and again at step 3,
				// before the cleanup. It finishes at index 4.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.stopHand();
					this.stopHand3d();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 201:
				// Level 201 has the same two-step shape as level 71: a dialog step, then a step
				// that only cleans up and calls tutorialDefend(2).
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 212:
				// Level 212 also has that two-step shape, with the key "212_1" at step 1, and it
				// finishes on the third call.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 226:
				// Level 226's step 2 calls pointToLeft on timeCounter after both stop calls. The
				// stop calls therefore all run before the new pointing call in that step. Step 3
				// cleans up, and the fourth call finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.stopHand();
					this.stopHand3d();
					this.pointToLeft(this.timeCounter);
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 251:
				// Level 251 calls masckTower at each of its three dialog steps, with
				// tutorialDefend getting 1, 2 and 3. Step 4 stops both hands, cleans up and calls
				// tutorialDefend(4), and the tutorial finishes at index 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				case 4:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(4);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 237:
				// Level 237 has the two-step shape of level 71 and finishes at index 3.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 276:
				// Level 276 has three dialog steps. Its default, at index 4, calls
				// tutorialDefend(4) and increments to 5 before cleaning up, so GA_tutorial
				// receives 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.tutorialDefend(4);
					this.tutorialIndex++;
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 328:
				// Level 328 alternates between steps: step 2 stops both hands before its dialog,
				// and step 3 calls masckTower again. Step 4 stops the hands and cleans up, and the
				// fifth call finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.stopHand();
					this.stopHand3d();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				case 4:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(4);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 351:
				// Level 351's step 3 calls masckTower, shows its dialog, stops both hands and then
				// points left at conditions, in that order. Step 4 cleans up, and the tutorial
				// finishes at index 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.stopHand();
					this.stopHand3d();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.stopHand();
					this.stopHand3d();
					this.pointToLeft(this.conditions);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				case 4:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(4);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 426:
				// Level 426 calls masckTower at both dialog steps. Step 3 cleans up and calls
				// tutorialDefend(3), and the fourth call finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.cleanTutorialDefend();
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 434:
				// Level 434 has the same shape as level 251: three masked dialog steps, then a
				// cleanup step calling tutorialDefend(4), and it finishes at index 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				case 4:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(4);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 501:
				// Level 501 is the longest tutorial here. It has four dialog steps, the fourth
				// also stopping both hands. Step 5 cleans up and calls tutorialDefend(5), and the
				// sixth call finishes.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				case 4:
					this.masckTower();
					this.stopHand();
					this.stopHand3d();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(4);
					this.tutorialIndex++;
					break;
				case 5:
					this.stopHand();
					this.stopHand3d();
					this.cleanTutorialDefend();
					this.tutorialDefend(5);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 601:
				// Level 601 has the two-step shape of level 71 and finishes on the third call.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 701:
				// Level 701's step 2 cleans up first, then calls masckTower and shows its dialog.
				// The third call finishes at index 3.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 726:
				// Level 726 has three dialog steps, with masckTower only at step 1, and finishes
				// on the fourth call at index 4.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 834:
				// Level 834's steps 2 and 3 each clean up, then call masckTower before the dialog.
				// Its default calls tutorialDefend(4) after cleanTutorialDefend but does not
				// increment, so GA_tutorial receives the index this call started with, 4.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.tutorialDefend(4);
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 876:
				// Level 876 never calls masckTower. Steps 2 and 3 clean up before their dialogs,
				// and the default, like level 834's, calls tutorialDefend(4) after the cleanup
				// without incrementing.
				switch (this.tutorialIndex)
				{
				case 1:
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.cleanTutorialDefend();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.tutorialDefend(4);
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 1001:
				// Level 1001 has three dialog steps, the last two each preceded by a cleanup and
				// masckTower, and it finishes on the fourth call.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			case 1026:
				// Level 1026 has four dialog steps. From step 2 on, each step cleans up and calls
				// masckTower before its dialog, and the tutorial finishes at index 5.
				switch (this.tutorialIndex)
				{
				case 1:
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(1);
					this.tutorialIndex++;
					break;
				case 2:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(2);
					this.tutorialIndex++;
					break;
				case 3:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(false, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(3);
					this.tutorialIndex++;
					break;
				case 4:
					this.cleanTutorialDefend();
					this.masckTower();
					this.showDialogWindow(true, (GameControll.instance.dataBase.tutorialWoolyDialogENG[GameControll.instance.level + "_" + this.tutorialIndex] as string).Replace("Guapo", currentCatName), string.Empty, false, 0f);
					this.tutorialDefend(4);
					this.tutorialIndex++;
					break;
				default:
					this.cleanTutorialDefend();
					this.disableTutorial = true;
					GameControll.instance.towerControll.enableConditionLimbs();
					break;
				}
				break;
			default:
				// A maxLevel with no scripted case ends the tutorial on its first gated call
				// without showing a dialog. That call still runs forceIdle and disablePowerUps
				// above, and playCheers below.
				this.cleanTutorialDefend();
				this.disableTutorial = true;
				GameControll.instance.towerControll.enableConditionLimbs();
				break;
			}
			// disableTutorial was false on entry to this branch, so if it is still false the step
			// just run left the tutorial going. Each call therefore ends with exactly one of
			// enableConditionLimbs or disableConditionLimbs, and it matches the new state.
			if (!this.disableTutorial)
			{
				GameControll.instance.towerControll.disableConditionLimbs();
			}
			// Receives the index after the step has moved it. Level 11's first call, for example,
			// sends (11, 3), not (11, 1). A finishing call sends whatever index it finished at.
			GameControll.instance.GA_tutorial(GameControll.instance.maxLevel, this.tutorialIndex);
			// True here only if this call ended the tutorial, because the gate required false on
			// entry. playCheers therefore fires once, on the finishing call.
			if (this.disableTutorial)
			{
				GameControll.instance.cameraControll.gameHuds.tigerControl.playCheers();
			}
		}
		else
		{
			// Runs on each call where the gate fails, including calls after the tutorial has
			// finished. This branch calls forceBlank instead of forceIdle and leaves tutorialIndex
			// unchanged. It makes no GA_tutorial or playCheers call, and it re-applies
			// disableTutorial and enableConditionLimbs.
			GameControll.instance.cameraControll.gameHuds.tigerControl.forceBlank();
			this.disableTutorial = true;
			GameControll.instance.towerControll.enableConditionLimbs();
		}
	}
}
