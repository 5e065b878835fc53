/*
 * Handles selection and clearing on the tower grid: it flood-fills connected power-up blocks,
 * gathers win-condition neighbours, routes touches by gameplay mode, picks which power-up a chain
 * earns and resolves a fired chain. The selection methods fill selectedBlocks and the shared
 * min/max row and column bounds. translatePowerUpType, translatePowerUpDecal and fireActualChain
 * then read those bounds to pick the arrow direction and each block's gem value. fireActualChain
 * runs the rest of a move: it marks and hits collateral neighbours, resolves each selected block,
 * updates win counters, score and combo stats, advances obstacles when no power-up is active and
 * spends one move.
 */
using UnityEngine;
using System.Collections;

public partial class TowerControll : MonoBehaviour
{
	/// <summary>
	/// Recursive flood fill over neighbouring blocks that carry a power-up and have no win
	/// condition, skipping falling blocks. Setting visited before recursing is what stops the fill
	/// from looping back through cells it has already taken. virtualCol counts steps left and right
	/// from the start, apart from the grid column c. This lets the width be measured along the
	/// path. For example, two steps left (-2) and one step right of the start (1) give hSelectSize
	/// 3.
	/// </summary>
	private void selectContiguousPowerUpsAuto(int r,int c,int virtualCol)
	{		
		if(blockGrid[r,c] != null && blockGrid[r,c].GetComponent<Block>().powerUpInstance != null && !blockGrid[r,c].GetComponent<Block>().visited			            
			&& blockGrid[r,c].GetComponent<Block>().winConditionInstance == null && !blockGrid[r,c].GetComponent<Block>().isBussyFalling)
		{
			selectedBlocks.Add(blockGrid[r,c]);
			blockGrid[r,c].GetComponent<Block>().visited = true;
			// The four bounds only grow or shrink here and are never reset. They describe this
			// selection only if the caller resets them before the first call.
			if(virtualCol > maxSelectCol)
			{
				maxSelectCol = virtualCol;
			}
			if(virtualCol < minSelectCol)
			{
				minSelectCol = virtualCol;
			}
			hSelectSize = maxSelectCol - minSelectCol;

			if(r > maxSelectSize)
			{
				maxSelectSize = r;
			}
			if(r<minSelectSize)
			{
				minSelectSize = r;
			}
			vSelectSize = maxSelectSize-minSelectSize;
			//Revisamos por todos lados

			selectContiguousPowerUpsAuto(r,leftBlock(c),virtualCol-1);
			selectContiguousPowerUpsAuto(r,rightBlock(c),virtualCol+1);
			selectContiguousPowerUpsAuto(upBlock(r),c,virtualCol);
			selectContiguousPowerUpsAuto(downBlock(r),c,virtualCol);
		}
	}

