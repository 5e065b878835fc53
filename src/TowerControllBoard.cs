using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tower's board: the grid of blocks (row 0 at the bottom, col columns that wrap around),
/// the touches of each mode turned into a chain (a drag in Puzzle, a tap in Defend, a swap in
/// Match), the power-ups a chain leaves and their blasts, the HUD power-ups, and the blocks
/// above a chain falling while new ones refill the columns.
/// </summary>
public partial class TowerControll : MonoBehaviour
{
	[System.NonSerialized] public GameObject[,] blockGrid;
	public int col = 30;
	public int rows = 11;
	public Transform blockPrefab;
	// 0 horizontal arrow, 1 vertical arrow, 2 bomb, 3 firework.
	public Transform[] blockPowerUps;
	public ComboLabel comboLabel;
	public float radius = 5f;
	public float rowHeight = 1f;
	// A chain needs minimunNumBlockSelection blocks; from minCombinationForArrows up it leaves
	// an arrow, then a bomb, then a firework.
	public int minimunNumBlockSelection = 2;
	public int minCombinationForArrows = 5;
	public int minCombinationForBombs = 9;
	public int minCombinationForFireworks = 11;
	// Match lines up this many of a colour.
	public int minMatchLine = 3;
	// A chain's blocks pop for this long before the columns close up.
	public float popTime = 0.45f;

	public ArrayList selectedBlocks = new ArrayList();
	public ArrayList conditionList = new ArrayList();
	public ArrayList colateralVFXBlocks = new ArrayList();
	int minSelectCol, maxSelectCol, minSelectSize, maxSelectSize;
	public int hSelectSize;
	public int vSelectSize;
	int lastSelectionHigerColumn, lastSelectionHigerRenglon;
	// Taps are taken while true: not while a chain settles nor once the level has ended.
	public bool touchCoolDown;
	public bool endSecuence;
	public bool isLaserReady;
	public int totalBlocksDestroyed;

	bool collapsing;
	// A drag under way in Puzzle (its path is selectedBlocks); the first block of a swap in
	// Match, and a swap whose lines are still to be taken.
	bool dragging;
	Block matchFirst;
	bool matchPending;
	int helpCounter, fireSuggestionCounter;

	void Awake()
	{
		GameControll.instance.towerControll = this;
	}

	void OnEnable()
	{
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}

