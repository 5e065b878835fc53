/*
 * Builds the tower scene for level n. It first calls startLevel on the GameControll that Load has
 * already ensured, then seeds Random with the level number. Next it creates the HUD canvas with
 * its GameHuds and wires the points, goals, stars, power-up buttons, tutorial, and win and lose
 * windows into it, and hands the HUD to a CameraControll on the main camera. Last, it builds the
 * tower with inactive template objects, plus the sound and VFX controllers. Load runs
 * FillPlaceholders and EndLoad after this returns, so any reference left null here gets a blank
 * placeholder.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// `load level N`: the tower of level N with its HUD, its tutorial and its end screens.
		/// As the map's level button would, it first sets the level up in GameControll.
		/// </summary>
		static void Level(SceneBuilder b, int n)
		{
			// FindObjectOfType finds the GameControll that EnsureGameControll created or kept, so
			// it is there before this call. startLevel runs before any HUD or tower object exists.
			UnityEngine.Object.FindObjectOfType<GameControll>().startLevel(n);
			// The colours of the new blocks repeat from run to run.
			Random.InitState(n);

			Transform canvas = b.Add<Canvas>("HUD").transform;
			GameHuds huds = canvas.gameObject.AddComponent<GameHuds>();
			huds.actualPoints = b.Add<Text>("Points", canvas);
			huds.moves = b.Add<Text>("Moves", canvas);
			huds.conditions = b.Obj("Goals", canvas).transform;
			huds.goals = b.Many<Image>("Goal", 3, huds.conditions);
			huds.goalCounts = huds.goals.Select(g => b.Add<Text>("Count", g.transform)).ToArray();
			huds.stars = b.Many<Image>("Star", 3, b.Obj("Stars", canvas).transform);

			Transform powerUps = b.Obj("PowerUps", canvas).transform;
			Button[] buttons = new[] { "BlockPU", "RowPU", "ColumnPU", "AreaPU", "ColorPU" }.Select(x => b.Add<Button>(x, powerUps)).ToArray();
			for (int i = 0; i < buttons.Length; i++)
			{
				// kind is a fresh copy in each pass, so each listener keeps its own value: BlockPU
				// passes 1 and ColorPU passes 5. Capturing i itself would leave every listener
				// reading the loop's final value.
				int kind = i + 1;
				buttons[i].onClick.AddListener(() => huds.usePowerUp(kind));
			}
			huds.blockPUButton = buttons[0];
			huds.rowPUButton = buttons[1];
			huds.colPUButton = buttons[2];
			huds.areaPUButton = buttons[3];
			huds.colorPUButton = buttons[4];
			// Each button gets one Count label as its child, in the same order as the buttons
			// array.
			huds.powerUpCounts = buttons.Select(x => b.Add<Text>("Count", x.transform)).ToArray();

			huds.tigerControl = b.Add<TigerControl>("Tiger", canvas);
			// The skeleton sits on the Tiger object itself, next to its TigerControl.
			huds.tigerControl.skeleton = huds.tigerControl.gameObject.AddComponent<SkeletonGraphic>();

			GameTutorial tutorial = b.Add<GameTutorial>("Tutorial", canvas);
			huds.gameTutorial = tutorial;
			// The tutorial's pieces start inactive, so nothing of the tutorial is visible when the
			// level opens.
			tutorial.towerMask = b.Obj("TowerMask", tutorial.transform, false).transform;
			tutorial.dialogWindow = b.Obj("DialogWindow", tutorial.transform, false).transform;
			tutorial.dialogText = b.Add<Text>("DialogText", tutorial.dialogWindow);
			tutorial.canvasSpineTigerDialog = b.Obj("Portrait", tutorial.dialogWindow, false).transform;
			tutorial.spineTigerDialog = tutorial.canvasSpineTigerDialog.gameObject.AddComponent<SkeletonGraphic>();
			tutorial.avatar = b.Obj("Avatar", tutorial.dialogWindow, false).transform;
			tutorial.hand = b.Obj("Hand", tutorial.transform, false);
			tutorial.hand3d = b.Obj("Hand3d", tutorial.transform, false);
			tutorial.handPointLeft = b.Add<Image>("HandLeft", tutorial.transform, false);
			tutorial.handPointRight = b.Add<Image>("HandRight", tutorial.transform, false);
			tutorial.blockMarker = b.Obj("BlockMarker", tutorial.transform, false).transform;
			// The tutorial shares the HUD's Goals transform; it does not get a copy.
			tutorial.conditions = huds.conditions;

			GameObject win = b.Obj("WinWindow", canvas, false);
			huds.winWindow = win;
			huds.winStars = b.Many<Image>("WinStar", 3, win.transform);
			huds.winPoints = b.Add<Text>("WinPoints", win.transform);
			huds.looseWindow = b.Obj("LooseWindow", canvas, false);
			huds.endGameSprite = b.Add<TyEndGameSpriteSwitch>("EndGameTiger", huds.looseWindow.transform);
			huds.endGameSprite.gameObject.AddComponent<SkeletonAnimation>();
			// Set writes these fields by reflection, private ones included, and throws
			// ArgumentException when TyEndGameSpriteSwitch has no field of that name.
			SceneBuilder.Set(huds.endGameSprite, "skeletonAnimation", huds.endGameSprite.GetComponent<SkeletonAnimation>());
			// This creates five blank sprites named Prop0 to Prop4.
			SceneBuilder.Set(huds.endGameSprite, "props", Enumerable.Range(0, 5).Select(i => new Sprite { name = "Prop" + i }).ToArray());

			// Camera.main finds the camera that Load tagged MainCamera before calling this method.
			Camera.main.gameObject.AddComponent<CameraControll>().gameHuds = huds;

			// The tower is a root object, not a child of the HUD canvas.
			TowerControll tower = b.Add<TowerControll>("Tower");
			ComboLabel combo = b.Add<ComboLabel>("ComboLabel", canvas);
			combo.label = b.Add<Text>("Label", combo.transform, false);
			tower.comboLabel = combo;
			// The prefabs the tower copies: a block, and the four power-ups a chain leaves.
			Transform prefabs = b.Obj("Prefabs", tower.transform, false).transform;
			// The block template sits under the inactive Prefabs object, so the template itself
			// stays inactive.
			Block block = b.Add<Block>("Block", prefabs);
			block.anim = block.gameObject.AddComponent<Animator>();
			// Its anchor points are positions only, with nothing to show.
			block.climbPointR = b.Obj("climbPointR", block.transform, false).transform;
			// The anchors are offsets of half a unit: to the right, up, and up-and-back.
			block.climbPointR.localPosition = new Vector3(0.5f, 0, 0);
			block.jumpPoint = b.Obj("jumpPoint", block.transform, false).transform;
			block.jumpPoint.localPosition = new Vector3(0, 0.5f, 0);
			block.walkPoint = b.Obj("walkPoint", block.transform, false).transform;
			block.walkPoint.localPosition = new Vector3(0, 0.5f, -0.5f);
			block.blockMesh = b.Obj("blockMesh", block.transform, false).transform;
			tower.blockPrefab = block.transform;
			// Four template objects are made, named in this order, with no components.
			tower.blockPowerUps = new[] { "arrowH", "arrowV", "bomb", "firework" }.Select(x => b.Obj(x, prefabs).transform).ToArray();
			// A goal of each kind, with the limbs that stick out of its block.
			tower.winConditionPrefabs = System.Enum.GetValues(typeof(WinCondition.conditionType)).Cast<WinCondition.conditionType>().Select(kind =>
			{
				// Each enum value yields one goal template named after that value, so the array's
				// length equals the enum's count.
				WinCondition goal = b.Add<WinCondition>(kind.ToString(), prefabs);
				goal.typeCondition = kind;
				goal.limbs = b.Obj("limbs", goal.transform);
				goal.gameObject.AddComponent<MeshRenderer>();
				return goal.transform;
			}).ToArray();

			// A walker: its model walks the path (SWS) with its animator, collider, helmet and
			// marker; its effects are one-shot objects that go by themselves.
			NPC npc = b.Add<NPC>("Walker", prefabs);
			npc.gameObject.AddComponent<AudioSource>();
			// The path is a child of the walker. The model, its helmet and its marker hang under
			// npcModel, which also serves as actualPosition.
			npc.wayPoint = b.Add<SWS.PathManager>("path", npc.transform).transform;
			npc.npcModel = b.Obj("model", npc.transform).transform;
			npc.npcModelAnimator = npc.npcModel.gameObject.AddComponent<Animator>();
			npc.npcModel.gameObject.AddComponent<Collider>();
			npc.npcModel.gameObject.AddComponent<SWS.splineMove>();
			npc.spawnPoint = b.Obj("spawnPoint", npc.npcModel).transform;
			npc.actualPosition = npc.npcModel;
			npc.ironCladPiece = b.Obj("helmet", npc.npcModel).transform;
			npc.ironCladPiece.localPosition = new Vector3(0, 0.6f, 0);
			// There are two expel points, both inactive. The lines below move them to fixed
			// offsets from the model.
			npc.expelPoints = b.Objs("expelPoint", 2, npc.npcModel, false).Select(g => g.transform).ToArray();
			npc.expelPoints[0].localPosition = new Vector3(0.5f, 1.5f, -0.5f);
			npc.expelPoints[1].localPosition = new Vector3(1.5f, -1f, -1f);
			npc.npcMarker = b.Add<Neddle>("marker", npc.npcModel, false);
			npc.npcMarker.transform.localPosition = new Vector3(0, 1.5f, 0);
			// The effect templates sit under the tower's Prefabs, not under the walker.
			npc.deathParticles = b.Add<airDrier>("deathParticles", prefabs).transform;
			npc.surviveHitParticle = b.Add<airDrier>("surviveHitParticle", prefabs).transform;
			npc.winParticles = b.Add<airDrier>("winParticles", prefabs).transform;
			npc.webParticle = b.Add<airDrier>("webParticle", prefabs).transform;
			npc.webMaterial = new Material { name = "web" };
			tower.npcPrefab = npc.transform;

			b.Add<SoundControll>("Sound");
			VFXControll vfx = b.Add<VFXControll>("VFX");
			// VFX keeps its own inactive Prefabs child, apart from the tower's.
			vfx.voodieSpawn = b.Add<airDrier>("voodieSpawn", b.Obj("Prefabs", vfx.transform, false).transform).transform;
		}
	}
}
