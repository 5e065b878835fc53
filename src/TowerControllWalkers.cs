using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The walkers on the tower (NPC): made at the level's start from its data, they climb from
/// block to block along a path of waypoints toward the top, one block a move. In Puzzle a walker
/// is the player's and reaching the top counts for the level's "chars" goal; in Defend and Match
/// they are invaders: the blocks a move drops on them hit them, and one reaching the top loses
/// the level.
/// </summary>
public partial class TowerControll : MonoBehaviour
{
	// The walker asking for a path.
	[System.NonSerialized] public Transform npcChar;
	public Transform npcPrefab;
	// A walker this many rows or fewer below the top row is near it: its marker warns.
	public int dangerRows = 3;

	List<NPC> npcs = new List<NPC>();
	// From a move's climb step until every walker it set going stands still: the level's end waits for it.
	[System.NonSerialized] public bool walkersClimbing;
	Dictionary<NPC, Vector3> lastPositions = new Dictionary<NPC, Vector3>();
	// The waypoints of each walker's path, gone when it takes another.
	Dictionary<Transform, Transform[]> npcPaths = new Dictionary<Transform, Transform[]>();

	// The level's walkers on their blocks, each with its path; they move with the first move.
	void spawnWalkers()
	{
		foreach (int[] w in GameControll.instance.dataBase.levelWalkers)
		{
			NPC npc = Instantiate(npcPrefab, transform).GetComponent<NPC>();
			npc.npcID = npcs.Count;
			npc.ren = w[0];
			npc.col = w[1];
			npc.typeNpc = (NPC.npcType)w[2];
			npc.hitPoints = w[3];
			if (w[4] == 0)
			{
				Destroy(npc.ironCladPiece.gameObject);
				npc.ironCladPiece = null;
			}
			npc.actualBlock = blockGrid[w[0], w[1]].GetComponent<Block>();
			npcChar = npc.transform;
			npc.newWalkPath(findInvaderPath(w[0], w[1]));
			npcs.Add(npc);
			GameControll.instance.leftChars++;
		}
		if (npcs.Count > 0)
		{
			StartCoroutine(watchWalkers());
		}
	}

	// A block a walker may cross: nothing on it, and not taken by the move.
	bool isOpen(Block b)
	{
		return b.winConditionInstance == null && !b.popped;
	}

	/// <summary>
	/// The path from the cell toward the top: up while the block above is open, else one block
	/// aside (right, then left) where the way up is open; it ends on the top of the tower, or
	/// standing where no way goes on. Each waypoint is a child of its block, tagged with how it
	/// is crossed: Scale up, ScaleLR aside, Climb over the top, Stand at the end.
	/// </summary>
	public Transform[] findInvaderPath(int r, int c)
	{
		List<Transform> path = new List<Transform>();
		Block b = blockGrid[r, c].GetComponent<Block>();
		while (b.ren < rows - 1)
		{
			Block up = blockGrid[b.ren + 1, b.col].GetComponent<Block>();
			if (isOpen(up))
			{
				path.Add(waypoint(b, b.walkPoint, "Scale"));
				b = up;
				continue;
			}
			Block aside = null;
			foreach (int side in new int[] { rightBlock(b.col), leftBlock(b.col) })
			{
				if (aside == null && isOpen(blockGrid[b.ren, side].GetComponent<Block>()) && isOpen(blockGrid[b.ren + 1, side].GetComponent<Block>()))
				{
					aside = blockGrid[b.ren, side].GetComponent<Block>();
				}
			}
			if (aside == null)
			{
				break;
			}
			path.Add(waypoint(b, b.walkPoint, "ScaleLR"));
			b = aside;
		}
		if (b.ren == rows - 1)
		{
			path.Add(waypoint(b, b.walkPoint, "Climb"));
			path.Add(waypoint(b, b.jumpPoint, "Stand"));
		}
		else
		{
			path.Add(waypoint(b, b.walkPoint, "Stand"));
		}
		if (npcChar != null)
		{
			Transform[] old;
			if (npcPaths.TryGetValue(npcChar, out old))
			{
				destroyPath(old);
			}
			npcPaths[npcChar] = path.ToArray();
		}
		return path.ToArray();
	}

	Transform waypoint(Block b, Transform anchor, string how)
	{
		Transform point = new GameObject(how).transform;
		point.tag = how;
		point.SetParent(b.transform, false);
		point.localPosition = anchor.localPosition;
		return point;
	}

	void destroyPath(Transform[] path)
	{
		foreach (Transform point in path)
		{
			if (point != null)
			{
				Destroy(point.gameObject);
			}
		}
	}

	/// <summary>
	/// Once the move's blocks go, before the rest fall: each walker rides its block down (to the
	/// row of the blocks left below it), and an invader whose block, or the block right above it,
	/// goes is hit by the blocks that fall onto it.
	/// </summary>
	void walkersFall()
	{
		bool invaders = GameControll.instance.typeGameplay == GameControll.gamplayType.Defend || GameControll.instance.typeGameplay == GameControll.gamplayType.Match;
		foreach (NPC npc in npcs.ToArray())
		{
			if (npc.winner)
			{
				continue;
			}
			int below = 0;
			for (int r = 0; r < npc.ren; r++)
			{
				if (!blockGrid[r, npc.col].GetComponent<Block>().popped)
				{
					below++;
				}
			}
			bool hit = blockGrid[npc.ren, npc.col].GetComponent<Block>().popped || (npc.ren < rows - 1 && blockGrid[npc.ren + 1, npc.col].GetComponent<Block>().popped);
			npc.ren = below;
			if (hit && invaders)
			{
				npc.getHit(1);
			}
		}
	}