	void OnDisable()
	{
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	// Builds the tower of the level loaded, then starts its tutorial.
	void Start()
	{
		DataBase dataBase = GameControll.instance.dataBase;
		blockGrid = new GameObject[rows, col];
		for (int r = 0; r < rows; r++)
		{
			for (int c = 0; c < col; c++)
			{
				spawnBlock(r, c, dataBase.levelGrid[rows - 1 - r][c] - '1');
			}
		}
		foreach (int[] p in dataBase.levelPowerUps)
		{
			blockGrid[p[0], p[1]].GetComponent<Block>().setPowerUp(blockPowerUps[p[2]], blockGrid[p[0], p[1]].GetComponent<Block>().color);
		}
		placeLevelConditions();
		spawnWalkers();
		touchCoolDown = true;
		GameControll.instance.cameraControll.gameHuds.gameTutorial.startTutorial();
	}

	void Update()
	{
		if (!touchCoolDown && !endSecuence && !isSettling())
		{
			touchCoolDown = true;
		}
	}

	// True while a chain's blocks pop or the blocks above them fall, or a laser is to fire.
	public bool isSettling()
	{
		return isLaserReady || isMoving();
	}

	bool isMoving()
	{
		if (collapsing)
		{
			return true;
		}
		foreach (GameObject b in blockGrid)
		{
			if (b.GetComponent<Block>().isBussyFalling)
			{
				return true;
			}
		}
		return false;
	}

	public int getRen()
	{
		return rows;
	}

	public int leftBlock(int c)
	{
		return (c - 1 + col) % col;
	}

	public int rightBlock(int c)
	{
		return (c + 1) % col;
	}

	// The row above and below; the top and bottom rows answer themselves.
	public int upBlock(int r)
	{
		return r < rows - 1 ? r + 1 : r;
	}

	public int downBlock(int r)
	{
		return r > 0 ? r - 1 : r;
	}

	public int getMinCombinationForArrows()
	{
		return minCombinationForArrows;
	}

	Vector3 cellPosition(float r, int c)
	{
		float angle = c * 2f * Mathf.PI / col;
		return new Vector3(Mathf.Sin(angle) * radius, r * rowHeight, -Mathf.Cos(angle) * radius);
	}

	// A new block of that colour in the cell; the block there before is left to its caller.
	public void spawnBlock(int r, int c, int color)
	{
		Block b = Instantiate(blockPrefab, transform).GetComponent<Block>();
		b.col = c;
		b.color = color;
		b.transform.localPosition = cellPosition(r, c);
		b.moveTo(r, cellPosition(r, c));
		blockGrid[r, c] = b.gameObject;
	}

	// The block in the cell pops. When the cell's block is not in the chain, the call is for the
	// chain's block a power-up replaced there (its dummy): only the dummy goes.
	public void destroyBubble(int r, int c)
	{
		Block b = blockGrid[r, c].GetComponent<Block>();
		if (!selectedBlocks.Contains(b.gameObject))
		{
			foreach (GameObject s in selectedBlocks)
			{
				Block d = s == null ? null : s.GetComponent<Block>();
				if (d != null && d.isDetachableDummy && !d.popped && d.ren == r && d.col == c)
				{
					d.popped = true;
					Destroy(s, popTime);
					return;
				}
			}
		}
		// A balloon the chain takes counts for its goal here: the chain's own count leaves it out.
		else if (b.winConditionInstance != null && goal(b).isBallon() && GameControll.instance.dataBase.updateWinCondition("ballons", 1))
		{
			b.spawnUpdateConditionParticle();
		}
		b.popped = true;
		if (!collapsing)
		{
			collapsing = true;
			StartCoroutine(collapseColumns());
		}
	}

	// Once the pop is over, the popped blocks leave: those above fall, new ones refill from the top.
	IEnumerator collapseColumns()
	{
		yield return new WaitForSeconds(popTime);
		walkersFall();
		for (int c = 0; c < col; c++)
		{
			int kept = 0;
			for (int r = 0; r < rows; r++)
			{
				Block b = blockGrid[r, c].GetComponent<Block>();
				if (b.popped)
				{
					Destroy(b.gameObject);
					continue;
				}
				blockGrid[kept, c] = b.gameObject;
				b.moveTo(kept, cellPosition(kept, c));
				kept++;
			}
			int gone = rows - kept;
			for (int r = kept; r < rows; r++)
			{
				spawnBlock(r, c, Random.Range(0, GameControll.instance.dataBase.levelColors));
				blockGrid[r, c].transform.localPosition = cellPosition(r + gone, c);
				blockGrid[r, c].GetComponent<Block>().moveTo(r, cellPosition(r, c));
				increaseTotalBlocksDestroyed(c, gone);
			}
		}
		collapsing = false;
	}

	Block pickedBlock(Gesture gesture)
	{
		return gesture.pickedObject == null ? null : gesture.pickedObject.GetComponentInParent<Block>();
	}

	// A fresh selection: no block visited, the spans reset.
	void startSelection()
	{
		selectedBlocks = new ArrayList();
		foreach (GameObject b in blockGrid)
		{
			b.GetComponent<Block>().visited = false;
		}
		minSelectCol = minSelectSize = int.MaxValue;
		maxSelectCol = maxSelectSize = int.MinValue;
	}

	void addToSelection(GameObject b)
	{
		if (!selectedBlocks.Contains(b))
		{
			selectedBlocks.Add(b);
			b.GetComponent<Block>().visited = true;
		}
	}

	/// <summary>
	/// The spans of the selection: rows from minSelectSize to maxSelectSize, and columns around
	/// the tower the shortest way (a selection across the seam, 28 to 2, spans 4).
	/// </summary>
	void measureSelection()
	{
		bool[] used = new bool[col];
		minSelectSize = int.MaxValue;
		maxSelectSize = int.MinValue;
		foreach (GameObject g in selectedBlocks)
		{
			Block b = g.GetComponent<Block>();
			used[b.col] = true;
			minSelectSize = Mathf.Min(minSelectSize, b.ren);
			maxSelectSize = Mathf.Max(maxSelectSize, b.ren);
		}
		vSelectSize = maxSelectSize - minSelectSize;
		// The widest run of unused columns is the part of the ring the selection leaves out.
		int gap = 0, run = 0, start = 0;
		for (int i = 0; i < 2 * col; i++)
		{
			run = used[i % col] ? 0 : run + 1;
			if (run > gap)
			{
				gap = Mathf.Min(run, col);
				start = i + 1;
			}
		}
		hSelectSize = col - 1 - gap;
		minSelectCol = start;
		maxSelectCol = start + hSelectSize;
	}

	// A chain of the player's: its goals beside it, its power-up on its last block, then it fires.
	void fireSelection()
	{
		GameObject last = (GameObject)selectedBlocks[selectedBlocks.Count - 1];
		measureSelection();
		selectContiguousConditions(last.GetComponent<Block>().color);
		spawnPowerUp(last, selectedBlocks.Count);
		// The goals the chain hits go with it.
		selectedBlocks.AddRange(conditionList);
		fire();
	}

	void fire()
	{
		touchCoolDown = false;
		fireActualChain();
	}

	// A touch that fires the HUD's armed power-up, or the power-up on the block, instead of a chain.
	bool touchPowerUp(Block b)
	{
		if (GameControll.instance.armedPowerUp != 0)
		{
			fireHudPowerUp(GameControll.instance.armedPowerUp, b);
			return true;
		}
		if (b.powerUpInstance != null && b.winConditionInstance == null)
		{
			startSelection();
			selectContiguousPowerUpsAuto(b.ren, b.col, b.col);
			foreach (GameObject p in selectedBlocks.ToArray())
			{
				addBlast(p.GetComponent<Block>().powerUpType, p.GetComponent<Block>());
			}
			measureSelection();
			GameControll.instance.soundControll.play(GameControll.instance.soundControll.powerUpSound);
			fire();
			return true;
		}
		return false;
	}

	// What a power-up takes around block b: 0 its row, 1 its column, 2 the blocks around it,
	// 3 every block of its colour.
	void addBlast(int kind, Block b)
	{
		for (int r = 0; r < rows; r++)
		{
			for (int c = 0; c < col; c++)
			{
				Block o = blockGrid[r, c].GetComponent<Block>();
				bool around = Mathf.Abs(r - b.ren) <= 1 && (c == b.col || c == leftBlock(b.col) || c == rightBlock(b.col));
				if ((kind == 0 && r == b.ren) || (kind == 1 && c == b.col) || (kind == 2 && around) || (kind == 3 && o.color == b.color))
				{
					addToSelection(o.gameObject);
				}
			}
		}
	}

	// The HUD power-ups: 1 the block, 2 its row, 3 its column, 4 the blocks around it, 5 its colour.
	void fireHudPowerUp(int kind, Block b)
	{
		startSelection();
		addToSelection(b.gameObject);
		if (kind > 1)
		{
			addBlast(new int[] { 0, 0, 0, 1, 2, 3 }[kind], b);
		}
		measureSelection();
		GameControll.instance.armedPowerUp = 0;
		GameControll.instance.firingPowerUp = true;
		GameControll.instance.executeRowPU = kind == 2;
		fire();
		GameControll.instance.firingPowerUp = false;
		GameControll.instance.executeRowPU = false;
		GameControll.instance.cameraControll.gameHuds.powerUpUsed(kind);
	}

	// Puzzle: the finger drags across blocks of one colour, each beside the last; the chain
	// fires when it lifts (On_TouchUp).
	void swipeSelection(Gesture gesture)
	{
		Block b = pickedBlock(gesture);
		if (b == null)
		{
			return;
		}
		if (!dragging)
		{
			if (!touchPowerUp(b) && isPlayableBlock(b.ren, b.col))
			{
				dragging = true;
				startSelection();
				addToSelection(b.gameObject);
			}
			return;
		}
		GameObject last = (GameObject)selectedBlocks[selectedBlocks.Count - 1];
		if (!selectedBlocks.Contains(b.gameObject) && isPlayableBlock(b.ren, b.col) && b.color == last.GetComponent<Block>().color && isAdjacent(last, b.gameObject) && !isDiagonal(last, b.gameObject))
		{
			addToSelection(b.gameObject);
		}
	}

	void On_TouchUp(Gesture gesture)
	{
		if (!dragging)
		{
			return;
		}
		dragging = false;
		if (selectedBlocks.Count >= minimunNumBlockSelection)
		{
			fireSelection();
		}
		else
		{
			selectedBlocks = new ArrayList();
		}
	}

	// Defend: a tap takes the group of its colour that touches the block, and fires it.
	void oneTapSelection(Gesture gesture)
	{
		Block b = pickedBlock(gesture);
		if (b == null || touchPowerUp(b) || !isPlayableBlock(b.ren, b.col))
		{
			return;
		}
		startSelection();
		selectGroup(b.ren, b.col, b.color);
		if (selectedBlocks.Count >= minimunNumBlockSelection)
		{
			fireSelection();
		}
		else
		{
			selectedBlocks = new ArrayList();
		}
	}

	void selectGroup(int r, int c, int color)
	{
		Block b = blockGrid[r, c].GetComponent<Block>();
		if (b.visited || b.color != color || b.isBussyFalling || !isPlayableBlock(r, c))
		{
			return;
		}
		addToSelection(b.gameObject);
		selectGroup(upBlock(r), c, color);
		selectGroup(downBlock(r), c, color);
		selectGroup(r, leftBlock(c), color);
		selectGroup(r, rightBlock(c), color);
	}

	// Match: a block, then one beside it, swap places; the swap stands when it lines up
	// minMatchLine of a colour, and every such line on the tower is taken.
	void matchSelection(Gesture gesture)
	{
		Block b = pickedBlock(gesture);
		if (b == null || b == matchFirst)
		{
			return;
		}
		if (matchFirst == null || GameControll.instance.armedPowerUp != 0 || !isPlayableBlock(b.ren, b.col) || !isAdjacent(matchFirst.gameObject, b.gameObject) || isDiagonal(matchFirst.gameObject, b.gameObject))
		{
			matchFirst = touchPowerUp(b) || !isPlayableBlock(b.ren, b.col) ? null : b;
			return;
		}
		Block a = matchFirst;
		matchFirst = null;
		swapBlocks(a, b);
		startSelection();
		matchPending = true;
		addMatchBlocks();
		if (!selectedBlocks.Contains(a.gameObject) && !selectedBlocks.Contains(b.gameObject))
		{
			swapBlocks(a, b);
			selectedBlocks = new ArrayList();
			return;
		}
		// The power-up goes on a block that moved: the one moved last, when it lined up.
		foreach (Block moved in new Block[] { a, b })
		{
			if (selectedBlocks.Contains(moved.gameObject))
			{
				selectedBlocks.Remove(moved.gameObject);
				selectedBlocks.Add(moved.gameObject);
			}
		}
		fireSelection();
	}

	void swapBlocks(Block a, Block b)
	{
		int r = a.ren, c = a.col;
		blockGrid[b.ren, b.col] = a.gameObject;
		blockGrid[r, c] = b.gameObject;
		a.col = b.col;
		a.moveTo(b.ren, cellPosition(b.ren, b.col));
		b.col = c;
		b.moveTo(r, cellPosition(r, c));
	}

	/// <summary>
	/// After a swap in Match, every block standing in a line of minMatchLine or more of one
	/// colour, across (around the tower) or up, joins the chain; once per swap.
	/// </summary>
	public void addMatchBlocks()
	{
		if (!matchPending)
		{
			return;
		}
		matchPending = false;
		for (int r = 0; r < rows; r++)
		{
			for (int c = 0; c < col; c++)
			{
				addLine(r, c, 0, 1);
				addLine(r, c, 1, 0);
			}
		}
	}

	// The line that starts at [r, c] going up (dr) or right (dc), if it is long enough.
	void addLine(int r, int c, int dr, int dc)
	{
		List<GameObject> line = new List<GameObject>();
		int color = blockGrid[r, c].GetComponent<Block>().color;
		for (int i = 0, rr = r, cc = c; i < col && rr < rows; i++, rr += dr, cc = (cc + dc) % col)
		{
			Block b = blockGrid[rr, cc].GetComponent<Block>();
			if (b.color != color || b.popped || !isPlayableBlock(rr, cc))
			{
				break;
			}
			line.Add(b.gameObject);
		}
		if (line.Count >= minMatchLine)
		{
			line.ForEach(addToSelection);
		}
	}

	// A chain of that size: the mascot's combo sound for one that makes a power-up, and the size
	// for the walkers, which play their combo at their path's end when it is big enough.
	public void triggerCombo(int size)
	{
		foreach (NPC npc in npcs)
		{
			npc.tmpCollection = size;
		}
		if (size >= minCombinationForArrows)
		{
			GameControll.instance.soundControll.play(GameControll.instance.soundControll.comboSound);
		}
	}

	// The hint counters: moves and time since the last hint.
	public void resetFireSuggestionCounter()
	{
		fireSuggestionCounter = 0;
	}

	public void resetHelpSystem(bool show)
	{
		helpCounter = 0;
	}

	// The grid from the top row down: each block's colour, its power-up's letter, and a * for a
	// goal, each goal then listed with its cell.
	public override string Describe()
	{
		if (blockGrid == null)
		{
			return null;
		}
		System.Text.StringBuilder s = new System.Text.StringBuilder("tower");
		System.Text.StringBuilder goals = new System.Text.StringBuilder();
		for (int r = rows - 1; r >= 0; r--)
		{
			s.Append('\n').Append(r.ToString().PadLeft(2)).Append(' ');
			for (int c = 0; c < col; c++)
			{
				Block b = blockGrid[r, c].GetComponent<Block>();
				s.Append(b.color + 1).Append(b.powerUpInstance == null ? "" : "hvbf".Substring(Mathf.Max(b.powerUpType, 0), 1));
				if (b.winConditionInstance != null)
				{
					s.Append('*');
					goals.Append("\n   [").Append(r).Append(',').Append(c).Append("] ").Append(b.winConditionInstance.GetComponent<WinCondition>().Describe());
				}
			}
		}
		return s.Append(goals).Append(describeWalkers()).ToString();
	}
}