	/// <summary>
	/// Runs only once the selection reaches minimunNumBlockSelection and always replaces
	/// conditionList. It collects the direct neighbours of selected blocks that are valid win
	/// conditions for colorB.
	/// </summary>
	private void selectContiguousConditions(int colorB)
	{
		if(selectedBlocks != null && selectedBlocks.Count >= minimunNumBlockSelection)
		{
			conditionList = new ArrayList();
			
			foreach(GameObject selectedBlock in selectedBlocks)
			{
				int r = selectedBlock.GetComponent<Block>().ren;
				int c = selectedBlock.GetComponent<Block>().col;
				
				if(blockGrid[upBlock(r),c] != null && !blockGrid[upBlock(r),c].GetComponent<Block>().isBussyFalling
				   && !blockGrid[upBlock(r),c].GetComponent<Block>().visited && blockGrid[upBlock(r),c].GetComponent<Block>().isValidWinCondition(colorB))
				{
					// Marking visited means a neighbour shared by two selected blocks is added
					// only once.
					blockGrid[upBlock(r),c].GetComponent<Block>().visited = true;
					conditionList.Add(blockGrid[upBlock(r),c]);
				}
				if(blockGrid[downBlock(r),c] != null && !blockGrid[downBlock(r),c].GetComponent<Block>().isBussyFalling
				   && !blockGrid[downBlock(r),c].GetComponent<Block>().visited && blockGrid[downBlock(r),c].GetComponent<Block>().isValidWinCondition(colorB))
				{
					blockGrid[downBlock(r),c].GetComponent<Block>().visited = true;
					conditionList.Add(blockGrid[downBlock(r),c]);
				}
				if(blockGrid[r,rightBlock(c)] != null && !blockGrid[r,rightBlock(c)].GetComponent<Block>().isBussyFalling
				   && !blockGrid[r,rightBlock(c)].GetComponent<Block>().visited && blockGrid[r,rightBlock(c)].GetComponent<Block>().isValidWinCondition(colorB))
				{
					blockGrid[r,rightBlock(c)].GetComponent<Block>().visited = true;
					conditionList.Add(blockGrid[r,rightBlock(c)]);
				}
				if(blockGrid[r,leftBlock(c)] != null && !blockGrid[r,leftBlock(c)].GetComponent<Block>().isBussyFalling
				   && !blockGrid[r,leftBlock(c)].GetComponent<Block>().visited && blockGrid[r,leftBlock(c)].GetComponent<Block>().isValidWinCondition(colorB))
				{
					blockGrid[r,leftBlock(c)].GetComponent<Block>().visited = true;
					conditionList.Add(blockGrid[r,leftBlock(c)]);
				}
			}
		}
	}

	//Estos son bloques que se ponen de trampa en los niveles, para que cuando caigan se resbalen con los deslices de hielo
	//o se detengan con los complejos
	public bool isPlayableBlock(int ro,int co)
	{
		// The cell must hold a block, because GetComponent is called on it straight away. Blocks
		// without a win condition are playable, and so are bomb and chameleon conditions.
		if(blockGrid[ro,co].GetComponent<Block>().winConditionInstance == null)
		{
			return true;
		}
		else if(blockGrid[ro,co].GetComponent<Block>().winConditionInstance.GetComponent<WinCondition>().isBBomb() ||
			    blockGrid[ro,co].GetComponent<Block>().winConditionInstance.GetComponent<WinCondition>().isBChameleon())
		{
			return true;
		}
		return false;
	}

	private void On_TouchDown(Gesture gesture)
	{
		// Touches are ignored during cooldown or once the "moves" counter reaches zero. A gameplay
		// type other than these three does nothing.
		if(touchCoolDown && (int)GameControll.instance.dataBase.looseConditions["moves"] > 0)
		{
			if(GameControll.instance.typeGameplay == GameControll.gamplayType.Puzzle)
			{
				swipeSelection(gesture);
			}
			else if(GameControll.instance.typeGameplay == GameControll.gamplayType.Defend)
			{
				oneTapSelection(gesture);
			}
			else if(GameControll.instance.typeGameplay == GameControll.gamplayType.Match)
			{
				matchSelection(gesture);
			}
		}
	}

	public bool isDiagonal(GameObject b1,GameObject b2)
	{
		// Only checks that both row and column differ, not the distance, so (0,0) and (5,3) also
		// count as diagonal.
		if(b1.GetComponent<Block>().ren != b2.GetComponent<Block>().ren && b1.GetComponent<Block>().col != b2.GetComponent<Block>().col)
		{
			return true;
		}
		return false;
	}

	public bool isAdjacent(GameObject b1,GameObject b2)
	{
		// Rows may differ by at most one. Columns count as adjacent when they are one apart or
		// when they differ by at least col-1, which joins the last and first columns. With col 8,
		// columns 0 and 7 differ by 7 and are adjacent. A block is also adjacent to itself, and
		// diagonal neighbours pass as well.
		if(Mathf.Abs(b1.GetComponent<Block>().ren - b2.GetComponent<Block>().ren) <= 1)
		{
			if(Mathf.Abs(b1.GetComponent<Block>().col - b2.GetComponent<Block>().col) <= 1 || Mathf.Abs(b1.GetComponent<Block>().col - b2.GetComponent<Block>().col) >= (col-1))
			{
				return true;
			}
		}

		return false;
	}