	// Puzzle: once the move's blocks have settled, each walker takes a new path and moves.
	public IEnumerator npcPathCoroutine()
	{
		yield return walkersClimb();
	}

	// Defend and Match: the same for the invaders.
	public IEnumerator invaderPathCoroutine()
	{
		yield return walkersClimb();
	}

	IEnumerator walkersClimb()
	{
		walkersClimbing = npcs.Count > 0;
		while (isMoving())
		{
			yield return null;
		}
		foreach (NPC npc in npcs.ToArray())
		{
			if (npc != null && !npc.winner)
			{
				npc.actualBlock = blockGrid[npc.ren, npc.col].GetComponent<Block>();
				npcChar = npc.transform;
				npc.newWalkPath(findInvaderPath(npc.ren, npc.col));
				npc.moveOnPath();
			}
		}
		do
		{
			yield return null;
		}
		while (walkerMoved());
		walkersClimbing = false;
	}

	// Every frame: a walker that has come to the top row is told so, and the warning follows the
	// walkers.
	IEnumerator watchWalkers()
	{
		while (true)
		{
			foreach (NPC npc in npcs.ToArray())
			{
				if (npc.reachTopFlag && !npc.winner)
				{
					npc.reachTop();
				}
			}
			checkDangerousNPC();
			yield return null;
		}
	}

	// True when a walker has moved since the frame before.
	bool walkerMoved()
	{
		bool moved = false;
		foreach (NPC npc in npcs)
		{
			Vector3 last;
			moved |= !lastPositions.TryGetValue(npc, out last) || last != npc.npcModel.position;
			lastPositions[npc] = npc.npcModel.position;
		}
		return moved;
	}

	// The marker of each walker near the top is on, the others' off.
	public void checkDangerousNPC()
	{
		foreach (NPC npc in npcs)
		{
			if (npc.npcMarker == null)
			{
				continue;
			}
			bool near = !npc.winner && npc.ren >= rows - 1 - dangerRows;
			if (near && !npc.npcMarker.neddleIsOn)
			{
				npc.npcMarker.needleOn();
			}
			else if (!near && npc.npcMarker.neddleIsOn)
			{
				npc.npcMarker.needleOff();
			}
		}
	}

	// A killed walker leaves the tower with its path; the HUD shows the goal it counted for.
	public void aNpcDie(GameObject npc)
	{
		npcs.Remove(npc.GetComponent<NPC>());
		GameControll.instance.cameraControll.gameHuds.hitMoves();
		Transform[] path;
		if (npcPaths.TryGetValue(npc.transform, out path))
		{
			destroyPath(path);
			npcPaths.Remove(npc.transform);
		}
	}

	// A walker at the top: an invader loses the level, the player's walker counts for its goal.
	public void aNpcReachTop(GameObject npc)
	{
		if (GameControll.instance.typeGameplay == GameControll.gamplayType.Defend || GameControll.instance.typeGameplay == GameControll.gamplayType.Match)
		{
			if (!endSecuence)
			{
				GameControll.instance.looseLevel("voodie");
			}
		}
		else
		{
			if (GameControll.instance.dataBase.updateWinCondition("chars", 1))
			{
				npc.GetComponent<NPC>().spawnUpdateConditionParticle();
			}
			GameControll.instance.cameraControll.gameHuds.hitMoves();
			GameControll.instance.checkConditionsDelayed();
		}
	}

	// The level's end: the walkers win with the side that won, invaders against the player.
	public void walkersEndSecuence(bool levelWon)
	{
		bool invaders = GameControll.instance.typeGameplay == GameControll.gamplayType.Defend || GameControll.instance.typeGameplay == GameControll.gamplayType.Match;
		foreach (NPC npc in npcs)
		{
			if (levelWon != invaders)
			{
				npc.winSecuence();
			}
			else
			{
				npc.looseSecuence();
			}
		}
	}

	// The walkers for the tower's text: cell, kind, hits left, helmet, and the path's waypoints.
	string describeWalkers()
	{
		System.Text.StringBuilder s = new System.Text.StringBuilder();
		foreach (NPC npc in npcs)
		{
			s.Append("\n   walker [").Append(npc.ren).Append(',').Append(npc.col).Append("] ").Append(npc.typeNpc).Append(" hits=").Append(npc.hitPoints);
			s.Append(npc.ironCladPiece != null && npc.ironCladPiece.gameObject.activeSelf ? " helmet" : "").Append(npc.winner ? " at the top" : "");
			Transform[] path;
			if (!npc.winner && npcPaths.TryGetValue(npc.transform, out path))
			{
				s.Append(" path");
				foreach (Transform point in path)
				{
					if (point == null)
					{
						continue;
					}
					Block b = point.parent.GetComponent<Block>();
					s.Append(' ').Append(point.tag).Append('[').Append(b.ren).Append(',').Append(b.col).Append(']');
				}
			}
		}
		return s.ToString();
	}
}
