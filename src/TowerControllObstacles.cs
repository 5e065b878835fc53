using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tower's goals and obstacles: each sits on a block as a WinCondition. What a chain does
/// to those it touches, their turn after each normal move, the goals the level's new blocks bring,
/// and the tutorial's placements and highlights. The walkers' members are in TowerControllWalkers.cs.
/// </summary>
public partial class TowerControll : MonoBehaviour
{
	// One goal prefab per WinCondition.conditionType, in its order.
	public Transform[] winConditionPrefabs;
	// The laser fires every laserFrecuency turns; a totem has totemSides sides.
	public int laserFrecuency = 3;
	public int totemSides = 4;

	// The level's goals and obstacles on its blocks at the start.
	void placeLevelConditions()
	{
		foreach (int[] o in GameControll.instance.dataBase.levelObstacles)
		{
			addCondition(o[0], o[1], (WinCondition.conditionType)o[2], o[3]);
		}
	}

	/// <summary>
	/// Puts a goal of that kind on the block in the cell. n is its number: the hits it takes, or
	/// for a kind that counts, its counter (the bomb's turns, the totem's side, the laser's charge,
	/// the snake's length); 0 keeps one hit and the level's bomb timer. A clam starts closed, a
	/// target lit only when no other is.
	/// </summary>
	public WinCondition addCondition(int r, int c, WinCondition.conditionType kind, int n)
	{
		Block b = blockGrid[r, c].GetComponent<Block>();
		bool firstTarget = litTarget() == null;
		if (b.winConditionInstance != null)
		{
			Destroy(b.winConditionInstance.gameObject);
		}
		WinCondition w = Instantiate(winConditionPrefabs[(int)kind], b.transform).GetComponent<WinCondition>();
		w.typeCondition = kind;
		b.winConditionInstance = w.transform;
		if (kind == WinCondition.conditionType.bbomb)
		{
			w.counter = n > 0 ? n : GameControll.instance.dataBase.bbombTimer;
		}
		else if (kind == WinCondition.conditionType.secuencer || kind == WinCondition.conditionType.randomSecuencer
			|| kind == WinCondition.conditionType.laser || kind == WinCondition.conditionType.blockEater)
		{
			w.counter = n;
		}
		else if (n > 0)
		{
			w.hits = n;
		}
		w.open = kind != WinCondition.conditionType.clam && (kind != WinCondition.conditionType.target || firstTarget);
		return w;
	}

	// The blocks that carry a goal of that kind, in the order of the rows and columns.
	List<Block> conditions(WinCondition.conditionType kind)
	{
		List<Block> found = new List<Block>();
		foreach (GameObject g in blockGrid)
		{
			Block b = g.GetComponent<Block>();
			if (b.winConditionInstance != null && b.winConditionInstance.GetComponent<WinCondition>().typeCondition == kind)
			{
				found.Add(b);
			}
		}
		return found;
	}

	static WinCondition goal(Block b)
	{
		return b.winConditionInstance.GetComponent<WinCondition>();
	}

	// The four blocks beside one (none past the top or bottom row).
	List<Block> beside(Block b)
	{
		List<Block> found = new List<Block>();
		foreach (GameObject g in new GameObject[] { blockGrid[upBlock(b.ren), b.col], blockGrid[b.ren, rightBlock(b.col)], blockGrid[downBlock(b.ren), b.col], blockGrid[b.ren, leftBlock(b.col)] })
		{
			if (g != null && g != b.gameObject)
			{
				found.Add(g.GetComponent<Block>());
			}
		}
		return found;
	}

	// The obstacles of that kind beside a block of the chain that nothing hit yet in the move. A
	// goal the chain only touches is no block of the chain.
	List<Block> besideChain(GameObject block, WinCondition.conditionType kind)
	{
		Block b = block.GetComponent<Block>();
		List<Block> found = new List<Block>();
		if (b.winConditionInstance != null && !goal(b).isBBomb() && !goal(b).isBChameleon())
		{
			return found;
		}
		foreach (Block n in beside(b))
		{
			if (n.winConditionInstance != null && goal(n).typeCondition == kind && !n.visited && !n.popped && !n.isBussyFalling)
			{
				found.Add(n);
			}
		}
		return found;
	}