	public void spawnPowerUp(GameObject b,int powerUpType)
	{
		// Chains below the arrow threshold earn nothing. Static or non-detachable blocks are
		// skipped.
		if(powerUpType >= minCombinationForArrows)
		{
			if(b.GetComponent<Block>().isDetachable && !b.GetComponent<Block>().staticBlock)
			{
				// The old block is flagged as a dummy and a fresh block of the same colour is
				// spawned in its cell. The grid is read again afterwards, so the power-up goes on
				// whatever block spawnBlock left in that cell.
				b.GetComponent<Block>().isDetachableDummy = true;
				spawnBlock(b.GetComponent<Block>().ren,b.GetComponent<Block>().col,b.GetComponent<Block>().color);
				blockGrid[b.GetComponent<Block>().ren,b.GetComponent<Block>().col].GetComponent<Block>().setPowerUp(translatePowerUpType(powerUpType),b.GetComponent<Block>().color);
				blockGrid[b.GetComponent<Block>().ren,b.GetComponent<Block>().col].GetComponent<Block>().playPower();
			}			
		}
	}

	public Transform translatePowerUpType(int powerUpType)
	{
	    // There is no lower check here, because spawnPowerUp already filters out chains below
	    // minCombinationForArrows. A ties-go-vertical rule applies: with hSelectSize 2 and
	    // vSelectSize 2 the result is blockPowerUps[1].
	    if(powerUpType < minCombinationForBombs)
		{
			if(hSelectSize > vSelectSize)
			{
				return blockPowerUps[0];
			}
			else
			{
				return blockPowerUps[1];
			}
		}
		else if(powerUpType < minCombinationForFireworks)
		{
			return blockPowerUps[2];
		}
		return blockPowerUps[3];
	}

	public int translatePowerUpDecal(int powerUpType)
	{
		// Uses the same thresholds as translatePowerUpType, shifted by one. Any chain at or above
		// the arrow threshold gets decal index = power-up index + 1, and 0 means no power-up.
		if(powerUpType < minCombinationForArrows)
		{
			return 0;
		}
		if(powerUpType < minCombinationForBombs)
		{
			 if(hSelectSize > vSelectSize)
			 {
				return 1;
			 }
			 else
			 {
				return 2;
			 }
		}
		else if(powerUpType < minCombinationForFireworks)
		{
			return 3;
		}
		return 4;
	}

