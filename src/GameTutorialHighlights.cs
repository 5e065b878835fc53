/*
 * Drives the per-level tutorial highlighting on the tower's block grid. tutorialDefend receives a
 * step number tIndex and, for a fixed table of levels, applies tutorialScale or tutorialPUScale to
 * chosen cells of GameControll.instance.towerControll.blockGrid. It then places a marker at one
 * block's climbPointR position through the gameTutorial object held by cameraControll.gameHuds.
 * Later steps of many levels call resetScale on cells raised in earlier steps, so the order in
 * which steps arrive matters. A few steps first search cells for a non-null powerUpInstance, or
 * first add objects or a power-up to the grid, and then highlight. Apart from the disableTutorial
 * flag, the method reads and changes state through the GameControll.instance singleton and keeps
 * nothing between calls.
 */
using UnityEngine;

public partial class GameTutorial : MonoBehaviour {

	/// <summary>
	/// Applies tutorial step tIndex for the current level. The branch is picked by maxLevel, which
	/// the guard makes equal to level. Level and step pairs that are not listed fall through every
	/// branch and change nothing; for example, maxLevel 5 with tIndex 2 fails the level 5 test and
	/// then every later test.
	/// </summary>
	public void tutorialDefend( int tIndex ){
		// All four conditions must hold together. If the tutorial is disabled, if level differs
		// from maxLevel, or during a special event or on a dlc map, no cell is touched and no
		// marker is placed.
		if( disableTutorial == false && GameControll.instance.level == GameControll.instance.maxLevel && GameControll.instance.specialEvent == false && GameControll.instance.dlcMap == false ){
			// Level 1 ignores tIndex. Whatever step number arrives, the same two cells [5,0] and
			// [6,0] get tutorialScale and the marker goes to [5,0], so repeated calls repeat the
			// same highlight.
			if( GameControll.instance.maxLevel == 1 ){
				// GetComponent<Block>() is looked up again on every access. If a grid object has
				// no Block component, Unity returns null and the member call that follows throws
				// NullReferenceException.
				GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
				// The marker position is the climbPointR of [5,0], one of the two scaled cells.
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 2 && tIndex == 1 ){
				// Step 1 scales five cells of row 7, spanning columns 28, 29, 0, 1 and 2, and
				// marks [7,0], the third cell of that run.
				GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,2].GetComponent<Block>().tutorialScale();
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 2 && tIndex == 2 ){
				// Step 2 looks through the five step 1 cells for a non-null powerUpInstance. The
				// checks run in column order 28, 29, 0, 1, 2, and each hit overwrites find, so the
				// last hit wins. Power-ups on [7,29] and [7,1] give find = 1.
				int find = 0;
				if( GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().powerUpInstance != null )find = 28;
				if( GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().powerUpInstance != null )find = 29;
				if( GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().powerUpInstance != null )find = 0;
				if( GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().powerUpInstance != null )find = 1;
				if( GameControll.instance.towerControll.blockGrid[7,2].GetComponent<Block>().powerUpInstance != null )find = 2;
				// If no check hit, find is still 0. This call then targets [7,0], the same cell a
				// hit on column 0 would give.
				GameControll.instance.towerControll.blockGrid[7,find].GetComponent<Block>().tutorialPUScale();
				// The marker goes to the found cell's climbPointR, so it moves with the search
				// result.
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,find].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 2 && tIndex == 4 ){
				// Step 4 scales column 0 from row 2 through row 6 and marks [4,0], the middle row
				// of that run.
				GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 2 && tIndex == 5 ){
				// Step 5 searches the step 4 cells in row order 3, 2, 6, 5, 4 and keeps in find
				// the last row that holds a power-up. Power-ups on [2,0] and [5,0] give find = 5.
				int find = 0;
				if( GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().powerUpInstance != null )find = 3;
				if( GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().powerUpInstance != null )find = 2;
				if( GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().powerUpInstance != null )find = 6;
				if( GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().powerUpInstance != null )find = 5;
				if( GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().powerUpInstance != null )find = 4;
				// find is a row index here. A search with no hit leaves find = 0 and applies
				// tutorialPUScale to [0,0], a cell outside the five searched.
				GameControll.instance.towerControll.blockGrid[find,0].GetComponent<Block>().tutorialPUScale();
				// The marker is set at [2,0] whatever find holds. In the example above,
				// tutorialPUScale goes to [5,0] while the marker sits on [2,0].
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 3 && tIndex == 1 ){
				// Level 3 step 1 scales a three by three patch, rows 5 to 7 by columns 29, 0 and
				// 1, and marks [5,29], the first cell listed.
				GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 3 && tIndex == 2 ){
				// Searches the nine cells scaled in step 1: rows 5 to 7 by columns 29, 0, 1.
				// findRow takes the row and findCol the column. Both are overwritten together, so
				// the last hit in check order wins. Example: power-ups on [6,29] and [5,1] give
				// findRow = 5, findCol = 1.
				int findRow = 0, findCol = 0;
				if( GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().powerUpInstance != null ){findRow = 5;findCol = 29;}
				if( GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().powerUpInstance != null ){findRow = 6;findCol = 29;}
				if( GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().powerUpInstance != null ){findRow = 7;findCol = 29;}
				if( GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().powerUpInstance != null ){findRow = 5;findCol = 0;}
				if( GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().powerUpInstance != null ){findRow = 6;findCol = 0;}
				if( GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().powerUpInstance != null ){findRow = 7;findCol = 0;}
				if( GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().powerUpInstance != null ){findRow = 5;findCol = 1;}
				if( GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().powerUpInstance != null ){findRow = 6;findCol = 1;}
				if( GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().powerUpInstance != null ){findRow = 7;findCol = 1;}
				// With no hit, findRow and findCol both stay 0, so tutorialPUScale reaches [0,0],
				// outside the nine searched cells.
				GameControll.instance.towerControll.blockGrid[findRow,findCol].GetComponent<Block>().tutorialPUScale();
				// The marker uses row 5 with the found column rather than findRow. With findRow =
				// 7 and findCol = 0, the marker goes to [5,0].
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,findCol].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 4 && tIndex == 1 ){
				// Level 4 step 1 widens the level 3 patch to rows 5 to 8 over columns 29, 0 and 1,
				// twelve cells in all, and marks [5,29].
				GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[8,29].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.towerControll.blockGrid[8,1].GetComponent<Block>().tutorialScale();
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 4 && tIndex == 2 ){
				// The level 3 search again, now over the twelve cells of step 1 with row 8 added.
				// Example: power-ups on [8,29] and [6,0] give findRow = 6, findCol = 0.
				int findRow = 0, findCol = 0;
				if( GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().powerUpInstance != null ){findRow = 5;findCol = 29;}
				if( GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().powerUpInstance != null ){findRow = 6;findCol = 29;}
				if( GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().powerUpInstance != null ){findRow = 7;findCol = 29;}
				if( GameControll.instance.towerControll.blockGrid[8,29].GetComponent<Block>().powerUpInstance != null ){findRow = 8;findCol = 29;}
				if( GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().powerUpInstance != null ){findRow = 5;findCol = 0;}
				if( GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().powerUpInstance != null ){findRow = 6;findCol = 0;}
				if( GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().powerUpInstance != null ){findRow = 7;findCol = 0;}
				if( GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().powerUpInstance != null ){findRow = 8;findCol = 0;}
				if( GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().powerUpInstance != null ){findRow = 5;findCol = 1;}
				if( GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().powerUpInstance != null ){findRow = 6;findCol = 1;}
				if( GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().powerUpInstance != null ){findRow = 7;findCol = 1;}
				if( GameControll.instance.towerControll.blockGrid[8,1].GetComponent<Block>().powerUpInstance != null ){findRow = 8;findCol = 1;}
				// As at level 3, no hit leaves both indices at 0 and targets [0,0].
				GameControll.instance.towerControll.blockGrid[findRow,findCol].GetComponent<Block>().tutorialPUScale();
				// Again the marker takes row 5 of the found column, so the example above marks
				// [5,0].
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,findCol].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 5 && tIndex == 1 ){
				// Level 5 step 1 applies tutorialPUScale directly to [5,29] and [5,0] without
				// checking powerUpInstance, and marks [5,0].
				GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialPUScale();
				GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
				GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
			}else if( GameControll.instance.maxLevel == 6  ){
				if( tIndex == 1 ){
					// Row 6 across columns 28, 29, 0 and 1 gets tutorialScale, and row 5 over the
					// same four columns gets tutorialPUScale. The marker goes to [6,28].
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,28].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 10  ){
				if( tIndex == 1 ){
					// Level 10 step 1 scales column 0 from row 4 down to row 0 and marks [3,0],
					// the second cell listed.
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[1,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[0,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 11  ){
				if( tIndex == 2 ){
					// Level 11 and level 13 below each have a step 2 alone, which scales and marks
					// one cell: [5,1] here and [6,1] there.
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 13  ){
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 14  ){
				if( tIndex == 1 ){
					// Level 14 step 1 uses a pattern repeated in step 1 of levels 24 and 34. Row 6
					// at columns 29, 0, 1 and 2 gets tutorialScale, [5,0] and [5,1] get
					// tutorialPUScale, and the marker goes to [6,0].
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 15  ){
				if( tIndex == 1 ){
					// Level 15 step 1 pairs each tutorialScale on row 6, at columns 29, 0, 1 and
					// 2, with towerControll.scaleBubbleTutorial at the same row and column. Level
					// 30 step 3 repeats this pairing on row 2.
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(6,29);
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(6,0);
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(6,1);
					GameControll.instance.towerControll.blockGrid[6,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(6,2);
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 17 ){
				if( tIndex == 2 ){
					// Level 17 step 2 scales and marks the single cell [8,0].
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 21 ){
				if( tIndex == 1 ){
					// Level 21 runs three steps. Step 1 raises [5,0] with tutorialPUScale, step 2
					// scales [5,28] and [5,29], and step 3 calls resetScale on those same three
					// cells, undoing both earlier steps.
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 23 ){
				if( tIndex == 2 ){
					// Level 23 step 2 scales the pair [5,29] and [5,0] and marks [5,0]. This level
					// has no step 1 branch.
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 24 ){
				if( tIndex == 1 ){
					// Step 1 matches level 14 step 1 cell for cell.
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().climbPointR.position);
				}
				// Step 2 keeps the six cells of step 1 but gives [5,0] and [5,1] tutorialScale
				// instead of tutorialPUScale. It places no marker, so this call leaves the marker
				// where step 1 put it.
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
				}
			}else if( GameControll.instance.maxLevel == 27 ){
				if( tIndex == 2 ){
					// Level 27 step 2 scales and marks [5,0] alone.
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 30 ){
				if( tIndex == 3 ){
					// Level 30 acts on step 3 alone. It covers row 2 across columns 29, 0, 1 and
					// 2, with a scaleBubbleTutorial call after each tutorialScale, and puts the
					// marker on [2,0].
					GameControll.instance.towerControll.blockGrid[2,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(2,29);
					GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(2,0);
					GameControll.instance.towerControll.blockGrid[2,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(2,1);
					GameControll.instance.towerControll.blockGrid[2,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.scaleBubbleTutorial(2,2);
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 34 ){
				if( tIndex == 1 ){
					// Step 1 is the level 14 pattern again.
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 applies tutorialPUScale to row 3 at columns 0, 1 and 29 and moves the
					// marker to [3,0]. Nothing from step 1 is reset at this level.
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 46 ){
				if( tIndex == 1 ){
					// Level 46 step 1 applies tutorialScale to [6,29], [6,0], [6,1] and [5,29],
					// applies tutorialPUScale to [5,0] and [5,1], and marks [5,0].
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 moves the highlight to column 0, rows 7 and 8, with tutorialPUScale.
					// Step 3 resets just these two cells, so the step 1 cells keep whatever state
					// step 1 left.
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 58 ){
				if( tIndex == 1 ){
					// Level 58 step 1 first writes towerControll.hSelectSize = 10 and gives [6,0]
					// a power-up, then scales. The power-up type is getMinCombinationForArrows
					// passed through translatePowerUpType, and the block keeps its own color.
					GameControll.instance.towerControll.hSelectSize = 10;
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().setPowerUp( GameControll.instance.towerControll.translatePowerUpType( GameControll.instance.towerControll.getMinCombinationForArrows() ),GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().color );  
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					// tutorialPUScale on [6,0] comes after setPowerUp on the same block, so it
					// acts on the block after the power-up has been set.
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 71 ){
				if( tIndex == 1 ){
					// Level 71 step 1 scales rows 3 and 4 across columns 28, 29, 0 and 1, eight
					// cells in all, and marks [4,0].
					GameControll.instance.towerControll.blockGrid[4,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 resets row 3 alone; the four row 4 cells from step 1 are not reset
					// here.
					GameControll.instance.towerControll.blockGrid[3,28].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 89 ){
				if( tIndex == 1 ){
					// Level 89 shifts a pair of rows by one per step. Step 1 puts tutorialPUScale
					// on row 6 and tutorialScale on row 5; step 2 puts tutorialPUScale on row 5
					// and tutorialScale on row 4. Both steps use columns 29 and 0.
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 resets row 6 alone. The row 5 and row 4 cells keep the state that
					// step 2 gave them.
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 111 ){
				if( tIndex == 1 ){
					// Level 111 step 1 calls addRandObject on [6,29] and [6,0] before scaling, so
					// those two cells are scaled after the objects are added. [7,29] and [7,0] are
					// scaled with them, and the marker goes to [7,29].
					GameControll.instance.towerControll.addRandObject(6,29,0);
					GameControll.instance.towerControll.addRandObject(6,0,0);
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 scales and marks [5,2] first, then resets the four cells scaled in
					// step 1.
					GameControll.instance.towerControll.blockGrid[5,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,2].GetComponent<Block>().climbPointR.position);
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 130 ){
				if( tIndex == 1 ){
					// Level 130 step 1 calls addBchameleon at row 7, column 0, scales [7,0] and
					// [6,0], and places the marker at [5,0], a cell not scaled in this step.
					GameControll.instance.towerControll.addBchameleon(7,0,0);
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 scales and marks [7,29]. Step 3 resets that cell alone, so [7,0] and
					// [6,0] from step 1 stay as step 1 left them.
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 143 ){
				if( tIndex == 1 ){
					// Level 143 step 1 calls addBbomb at [6,29] and [6,0] first, then scales [6,0]
					// and [7,0] and marks [6,0]. [6,29] receives the addBbomb call but no scaling.
					GameControll.instance.towerControll.addBbomb(6,29,0);
					GameControll.instance.towerControll.addBbomb(6,0,0);
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 scales and marks [4,29]; this level has no reset step.
					GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 152 ){
				if( tIndex == 1 ){
					// Level 152 step 1 applies tutorialScale to row 8 and tutorialPUScale to row
					// 7, both at columns 0 and 29, with the marker on [8,29].
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[8,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[8,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 raises [6,28] with tutorialPUScale and marks it, without resetting
					// the step 1 cells.
					GameControll.instance.towerControll.blockGrid[6,28].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,28].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 160 ){
				if( tIndex == 1 ){
					// Level 160 step 1 raises [4,1] with tutorialPUScale and marks it. Step 2
					// calls tutorialPUScale on [4,1] again and scales column 1 from row 3 down to
					// row 0, marking [3,1].
					GameControll.instance.towerControll.blockGrid[4,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[4,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[2,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[1,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[0,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 resets [4,1] and [0,1]; rows 1 to 3 of column 1 are not reset here.
					GameControll.instance.towerControll.blockGrid[4,1].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[0,1].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 176 ){
				if( tIndex == 1 ){
					// Level 176 scales row 2 at columns 1, 0 and 29 in step 1, and the same
					// columns of row 3 in step 2. Both steps put the marker on [2,0].
					GameControll.instance.towerControll.blockGrid[2,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[2,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[8,1].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 186 ){
				if( tIndex == 1 ){
					// Level 186 step 1 applies tutorialPUScale to [8,0] and tutorialScale to row 5
					// at columns 0, 1 and 29, and marks [5,0]. Step 2 scales [7,0] and places no
					// marker. Step 3 resets [8,0] and [7,0], while the row 5 cells stay.
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 201 ){
				if( tIndex == 1 ){
					// Level 201 step 1 scales [4,29] and [5,29], raises [4,0] with tutorialPUScale
					// and marks [4,29]. Step 2 resets [4,0] alone.
					GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 212 ){
				if( tIndex == 1 ){
					// Level 212 and level 226 below share a layout: tutorialScale on row 3 at
					// columns 0, 1 and 29, and tutorialPUScale on [4,0]. Level 212 marks [4,0] and
					// resets it in step 2; level 226 marks [3,0] and resets [4,0] in step 3.
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 226 ){
				if( tIndex == 1 ){
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){

				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 251 ){
				if( tIndex == 1 ){
					// Level 251 step 1 raises five cells with tutorialPUScale, spread over rows 3,
					// 6 and 7. It also scales [5,29] and [6,29] and marks [5,29].
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[7,2].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,27].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[3,3].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 repeats tutorialPUScale on [6,0], [7,28] and [7,2], and moves both
					// the scaled pair and the marker from column 29 to column 1.
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[7,2].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 reaches rows 9 and 10, so blockGrid needs at least 11 rows at this
					// level or the access throws IndexOutOfRangeException. The marker goes to
					// [8,2], a cell not scaled in this step.
					GameControll.instance.towerControll.blockGrid[10,28].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[10,2].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[10,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[9,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[8,2].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 237 ){
				if( tIndex == 4 ){

				}
				if( tIndex == 1 ){
					// Level 237 step 1 scales [6,0] and [7,0], raises [7,29] with tutorialPUScale
					// and marks [7,0]. Step 2 resets [7,29] alone.
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 276 ){
				if( tIndex == 1 ){
					// Level 276 moves the highlight one cell per step. Step 1 scales and marks
					// [7,1], step 2 adds [6,1], step 3 resets [7,1] and moves to [7,28], and step
					// 4 resets [7,28]. [6,1] is not reset in these four steps.
					GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().resetScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 4 ){
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 328 ){
				if( tIndex == 1 ){
					// Level 328 step 1 applies tutorialPUScale to [5,0], [6,1] and [6,29], applies
					// tutorialScale to [6,0] and [7,0], and marks [6,0].
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 switches [6,0] and [7,0] to tutorialPUScale and marks [7,0].
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 scales [8,0] and [9,0] and applies tutorialPUScale to [7,0] once
					// more. Step 4 resets [7,0], [8,0] and [9,0]; [6,0] and the three step 1
					// power-up cells are not reset there.
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[9,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 4 ){
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[9,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 351 ){
				if( tIndex == 1 ){
					// Level 351 step 1 scales [7,1] and [6,1], raises [5,1] and [5,28] with
					// tutorialPUScale, and marks [6,1].
					GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 extends column 1 with [8,1] and [9,1] and marks [8,1].
					GameControll.instance.towerControll.blockGrid[8,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[9,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[8,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 resets [7,1] and [6,1] and calls tutorialPUScale on [5,28] again.
					// Step 4 resets [5,28] and [5,1]. [8,1] and [9,1] from step 2 are not reset in
					// these steps.
					GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().tutorialPUScale();
				}
				if( tIndex == 4 ){
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 426 ){
				if( tIndex == 1 ){
					// Level 426 step 1 raises [4,0] with tutorialPUScale but places no marker.
					// Step 2 resets that cell, scales [6,28] and [7,28] and marks [7,28]; step 3
					// resets those two.
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialPUScale();
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[6,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[6,28].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 434 ){
				if( tIndex == 1 ){
					// Level 434 step 1 scales [7,1], [8,1] and [8,0] and marks [7,1].
					GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[8,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 adds rows 9 and 10 of column 1; row index 10 needs at least 11 rows
					// in blockGrid. The marker is placed again at [7,1].
					GameControll.instance.towerControll.blockGrid[9,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[10,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 resets [8,1] and [7,1], moves the highlight to column 29 at rows 7
					// and 8, and marks [8,29]. Step 4 resets those two and [8,0]; [9,1] and [10,1]
					// stay as step 2 left them.
					GameControll.instance.towerControll.blockGrid[8,1].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[8,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[8,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 4 ){
					GameControll.instance.towerControll.blockGrid[8,29].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[8,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 501 ){
				if( tIndex == 1 ){
					// Level 501 step 1 scales [3,29] and [4,29], raises [3,0], [5,2] and [7,28]
					// with tutorialPUScale, and marks [4,29]. Step 5 later resets those three
					// raised cells.
					GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[5,2].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 scales column 27 at rows 5 and 4 and marks [5,27].
					GameControll.instance.towerControll.blockGrid[5,27].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,27].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,27].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 checks the two step 2 cells with row 4 last, so power-ups on both
					// give find = 4. With neither, find stays 0 and [0,27] receives both the
					// tutorialPUScale call and the marker.
					int find = 0;
					if( GameControll.instance.towerControll.blockGrid[5,27].GetComponent<Block>().powerUpInstance != null ){find = 5;}
					if( GameControll.instance.towerControll.blockGrid[4,27].GetComponent<Block>().powerUpInstance != null ){find = 4;}
					GameControll.instance.towerControll.blockGrid[find,27].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[find,27].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 4 ){
					// Step 4 calls tutorialPUScale on [4,27] directly, without the step 3 search.
					GameControll.instance.towerControll.blockGrid[4,27].GetComponent<Block>().tutorialPUScale();
				}
				if( tIndex == 5 ){
					// Step 5 resets the three cells raised in step 1; the column 27 cells from
					// steps 2 to 4 are not reset here.
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[5,2].GetComponent<Block>().resetScale();
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 601 ){
				if( tIndex == 1 ){
					// Level 601 step 1 matches level 111 step 1, with addRandBObject in place of
					// addRandObject on [6,29] and [6,0].
					GameControll.instance.towerControll.addRandBObject(6,29,0);
					GameControll.instance.towerControll.addRandBObject(6,0,0);
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 701 ){
				if( tIndex == 1 ){
					// Level 701 step 1 scales row 5 across columns 28, 29, 0, 1 and 2 and marks
					// [5,0].
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,2].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 726 ){
				if( tIndex == 1 ){
					// Level 726 step 1 places the marker on [5,0] without scaling any cell.
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 scales column 0 at rows 4, 3 and 2 and marks [4,0].
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[2,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 scales column 28 at rows 8, 7 and 6, raises [5,29] with
					// tutorialPUScale, and marks [8,28]. No step at this level resets these cells.
					GameControll.instance.towerControll.blockGrid[8,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[7,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[8,28].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 834 ){
				if( tIndex == 1 ){
					// Level 834 scales a three-cell run of rows 7, 6 and 5 in one column per step:
					// column 0 in step 1, column 1 in step 2 and column 29 in step 3. Each of
					// these steps marks row 7 of its column.
					GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,1].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,1].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[6,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[7,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 4 ){
					// Step 4 resets [5,0] alone; the other eight cells from steps 1 to 3 are not
					// reset at this level.
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().resetScale();
				}
			}else if( GameControll.instance.maxLevel == 876 ){
				if( tIndex == 1 ){
					// Level 876 step 1 places the marker on [3,29] and scales nothing.
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[3,29].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 1001 ){
				if( tIndex == 1 ){
					// Levels 1001 and 1026 run identical steps. Step 1 raises [5,0] with
					// tutorialPUScale and marks it.
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Step 2 scales [5,29], [5,28] and [4,28] and marks [5,29].
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Step 3 raises [4,0] and [3,0] with tutorialPUScale, while the marker goes to
					// [4,29], a cell neither raised nor scaled in this step.
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().climbPointR.position);
				}
			}else if( GameControll.instance.maxLevel == 1026 ){
				if( tIndex == 1 ){
					// Same cells and marker as level 1001 step 1.
					GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,0].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 2 ){
					// Same three scaled cells and marker as level 1001 step 2.
					GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[5,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.towerControll.blockGrid[4,28].GetComponent<Block>().tutorialScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[5,29].GetComponent<Block>().climbPointR.position);
				}
				if( tIndex == 3 ){
					// Same as level 1001 step 3, including the marker on [4,29].
					GameControll.instance.towerControll.blockGrid[4,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.towerControll.blockGrid[3,0].GetComponent<Block>().tutorialPUScale();
					GameControll.instance.cameraControll.gameHuds.gameTutorial.tutorialMarkBlock(GameControll.instance.towerControll.blockGrid[4,29].GetComponent<Block>().climbPointR.position);
				}
			}
		}
	}
}
