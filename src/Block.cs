using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// One block of the tower, at its cell [ren, col]: its colour, the power-up and goal it may
/// carry, the marks a selection leaves on it, its pop (open and close) when a chain takes it,
/// and its fall to a lower cell when blocks below it go.
/// </summary>
public class Block : MonoBehaviour
{
	public int ren;
	public int col;
	public int color;
	public Animator anim;
	// Anchor points: where walkers climb, jump and walk, and the block's own mesh.
	public Transform climbPointR;
	public Transform jumpPoint;
	public Transform walkPoint;
	public Transform blockMesh;
	public float fallSpeed = 25f;

	public bool open;
	public bool visited;
	public bool isBussyFalling;
	// A chain took it: it leaves the tower when the column closes up.
	public bool popped;
	public bool isDetachable = true;
	public bool staticBlock;
	public bool isDetachableDummy;
	public bool playSound;
	// 'n' no hit, or the side the chain beside it hits from: 'u', 'd', 'l', 'r'.
	public char colateralHit = 'n';
	public int gemValue = -1;
	// A plain block (no goal, obstacle or power-up on it) is ready for a spider's web.
	public bool webReady { get { return winConditionInstance == null && powerUpInstance == null; } }
	// The power-up on the block (its kind is its index in the tower's blockPowerUps), the goal
	// on it, the walker it holds.
	[System.NonSerialized] public Transform powerUpInstance;
	public int powerUpType = -1;
	[System.NonSerialized] public Transform winConditionInstance;
	[System.NonSerialized] public Transform capturedNPC;

	Vector3 target;

	// The cell it stands in: it falls there from where it is.
	public void moveTo(int r, Vector3 position)
	{
		ren = r;
		name = "Block_" + ren + "_" + col;
		target = position;
		isBussyFalling = transform.localPosition != target;
	}

	void Update()
	{
		if (isBussyFalling)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, fallSpeed * Time.deltaTime);
			isBussyFalling = transform.localPosition != target;
		}
	}

	public void setPowerUp(Transform prefab, int color)
	{
		if (powerUpInstance != null)
		{
			Destroy(powerUpInstance.gameObject);
		}
		this.color = color;
		powerUpInstance = Instantiate(prefab, transform);
		powerUpType = System.Array.IndexOf(GameControll.instance.towerControll.blockPowerUps, prefab);
	}

	public void playPower()
	{
		anim.SetTrigger("power");
	}

	public void executeColateralHit()
	{
		anim.SetTrigger("hit_" + colateralHit);
		colateralHit = 'n';
	}

	// Opens in its turn of the chain (order of total) and closes a moment later.
	public void OpenCloseDelayed(int order, int total)
	{
		StartCoroutine(openClose(0.3f * order / Mathf.Max(total, 1)));
	}

	IEnumerator openClose(float delay)
	{
		yield return new WaitForSeconds(delay);
		open = true;
		anim.SetBool("open", true);
		if (playSound)
		{
			GameControll.instance.soundControll.play(GameControll.instance.soundControll.popSound);
			playSound = false;
		}
		yield return new WaitForSeconds(0.1f);
		open = false;
		anim.SetBool("open", false);
	}

	public void playStar()
	{
		anim.SetTrigger("star");
	}

	// The tutorial's highlights: the cells to take, the power-up to touch.
	public void tutorialScale()
	{
		transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
	}

	public void tutorialPUScale()
	{
		transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
	}

	public void resetScale()
	{
		transform.localScale = Vector3.one;
		if (winConditionInstance != null)
		{
			winConditionInstance.localScale = Vector3.one;
		}
	}

	// Goals on blocks. A chain beside the block hits the bomb, the rupee, the balloons and the
	// surprise boxes (the colour-bound ones only for their colour); the other obstacles answer
	// to the tower's own destroy members.
	public bool isValidWinCondition(int color)
	{
		if (winConditionInstance == null)
		{
			return false;
		}
		WinCondition w = winConditionInstance.GetComponent<WinCondition>();
		switch (w.typeCondition)
		{
		case WinCondition.conditionType.bbomb:
		case WinCondition.conditionType.ballon:
		case WinCondition.conditionType.voodieBallon:
			return true;
		case WinCondition.conditionType.bchameleon:
		case WinCondition.conditionType.randObject:
		case WinCondition.conditionType.randBObject:
			return color == this.color;
		}
		return false;
	}

	// A chain of that colour takes a hit off the goal (a colour-bound goal only from its own
	// colour) and answers the hits left: a plain block is done at once.
	public int updateConditionHits(int color)
	{
		if (winConditionInstance == null)
		{
			return 0;
		}
		WinCondition w = winConditionInstance.GetComponent<WinCondition>();
		if (!w.isColorBound() || color == this.color)
		{
			w.hits--;
		}
		return w.hits;
	}

	// The goal's particle flies from the block to the HUD's goals.
	public void spawnUpdateConditionParticle()
	{
		GameHuds huds = GameControll.instance.cameraControll.gameHuds;
		Transform particle = Instantiate(GameControll.instance.vfxControll.updateConditionPrefab, transform.position, Quaternion.identity);
		particle.DOMove(huds.winConditionsPosition(), huds.delayForUpdate).OnComplete(() => Destroy(particle.gameObject));
	}

	// Called for a chain's static blocks; it does nothing.
	public void KillVoodieDelayed(int order, int total)
	{
	}

	// A spider's web: the tower's web obstacle, in the spider's material, hit and spread as any.
	public void fireWeb(Material webMaterial, Transform webParticle)
	{
		GameControll.instance.towerControll.addCondition(ren, col, WinCondition.conditionType.ice, 0).GetComponent<Renderer>().sharedMaterial = webMaterial;
		Instantiate(webParticle, transform.position, Quaternion.identity);
	}

	// On the side of the tower that faces away from the camera: the sounds and effects of the
	// walkers on it are left out.
	public bool isOcluded()
	{
		Vector3 side = transform.position - GameControll.instance.towerControll.transform.position;
		Vector3 view = Camera.main.transform.position - GameControll.instance.towerControll.transform.position;
		return side.x * view.x + side.z * view.z < 0;
	}

	public override string Describe()
	{
		string s = "color" + (color + 1);
		if (powerUpInstance != null)
		{
			s += " power=" + powerUpInstance.name;
		}
		if (popped)
		{
			s += " popped";
		}
		return s;
	}
}