	//Encuentra los bloques que seran afectados visualmente por la explosion en X o Y de un PowerUp
	public void findColateralVFXBlocks()
	{
		// The list is rebuilt each call, but colateralHit marks stay on the blocks. A neighbour
		// joins the list only while its mark is still 'n', so each one appears once.
		colateralVFXBlocks = new ArrayList();
		foreach(GameObject b in selectedBlocks)
		{
			GameObject vfxB = blockGrid[upBlock(b.GetComponent<Block>().ren),b.GetComponent<Block>().col];
			if(vfxB != null && !selectedBlocks.Contains(vfxB))
			{
				if(vfxB.GetComponent<Block>().colateralHit == 'n')
				{
					colateralVFXBlocks.Add(vfxB);
				}
				// Vertical marks never overwrite 'r' or 'l'. Horizontal marks always overwrite, so
				// a block beside the selection keeps its sideways mark even if it also lies above
				// or below a selected block.
				if(vfxB.GetComponent<Block>().colateralHit != 'r' && vfxB.GetComponent<Block>().colateralHit != 'l')
				{
					vfxB.GetComponent<Block>().colateralHit = 'd';
				}
			}
			vfxB = blockGrid[downBlock(b.GetComponent<Block>().ren),b.GetComponent<Block>().col];
			if(vfxB != null && !selectedBlocks.Contains(vfxB))
			{
				if(vfxB.GetComponent<Block>().colateralHit == 'n')
				{
					colateralVFXBlocks.Add(vfxB);
				}
				if(vfxB.GetComponent<Block>().colateralHit != 'r' && vfxB.GetComponent<Block>().colateralHit != 'l')
				{
					vfxB.GetComponent<Block>().colateralHit = 'u';
				}
			}
			vfxB = blockGrid[b.GetComponent<Block>().ren,leftBlock(b.GetComponent<Block>().col)];
			if(vfxB != null && !selectedBlocks.Contains(vfxB))
			{
				if(vfxB.GetComponent<Block>().colateralHit == 'n')
				{
					colateralVFXBlocks.Add(vfxB);
				}
				vfxB.GetComponent<Block>().colateralHit = 'r';
			}
			vfxB = blockGrid[b.GetComponent<Block>().ren,rightBlock(b.GetComponent<Block>().col)];
			if(vfxB != null && !selectedBlocks.Contains(vfxB))
			{
				if(vfxB.GetComponent<Block>().colateralHit == 'n')
				{
					colateralVFXBlocks.Add(vfxB);
				}
				vfxB.GetComponent<Block>().colateralHit = 'l';
			}
		}
	}

	/// <summary>
	/// Acts on the list built by findColateralVFXBlocks, so that method must run first.
	/// </summary>
	public void executeColateralHit()
	{
		foreach(GameObject b in colateralVFXBlocks)
		{
			b.GetComponent<Block>().executeColateralHit();
		}
	}