	// A block with nothing on it, that no chain is taking.
	static bool isPlain(Block b)
	{
		return b.winConditionInstance == null && b.powerUpInstance == null && !b.popped;
	}

	Block plainBeside(Block b)
	{
		foreach (Block n in beside(b))
		{
			if (isPlain(n))
			{
				return n;
			}
		}
		return null;
	}

	// One hit on an obstacle; with no hits left it is collected.
	void hitObstacle(Block b)
	{
		b.visited = true;
		goal(b).hits--;
		if (goal(b).hits <= 0)
		{
			collect(b);
		}
	}

	// The goal goes with its block and counts for its goal on the HUD.
	void collect(Block b)
	{
		b.visited = true;
		destroyBubble(b.ren, b.col);
		if (GameControll.instance.dataBase.updateWinCondition(goal(b).typeCondition + "s", 1))
		{
			b.spawnUpdateConditionParticle();
		}
	}

	// What a chain does to the obstacle beside each of its blocks. The web (ice) goes for a
	// chain of its block's colour, slime for any.
	public void destroyIce(GameObject block)
	{
		foreach (Block n in besideChain(block, WinCondition.conditionType.ice))
		{
			if (n.color == block.GetComponent<Block>().color)
			{
				hitObstacle(n);
			}
		}
	}

	public void destroyJelly(GameObject block)
	{
		besideChain(block, WinCondition.conditionType.jelly).ForEach(hitObstacle);
	}

	// A totem beside the chain turns to its next side (the random one to any other side); once all
	// totems of its kind show the same side, they are all collected.
	public void destroySecuencer(GameObject block)
	{
		foreach (Block n in besideChain(block, WinCondition.conditionType.secuencer))
		{
			n.visited = true;
			goal(n).counter = (goal(n).counter + 1) % totemSides;
			matchTotems(WinCondition.conditionType.secuencer);
		}
	}

	public void destroyRandomSecuencer(GameObject block)
	{
		foreach (Block n in besideChain(block, WinCondition.conditionType.randomSecuencer))
		{
			n.visited = true;
			goal(n).counter = (goal(n).counter + Random.Range(1, totemSides)) % totemSides;
			matchTotems(WinCondition.conditionType.randomSecuencer);
		}
	}

	void matchTotems(WinCondition.conditionType kind)
	{
		List<Block> totems = conditions(kind).FindAll(t => !t.popped);
		if (totems.TrueForAll(t => goal(t).counter == goal(totems[0]).counter))
		{
			totems.ForEach(collect);
		}
	}

	// A mole is hit only while out of its hole, a target only while lit.
	public void destroyMole(GameObject block)
	{
		besideChain(block, WinCondition.conditionType.mole).FindAll(n => goal(n).open).ForEach(hitObstacle);
	}

	// A closed clam opens at a hit; an open one is hit.
	public void destroyClam(GameObject block)
	{
		foreach (Block n in besideChain(block, WinCondition.conditionType.clam))
		{
			if (goal(n).open)
			{
				hitObstacle(n);
			}
			else
			{
				n.visited = true;
				goal(n).open = true;
			}
		}
	}

	public void destroyTarget(GameObject block)
	{
		besideChain(block, WinCondition.conditionType.target).FindAll(n => goal(n).open).ForEach(hitObstacle);
	}

	// The obstacles' turn after a move. Unless one of them was hit in the move, the first web (or
	// slime) with a plain block beside it covers that block too.
	public void expandIce()
	{
		spread(WinCondition.conditionType.ice);
	}

	public void expandJelly()
	{
		spread(WinCondition.conditionType.jelly);
	}

	void spread(WinCondition.conditionType kind)
	{
		List<Block> all = conditions(kind);
		if (all.Exists(b => b.visited || b.popped))
		{
			return;
		}
		foreach (Block b in all)
		{
			Block n = plainBeside(b);
			if (n != null)
			{
				addCondition(n.ren, n.col, kind, 0);
				return;
			}
		}
	}

	// A balloon rises past one block above it for each block of its column the move took above
	// it. With no block left above it, it has reached the top: a balloon is collected, a voodie
	// balloon loses the level.
	public void inflateBallon()
	{
		rise(WinCondition.conditionType.ballon);
	}

	public void inflateVoodieBallon()
	{
		rise(WinCondition.conditionType.voodieBallon);
	}

	void rise(WinCondition.conditionType kind)
	{
		List<Block> balloons = conditions(kind);
		balloons.Reverse();
		foreach (Block b in balloons)
		{
			if (b.popped)
			{
				continue;
			}
			int taken = 0, kept = 0;
			for (int r = b.ren + 1; r < rows; r++)
			{
				if (blockGrid[r, b.col].GetComponent<Block>().popped)
				{
					taken++;
				}
				else
				{
					kept++;
				}
			}
			if (taken == 0)
			{
				continue;
			}
			if (taken >= kept)
			{
				if (kind == WinCondition.conditionType.ballon)
				{
					collect(b);
				}
				else if (!endSecuence)
				{
					destroyBubble(b.ren, b.col);
					GameControll.instance.looseLevel("voodieBallons");
				}
				continue;
			}
			// The blocks it passes move down a cell in the column, as they will fall.
			int to = b.ren;
			for (int passed = 0; passed < taken; )
			{
				to++;
				if (!blockGrid[to, b.col].GetComponent<Block>().popped)
				{
					passed++;
				}
			}
			for (int r = b.ren; r < to; r++)
			{
				blockGrid[r, b.col] = blockGrid[r + 1, b.col];
				blockGrid[r, b.col].GetComponent<Block>().ren = r;
			}
			blockGrid[to, b.col] = b.gameObject;
			b.ren = to;
		}
	}

	// The rupee takes the next colour of the level.
	public void changeChameleonsColor()
	{
		foreach (Block b in conditions(WinCondition.conditionType.bchameleon))
		{
			if (!b.popped)
			{
				b.color = (b.color + 1) % GameControll.instance.dataBase.levelColors;
			}
		}
	}

	// Each bomb left counts a turn down; one at 0 loses the level.
	public void reduceBBombsTimer()
	{
		bool exploded = false;
		foreach (Block b in conditions(WinCondition.conditionType.bbomb))
		{
			if (!b.popped && --goal(b).counter <= 0)
			{
				exploded = true;
			}
		}
		if (exploded && !endSecuence)
		{
			GameControll.instance.looseLevel("bbombs");
		}
	}

	// A fly whose block above the move took is caught; any other flies on to the block at its
	// right, and the block it leaves takes the next colour (its mess).
	public void flyingVoodiesFly()
	{
		foreach (Block b in conditions(WinCondition.conditionType.flyingVoodie))
		{
			if (b.popped)
			{
				continue;
			}
			if (b.ren < rows - 1 && blockGrid[b.ren + 1, b.col].GetComponent<Block>().popped)
			{
				collect(b);
				continue;
			}
			Block next = blockGrid[b.ren, rightBlock(b.col)].GetComponent<Block>();
			if (isPlain(next))
			{
				next.winConditionInstance = b.winConditionInstance;
				next.winConditionInstance.SetParent(next.transform, false);
				b.winConditionInstance = null;
				b.color = (b.color + 1) % GameControll.instance.dataBase.levelColors;
			}
		}
	}

	/// <summary>
	/// Each laser charges a turn; at laserFrecuency turns its charge goes back to none and it is
	/// ready: once the tower has settled, its row (all but itself) goes as a chain of its own,
	/// which spends no move and gives the obstacles no turn.
	/// </summary>
	public void increaseDecreaseFrecuency()
	{
		List<Block> ready = new List<Block>();
		foreach (Block b in conditions(WinCondition.conditionType.laser))
		{
			if (!b.popped && ++goal(b).counter >= laserFrecuency)
			{
				goal(b).counter = 0;
				ready.Add(b);
			}
		}
		if (ready.Count > 0)
		{
			isLaserReady = true;
			StartCoroutine(fireLasers(ready));
		}
	}