	/// <summary>
	/// addMatchBlocks runs before the emptiness check and can add to the selection. initRowBase is
	/// the lowest selected row, so gem values count rows up from the bottom of the selection.
	/// </summary>
	public void fireActualChain()
	{
		int actualRow = 0;
		int initRowBase = minSelectSize;
	    int maxBlocks = 0;

		addMatchBlocks();

		if(selectedBlocks != null && selectedBlocks.Count > 0)
		{
			findColateralVFXBlocks();
			executeColateralHit();

			resetFireSuggestionCounter();

			GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialCleanSelectionPath();

			GameControll.instance.actualChainCounter = 0;
			(selectedBlocks[0] as GameObject).GetComponent<Block>().playSound = true;
			foreach(GameObject destroyableBlock in selectedBlocks)
			{
			   if(!destroyableBlock.GetComponent<Block>().staticBlock)
			   {
					// actualRow counts the non-static blocks processed so far, not a grid row. It
					// sets each block's delay order and the combo value scored below.
					actualRow++;
					if(destroyableBlock.GetComponent<Block>().winConditionInstance == null)
					{
						destroyBubble(destroyableBlock.GetComponent<Block>().ren,destroyableBlock.GetComponent<Block>().col);
					}
					else if(destroyableBlock.GetComponent<Block>().winConditionInstance.GetComponent<WinCondition>().hits <= 1)
					{
						destroyBubble(destroyableBlock.GetComponent<Block>().ren,destroyableBlock.GetComponent<Block>().col);
					}
					destroyIce(destroyableBlock);
					destroyJelly(destroyableBlock);
					destroySecuencer(destroyableBlock);
					destroyRandomSecuencer(destroyableBlock);
					destroyMole(destroyableBlock);
					destroyClam(destroyableBlock);
					destroyTarget(destroyableBlock);

					// Example: with minSelectSize 3, a block in row 5 gets gemValue 3.
					destroyableBlock.GetComponent<Block>().gemValue = destroyableBlock.GetComponent<Block>().ren - initRowBase + 1;

					// A block that ties or beats the tallest so far keeps its value, clears the
					// block under it to -1 and becomes the recorded highest position. The ren > 0
					// guard keeps row 0 from reaching below the grid.
					if(destroyableBlock.GetComponent<Block>().gemValue >= maxBlocks)
					{
						maxBlocks = destroyableBlock.GetComponent<Block>().gemValue;
						
						if(destroyableBlock.GetComponent<Block>().ren > 0)
						{
							blockGrid[downBlock(destroyableBlock.GetComponent<Block>().ren),destroyableBlock.GetComponent<Block>().col].GetComponent<Block>().gemValue = -1;
						}
						
						lastSelectionHigerColumn = destroyableBlock.GetComponent<Block>().col;
						lastSelectionHigerRenglon = destroyableBlock.GetComponent<Block>().ren;
					}
					else
					{
						// A shorter block drops to -1 when the block above it holds an equal or
						// higher value, and the block below it is always cleared.
						if(blockGrid[upBlock(destroyableBlock.GetComponent<Block>().ren),destroyableBlock.GetComponent<Block>().col].GetComponent<Block>().gemValue >= destroyableBlock.GetComponent<Block>().gemValue)
						{
							destroyableBlock.GetComponent<Block>().gemValue = -1;
						}
						blockGrid[downBlock(destroyableBlock.GetComponent<Block>().ren),destroyableBlock.GetComponent<Block>().col].GetComponent<Block>().gemValue = -1;
					}


					// Colour is 0-based while the counter key is 1-based, so colour 0 updates
					// "color1". Balloon and voodie balloon conditions are left out of the win
					// counters. The particle appears only when updateWinCondition returns true.
					if(!GameControll.instance.allowOnePush && destroyableBlock.GetComponent<Block>().updateConditionHits((selectedBlocks[0] as GameObject).GetComponent<Block>().color) <= 0)
					{
						if(destroyableBlock.GetComponent<Block>().winConditionInstance == null)
						{
							if(GameControll.instance.dataBase.updateWinCondition("color"+(destroyableBlock.GetComponent<Block>().color+1),1))
							{//Aqui se debe mostrar una particula sobre cond objetivo
								destroyableBlock.GetComponent<Block>().spawnUpdateConditionParticle();
							}
						}
						else
						{
							if(!destroyableBlock.GetComponent<Block>().winConditionInstance.GetComponent<WinCondition>().isBallon() && !destroyableBlock.GetComponent<Block>().winConditionInstance.GetComponent<WinCondition>().isVoodieBallon())
							{
								if(GameControll.instance.dataBase.updateWinCondition((destroyableBlock.GetComponent<Block>().winConditionInstance.GetComponent<WinCondition>().typeCondition+"s"),1))
								{
									destroyableBlock.GetComponent<Block>().spawnUpdateConditionParticle();
								}
							}
						}
						// With executeRowPU set, every block uses the same total of 1 instead of
						// the selection size.
						if(GameControll.instance.executeRowPU)
						{
							destroyableBlock.GetComponent<Block>().OpenCloseDelayed(actualRow,1);
						}
						else
						{
							destroyableBlock.GetComponent<Block>().OpenCloseDelayed(actualRow,selectedBlocks.Count);
						}
					}
					else if(GameControll.instance.allowOnePush && destroyableBlock.GetComponent<Block>().open)
					{
						destroyableBlock.GetComponent<Block>().OpenCloseDelayed(actualRow,selectedBlocks.Count);
					}
					// gemValue above 1 means ren is at least minSelectSize + 1, so ren-1 stays at
					// or above the lowest selected row.
					if(destroyableBlock.GetComponent<Block>().gemValue > 1)
					{
						blockGrid[destroyableBlock.GetComponent<Block>().ren-1,destroyableBlock.GetComponent<Block>().col].GetComponent<Block>().gemValue = 0;
					}
				}
				else
				{
					// Static blocks use a delay of at least 2 when no non-static block has been
					// counted yet.
					if(actualRow < 1)
					{
						actualRow = 2;
					}
					destroyableBlock.GetComponent<Block>().KillVoodieDelayed(actualRow,selectedBlocks.Count);
				}
			}

			if(!GameControll.instance.towerControll.endSecuence)
			{
				GameControll.instance.actualPoints +=GameControll.instance.dataBase.calcComboValue(actualRow);
				GameControll.instance.cameraControll.gameHuds.actualPoints.text = string.Empty+GameControll.instance.actualPoints;
			}

			if(!endSecuence)
			{
				GameControll.instance.cameraControll.gameHuds.tigerControl.playCombo(actualRow);
			}


			// Obstacles and NPCs take their turn only for a normal move, not while a power-up is
			// active or the laser is ready.
			if(!GameControll.instance.powerUps() && !isLaserReady)
			{
				expandIce();
				expandJelly();
				inflateBallon();
				inflateVoodieBallon();
				changeChameleonsColor();
				reduceBBombsTimer();
				flyingVoodiesFly();
				increaseDecreaseFrecuency();
				blockEaterEat();
				checkDangerousNPC();
				hideMole();
				hideClam();
				switchTarget();
			}

			// One-push mode lasts for a single fired chain only.
			GameControll.instance.allowOnePush = false;
			if(GameControll.instance.typeGameplay == GameControll.gamplayType.Puzzle && !GameControll.instance.powerUps())
			{
				StartCoroutine(npcPathCoroutine());
			}
			if(GameControll.instance.typeGameplay == GameControll.gamplayType.Defend && !endSecuence && !GameControll.instance.powerUps())
			{
				StartCoroutine(invaderPathCoroutine());
				// In Defend and Match the combo size is the whole selection, replacing the
				// height-based maxBlocks.
				maxBlocks = selectedBlocks.Count;
			}
			if(GameControll.instance.typeGameplay == GameControll.gamplayType.Match && !endSecuence && !GameControll.instance.powerUps())
			{
				StartCoroutine(invaderPathCoroutine());
				maxBlocks = selectedBlocks.Count;
			}

			if(GameControll.instance.maxCombo < selectedBlocks.Count)
			{
				GameControll.instance.maxCombo = selectedBlocks.Count;
			}
			GameControll.instance.numCombo++;
			GameControll.instance.totalCombo += selectedBlocks.Count;
			// Integer division gives the truncated mean, so 17 blocks over 4 combos gives 4.
			GameControll.instance.midCombo = GameControll.instance.totalCombo / GameControll.instance.numCombo;


			triggerCombo(maxBlocks);				

			if(selectedBlocks.Count > 0)
			{
				comboLabel.playVanishingLabel(((GameObject)selectedBlocks[selectedBlocks.Count - 1]).GetComponent<Block>().jumpPoint.position,maxBlocks);
			}
			// Each fired chain spends one move, which On_TouchDown checks before allowing the next
			// selection.
			GameControll.instance.dataBase.updateLooseCondition("moves",1);

			GameControll.instance.cameraControll.gameHuds.hitMoves();

			GameControll.instance.checkConditionsDelayed();
			if(!GameControll.instance.cameraControll.gameHuds.gameTutorial.disableTutorial)
			{
				GameControll.instance.cameraControll.gameHuds.gameTutorial.showTutorialDefend();
			}
			GameControll.instance.calcStars();
			resetHelpSystem(false);
		}
	}

	public void playStar()
	{
		// Plays the star effect on the first selected block, and does nothing when the selection
		// is empty.
		if(selectedBlocks.Count > 0)
		{
			(selectedBlocks[0] as GameObject).GetComponent<Block>().playStar();
		}
	}

	public void increaseTotalBlocksDestroyed(int column, int displacement)
	{
		// Counts a destroyed block, then passes its column and displacement to
		// spawnObstacleConditions.
		totalBlocksDestroyed ++;
		spawnObstacleConditions(column,displacement);
	}
}