	IEnumerator fireLasers(List<Block> lasers)
	{
		foreach (Block laser in lasers)
		{
			while (isMoving())
			{
				yield return null;
			}
			if (laser == null || endSecuence)
			{
				continue;
			}
			startSelection();
			for (int c = 0; c < col; c++)
			{
				if (c != laser.col)
				{
					addToSelection(blockGrid[laser.ren, c]);
				}
			}
			measureSelection();
			GameControll.instance.dataBase.looseConditions["moves"] = (int)GameControll.instance.dataBase.looseConditions["moves"] + 1;
			fire();
		}
		while (isMoving())
		{
			yield return null;
		}
		isLaserReady = false;
	}

	// The snake's head (its longest cell) eats the first plain block beside it, which becomes
	// its new head.
	public void blockEaterEat()
	{
		Block head = null;
		foreach (Block b in conditions(WinCondition.conditionType.blockEater))
		{
			if (!b.popped && (head == null || goal(b).counter > goal(head).counter))
			{
				head = b;
			}
		}
		Block eaten = head == null ? null : plainBeside(head);
		if (eaten != null)
		{
			addCondition(eaten.ren, eaten.col, WinCondition.conditionType.blockEater, goal(head).counter + 1);
		}
	}

	// A mole out of its hole hides, a hidden one comes out.
	public void hideMole()
	{
		foreach (Block b in conditions(WinCondition.conditionType.mole))
		{
			goal(b).open = !goal(b).open;
		}
	}

	// An open clam that the move did not hit closes.
	public void hideClam()
	{
		foreach (Block b in conditions(WinCondition.conditionType.clam))
		{
			if (!b.visited)
			{
				goal(b).open = false;
			}
		}
	}

	// The light passes from the lit target to the next one.
	public void switchTarget()
	{
		List<Block> targets = conditions(WinCondition.conditionType.target).FindAll(b => !b.popped);
		if (targets.Count == 0)
		{
			return;
		}
		Block lit = litTarget();
		targets.ForEach(b => goal(b).open = false);
		goal(targets[(targets.IndexOf(lit) + 1) % targets.Count]).open = true;
	}

	Block litTarget()
	{
		return conditions(WinCondition.conditionType.target).Find(b => !b.popped && goal(b).open);
	}

	// The level's drops: every n-th new block of the level brings that goal down on its column's
	// lowest new block, displacement rows from the top.
	public void spawnObstacleConditions(int column, int displacement)
	{
		foreach (int[] d in GameControll.instance.dataBase.levelDrops)
		{
			Block b = blockGrid[rows - displacement, column].GetComponent<Block>();
			if (totalBlocksDestroyed % d[1] == 0 && b.winConditionInstance == null)
			{
				addCondition(b.ren, b.col, (WinCondition.conditionType)d[0], 0);
			}
		}
	}

	// The tutorial's placements: a surprise box, the other surprise box, a rupee, a bomb.
	public void addRandObject(int r, int c, int n)
	{
		addCondition(r, c, WinCondition.conditionType.randObject, n);
	}

	public void addRandBObject(int r, int c, int n)
	{
		addCondition(r, c, WinCondition.conditionType.randBObject, n);
	}

	public void addBbomb(int r, int c, int n)
	{
		addCondition(r, c, WinCondition.conditionType.bbomb, n);
	}

	public void addBchameleon(int r, int c, int n)
	{
		addCondition(r, c, WinCondition.conditionType.bchameleon, n);
	}

	// The goal on the cell, raised like the blocks the step points at.
	public void scaleBubbleTutorial(int r, int c)
	{
		Transform w = blockGrid[r, c].GetComponent<Block>().winConditionInstance;
		if (w != null)
		{
			w.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		}
	}

	// The goals' limbs, hidden while a tutorial step waits.
	public void enableConditionLimbs()
	{
		showLimbs(true);
	}

	public void disableConditionLimbs()
	{
		showLimbs(false);
	}

	void showLimbs(bool show)
	{
		if (blockGrid == null)
		{
			return;
		}
		foreach (GameObject g in blockGrid)
		{
			Transform w = g.GetComponent<Block>().winConditionInstance;
			if (w != null)
			{
				w.GetComponent<WinCondition>().limbs.SetActive(show);
			}
		}
	}
}
