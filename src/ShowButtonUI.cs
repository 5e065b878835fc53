/*
 * Runs a one-time map tutorial for a few player levels and sets the lock state of the roulette
 * button. Awake reads the highest reached level once into maxLVL and starts ShowTutorial.
 * ShowTutorial shows the step for that level only when the saved TutorialCount matches, then
 * advances the count. Each step calls Initialize to show the dim panel, dialog and hand, and then
 * places the highlighted button or a copy of it. The next mouse click in Update undoes that
 * level's changes. It also clears TutorialHappening half a second later through finishingTutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using DG.Tweening;

public class ShowButtonUI : MonoBehaviour {

  public RouletteButtonController rouletteBC;
  public ButtonController endless;
  public GameObject ExitButton;
  public Text txtEndlessLVL;

  public GameObject Imageshop;
  public GameObject shopButton;
  public Text ImageshopText;
  public GameObject DlcImage;
  public GameObject DlcButton;
  public GameObject starjar;
  public GameObject starjarFull;
  public GameObject ContestButton;
  public GameObject ContestImage;
  public GameObject LifesButton;
  public GameObject LifesImage;
  public GameObject AlbumRealButton;
  public GameObject AlbumImageButton;
  public Text AlbumImageText;
  
  public SkeletonGraphic spineTiger;

  public Text btn_Endless_text;
  public Text btn_Shop_text;

  public GameObject tutorialComponent;

  [HideInInspector]
  public bool TutorialHappening;

  public GameObject dialogTutorialMAP;
  public Text dialogText;
  public Text tapContinue;
  public GameObject hand;
  public GameObject backPanel;

  public float tutorialsDelay = 2.8f;

  public MoveOnPath levelWindowController;
  public PowerUpActivation givePowerUpController;

  public Text                   scoreStar2;
  public ManagerWindow_v2       WindowMan;

  public GameObject Buttonbosster;
  public GameObject Imagenbosster;

  /// <summary>
  /// Set only by DlcTutorial; the next tutorial click in Update hides DlcImage and clears it.
  /// </summary>
  private bool isItDlcTutorial = false;

  const int EndlessLevelCase = 1050;

  /// <summary>
  /// Captured in Awake before any step moves the dialog, so the shifts of 600 and 200 are always
  /// measured from the same origin and do not add up.
  /// </summary>
  private Vector3 originalDialogPosition;

  /// <summary>
  /// Copy of the saved TutorialCount, read at the start of ShowTutorial; waitForThePresent also
  /// advances the count from it.
  /// </summary>
  private int TutorialIndex = 0;

  /// <summary>
  /// World-unit offsets added to a button's position to place the hand next to it.
  /// </summary>
  private float TutorialOffsetX = -.5f;
  private float TutorialOffsetY = -.2f;
  private float BottomBarTutorialOffset = .9f;
  private float BottomBarDlcTutorialOffset = .7f;

  public WindowAnimation MenuWindow;

  public Canvas tutorialCanvas;


  /// <summary>
  /// indexOrigin is the highlighted button's own sibling index, kept so it can be put back;
  /// indexDestiny is the tutorial component's index, read by Initialize.
  /// </summary>
  int indexOrigin;
  int indexDestiny;

  /// <summary>
  /// Read once here; ShowTutorial, Update and closeTutorial all switch on it, so a click undoes
  /// exactly what the step for the same level changed.
  /// </summary>
  private int maxLVL;

  void Awake()
  {
    PlayerPrefs.SetInt("WinStars", 0);

    maxLVL = SqlQuery.getMaxLevel();
    TutorialHappening = false;
    ShowButtonUICanvas();

    if (dialogTutorialMAP != null)
    {
      originalDialogPosition = dialogTutorialMAP.transform.localPosition;
    }

    // WinStars was set to 0 just above, so whether the tutorial starts depends on the listed
    // references being assigned.
    if (PlayerPrefs.GetInt("WinStars") != 1 && starjar != null && starjarFull != null && rouletteBC != null
      && Imageshop != null && endless != null && LifesImage != null && AlbumImageButton != null)
    {
      // Cleared here; each step that actually shows sets it back to 1.
      PlayerPrefs.SetInt("tutorialFlag", 0);

      StartCoroutine(ShowTutorial());
    }
  }

  // Use this for initialization
  void Start () {
    if (btn_Endless_text != null)
    {
      btn_Endless_text.text = GameControll.instance.dataBase.getInGameText("Endless_b");
    }

    if (btn_Shop_text != null)
    {
      btn_Shop_text.text = GameControll.instance.dataBase.getInGameText("n_store");
    }
  }

// Update is called once per frame
void Update () {
  // Only clicks made while a step is on screen reach this block; TutorialHappening is set true
  // only after a step's delay has passed.
  if (Input.GetMouseButtonDown(0) && TutorialHappening)
  {
    // With WinStars at 1 the click is treated as claiming the full star jar, so the level-specific
    // restore below is skipped.
    if (PlayerPrefs.GetInt("WinStars") == 1)
    {
      PlayerPrefs.SetInt("WinStars", 0);
      starjarFull.SetActive(false);

      StackSQL.YesAvailable("Get_giftlvl");

      WindowMan.getWindowToShow();

    }
    else
    {
      // Mirrors the cases in ShowTutorial: sibling-index steps put their button back, and
      // copy-image steps hide the copy.
      switch (maxLVL)
      {
        case 4:
          starjar.transform.SetSiblingIndex(indexOrigin);
          break;
        case 7:
          AlbumImageButton.SetActive(false);
          break;
        case 9:
          rouletteBC.transform.SetSiblingIndex(indexOrigin);
          break;
        case 15:
          LifesImage.SetActive(false);
          break;
        case 18:
          Imageshop.SetActive(false);
          break;
      }
      
      
      
    }

    if (isItDlcTutorial)
    {
      DlcImage.SetActive(false);
      isItDlcTutorial = false;
    }

    // Undoes the sorting override that levels 7 and 18 and the booster step apply.
    tutorialCanvas.overrideSorting = false;

    PlayerPrefs.SetInt("TutorialBoost", 0);

    backPanel.SetActive(false);
    dialogTutorialMAP.SetActive(false);
    hand.SetActive(false);

    Imagenbosster.SetActive(false);

    PlayerPrefs.SetInt("TutorialBoost", 0);
    // TutorialHappening stays true for half a second more, so clicks in that window run this
    // cleanup again.
    StartCoroutine(finishingTutorial());
  } 
}

public void ShowButtonUICanvas()
{
  //Mostrar Roulete
  List<string> LevelValues = new List<string>();
  LevelValues = StackSQL.getValues("Roulette");

  // Roulette uses a fixed unlock level of 9, so below level 9 the button is locked and told which
  // level unlocks it.
  int LevelRoulete = 9;

  if (SqlQuery.getMaxLevel() < LevelRoulete && rouletteBC != null)
  {
    rouletteBC.unlockLvl = LevelRoulete;
    rouletteBC.ButtonState = ButtonController.ButtonStates.Locked;
  }

  LevelValues = StackSQL.getValues("Endless");

  // int.Parse throws if the Endless values have fewer than six entries or the sixth is not a whole
  // number.
  LevelRoulete = int.Parse(LevelValues[5]);

  if (SqlQuery.getMaxLevel() < LevelRoulete && endless != null && txtEndlessLVL != null)
  {
  }
}

IEnumerator finishingTutorial()
{
  yield return new WaitForSeconds(.5f);
  TutorialHappening = false;
}

IEnumerator ShowTutorial()
{
  TutorialIndex = PlayerPrefs.GetInt("TutorialCount");

  // Steps form a chain: level 4 needs count 0, 5 needs 1, 7 needs 2, 9 needs 3, 15 needs 4 and 18
  // needs 5. Each step saves the count plus one before it shows, so it runs once even if the scene
  // is left early.
  switch (maxLVL)
  {
    case 4:
      indexOrigin = starjar.transform.GetSiblingIndex();
      
      if (TutorialIndex == 0)
      {
        PlayerPrefs.SetInt("tutorialFlag", 1);
        PlayerPrefs.SetInt("TutorialCount", TutorialIndex + 1);

        yield return new WaitForSeconds(tutorialsDelay);
        TutorialHappening = true;
        
        Initialize();

        // Moving the real button to the tutorial component's index places it at that spot in draw
        // order; Update or closeTutorial moves it back to indexOrigin.
        starjar.transform.SetSiblingIndex(indexDestiny);
        
        // Flips the hand so it points from the other side; the same rotation is used for the
        // roulette and full-jar steps.
        hand.transform.Rotate(0, hand.transform.localEulerAngles.y - 180, hand.transform.localEulerAngles.z - 200);

        dialogText.text = GameControll.instance.dataBase.getInGameText("tutorialStar1");
        
        // With TutorialOffsetX at -0.5 the hand lands at x + 0.6 and y - 0.2 relative to the star
        // jar.
        hand.transform.position = new Vector3(starjar.transform.position.x - (TutorialOffsetX - .1f), starjar.transform.position.y + TutorialOffsetY, starjar.transform.position.z);
      }
      break;
    case 5:

      // Level 5 hands out three presents and advances the count without a delay. The booster
      // tutorial follows only when backflvl is 1; otherwise this step's count is used up with
      // nothing shown.
      if (TutorialIndex == 1)
      {
        PlayerPrefs.SetInt("tutorialFlag", 1);
        GiftsManager.Instance.GivePresent(GiftsManager.TypeOfPresent.CincoMovimientos, 1);
        GiftsManager.Instance.GivePresent(GiftsManager.TypeOfPresent.FlechasBombas, 1);
        GiftsManager.Instance.GivePresent(GiftsManager.TypeOfPresent.Escudo, 1);

        PlayerPrefs.SetInt("TutorialCount", TutorialIndex + 1);

        if (PlayerPrefs.GetInt("backflvl") == 1)
        {
          StartCoroutine(waittoShowTutorial());
        }
      }
      break;

    case 7:

      if (TutorialIndex == 2)
      {
        PlayerPrefs.SetInt("tutorialFlag", 1);
        PlayerPrefs.SetInt("TutorialCount", TutorialIndex + 1);

        yield return new WaitForSeconds(tutorialsDelay);
        TutorialHappening = true;
        
        
        // Gives the tutorial canvas its own sorting layer and order while the menu window is open;
        // Update turns the override off again.
        tutorialCanvas.overrideSorting = true;
        tutorialCanvas.sortingLayerName = "UILevel_00";
        tutorialCanvas.sortingOrder = 3;

        MenuWindow.ShowWindow();
        // Waits for the menu window to open before measuring the real album button's position.
        yield return new WaitForSeconds(.5f);


        Initialize();

        AlbumImageButton.SetActive(true);
        AlbumImageText.text = GameControll.instance.dataBase.getInGameText("Album_nb");

        // The album step leaves the real button in place and shows a look-alike image at the same
        // world position; levels 15 and 18 do the same.
        AlbumImageButton.transform.position = new Vector3(AlbumRealButton.transform.position.x, AlbumRealButton.transform.position.y, AlbumRealButton.transform.position.z);
        
        dialogText.text = GameControll.instance.dataBase.getInGameText("AlbumTutorial");
        hand.transform.position = new Vector3(AlbumRealButton.transform.position.x - 1, AlbumRealButton.transform.position.y - .5f, AlbumRealButton.transform.position.z);
      }
      
      break;

    case 9:
      indexOrigin = rouletteBC.transform.GetSiblingIndex();

      if (TutorialIndex == 3)
      {
        PlayerPrefs.SetInt("tutorialFlag", 1);
        PlayerPrefs.SetInt("TutorialCount", TutorialIndex + 1);

        yield return new WaitForSeconds(tutorialsDelay);
        TutorialHappening = true;
        
        Initialize();

        rouletteBC.transform.SetSiblingIndex(indexDestiny);

        hand.transform.Rotate(0, hand.transform.localEulerAngles.y - 180, hand.transform.localEulerAngles.z - 200);
        dialogText.text = GameControll.instance.dataBase.getInGameText("tutorialRoulete1");

        hand.transform.position = new Vector3(rouletteBC.transform.position.x + .9f, rouletteBC.transform.position.y - .5f, rouletteBC.transform.position.z);
      }

      break;

    case 15:
      if (TutorialIndex == 4)
      {
        PlayerPrefs.SetInt("tutorialFlag", 1);
        PlayerPrefs.SetInt("TutorialCount", TutorialIndex + 1);

        yield return new WaitForSeconds(tutorialsDelay);
        TutorialHappening = true;
        
        Initialize();
        
        LifesImage.SetActive(true);
        // Copies the world position so the lives copy sits exactly over the real button.
        LifesImage.transform.position = new Vector3(LifesButton.transform.position.x, LifesButton.transform.position.y, LifesButton.transform.position.z);
        
        dialogText.text = GameControll.instance.dataBase.getInGameText("LifesTutorial");

        hand.transform.position = new Vector3(LifesButton.transform.position.x - .2f, LifesButton.transform.position.y - .7f, LifesButton.transform.position.z);
      }

      break;

    case 18:

      if (TutorialIndex == 5)
      {

        PlayerPrefs.SetInt("tutorialFlag", 1);
        PlayerPrefs.SetInt("TutorialCount", TutorialIndex + 1);

        yield return new WaitForSeconds(tutorialsDelay);
        TutorialHappening = true;

        tutorialCanvas.overrideSorting = true;
        tutorialCanvas.sortingLayerName = "UILevel_00";
        tutorialCanvas.sortingOrder = 3;

        MenuWindow.ShowWindow();
        yield return new WaitForSeconds(.5f);


        Initialize();

        // The dialog is moved down 600 so it does not cover the shop button.
        dialogTutorialMAP.transform.localPosition = new Vector2(originalDialogPosition.x, originalDialogPosition.y - 600);

        Imageshop.SetActive(true);
        ImageshopText.text = GameControll.instance.dataBase.getInGameText("n_store");
        Imageshop.transform.position = new Vector3(shopButton.transform.position.x, shopButton.transform.position.y, shopButton.transform.position.z);

        dialogText.text = GameControll.instance.dataBase.getInGameText("tutorialShop1");

        // With TutorialOffsetX -0.5 and TutorialOffsetY -0.2 the hand lands at x - 1.5 and y - 0.6
        // relative to the shop button.
        hand.transform.position = new Vector3(shopButton.transform.position.x - TutorialOffsetX - 2, shopButton.transform.position.y - TutorialOffsetY - .8f, shopButton.transform.position.z);
      }

      break;

    // Any other level shows no tutorial.
    default:
      yield break;

  }
}

/// <summary>
/// Advances the count, then waits until the map gift has been claimed before pointing at the
/// Endless button.
/// </summary>
IEnumerator waitForThePresent(){
  PlayerPrefs.SetInt("tutorialFlag", 1);
  PlayerPrefs.SetInt("TutorialCount", TutorialIndex + 1);

  GiftsManager.Instance.DidUserAlreadyClaimedMapGift = false;

  // The flag is reset before polling so an earlier claim cannot end the wait, and reset again
  // after so the next wait starts clean.
  while(!GiftsManager.Instance.DidUserAlreadyClaimedMapGift){
    yield return null;
  }
  GiftsManager.Instance.DidUserAlreadyClaimedMapGift = false;
  Initialize();

  endless.transform.SetSiblingIndex(indexDestiny);

  dialogText.text = GameControll.instance.dataBase.getInGameText("newEndless");

  // The hand is placed at x - 0.5 and y - 0.2 from the Endless button.
  hand.transform.position = new Vector3(endless.transform.position.x + TutorialOffsetX, endless.transform.position.y + TutorialOffsetY, endless.transform.position.z);
}

/// <summary>
/// Booster step started from level 5: it marks TutorialBoost, which Update clears, and raises the
/// canvas before opening the level window.
/// </summary>
IEnumerator waittoShowTutorial()
{
  PlayerPrefs.SetInt("TutorialBoost", 1);

  tutorialCanvas.overrideSorting = true;
  tutorialCanvas.sortingLayerName = "UILevel_00";
  tutorialCanvas.sortingOrder = 3;

  // Waits one second longer than the other steps, then opens the level window and activates the
  // arrow power-up.
  yield return new WaitForSeconds(1 + tutorialsDelay);
  levelWindowController.ShowWindow();
  givePowerUpController.ActivarPowerArrow();

  StartCoroutine(AdjustTutorialPos());
}

/// <summary>
/// The extra half second lets the level window appear before the booster button's position is
/// copied.
/// </summary>
public IEnumerator AdjustTutorialPos()
{
  yield return new WaitForSeconds(.5f);
  TutorialHappening = true;

  Initialize();

  Imagenbosster.SetActive(true);
  Imagenbosster.transform.position = new Vector3(Buttonbosster.transform.position.x, Buttonbosster.transform.position.y, Buttonbosster.transform.position.z);

  // Uses a fixed local position, not one relative to originalDialogPosition.
  dialogTutorialMAP.transform.localPosition = new Vector2(15, -464);
  dialogText.text = GameControll.instance.dataBase.getInGameText("tutorialBooster1") + " " + GameControll.instance.dataBase.getInGameText("tutorialBooster2");
  hand.transform.position = new Vector3(Buttonbosster.transform.position.x + TutorialOffsetX, Buttonbosster.transform.position.y + TutorialOffsetY, Buttonbosster.transform.position.z);
}

/// <summary>
/// Shows the full star jar over the empty one. The click in Update handles this state only when
/// WinStars is 1, hiding starjarFull and asking WindowMan for the next window.
/// </summary>
public IEnumerator showStarJarTutorial()
{
  PlayerPrefs.SetInt("tutorialFlag", 1);

  yield return new WaitForSeconds(tutorialsDelay);
  TutorialHappening = true;

  Initialize();

  starjarFull.SetActive(true);

  scoreStar2.text = "OPEN";

  starjarFull.transform.position = new Vector3(starjar.transform.position.x, starjar.transform.position.y, starjar.transform.position.z);
  dialogText.text = GameControll.instance.dataBase.getInGameText("tutorialStar2");

  hand.transform.Rotate(0, hand.transform.localEulerAngles.y - 180, hand.transform.localEulerAngles.z - 200);

  hand.transform.position = new Vector3(starjar.transform.position.x - (TutorialOffsetX - .1f), starjar.transform.position.y + TutorialOffsetY, starjar.transform.position.z);

}

/// <summary>
/// ContextMenu lets the DLC step be started from the component's menu in the Unity editor, as well
/// as from code.
/// </summary>
[ContextMenu("DLC Tutorial")]
public void DlcTutorial()
{
  Initialize();

  DlcImage.SetActive(true);
  isItDlcTutorial = true;

  // Shifts the dialog 200 down from its original spot.
  dialogTutorialMAP.transform.localPosition = new Vector2(originalDialogPosition.x, originalDialogPosition.y - 200);

  DlcImage.transform.position = new Vector3(DlcButton.transform.position.x, DlcButton.transform.position.y, DlcButton.transform.position.z);

  hand.transform.Rotate(0, 180, hand.transform.localEulerAngles.z + 190);

  dialogText.text = GameControll.instance.dataBase.getInGameText("DLC_tutorial");

  // The hand sits 0.7 units above the DLC button.
  hand.transform.position  = new Vector3(DlcButton.transform.position.x, DlcButton.transform.position.y + BottomBarDlcTutorialOffset, DlcButton.transform.position.z);
}

/// <summary>
/// Shared start of every step: it shows the dim panel, dialog and hand, sets the skip hint, and
/// records the tutorial component's sibling index used by the button moves.
/// </summary>
public void Initialize()
{
  backPanel.SetActive(true);
  dialogTutorialMAP.SetActive(true);
  hand.SetActive(true);

  tapContinue.text = GameControll.instance.dataBase.getInGameText("tapSkip");

  indexDestiny = tutorialComponent.transform.GetSiblingIndex();
}

/// <summary>
/// Builds the skin texture name from the saved SelectedCat number; if Resources.Load finds nothing,
/// the cast yields null and the material's texture becomes null.
/// </summary>
void ChangeCat()
{

  int CatIndex = PlayerPrefs.GetInt("SelectedCat");

  //Player
  spineTiger.material.mainTexture = Resources.Load("KleptoSkins/KB_Animation_Cat_UI_" + CatIndex, typeof(Texture)) as Texture;

}

/// <summary>
/// Closes by level. Cases 2 and EndlessLevelCase (1050) have no counterpart in Update.
/// </summary>
public void closeTutorial()
{
  switch (maxLVL)
  {
    case 2:
      LifesImage.SetActive(false);
      break;
    case 4:
      starjar.transform.SetSiblingIndex(indexOrigin);
      break;
    
    case 9:
      rouletteBC.transform.SetSiblingIndex(indexOrigin);
      break;

    case EndlessLevelCase:
      endless.transform.SetSiblingIndex(indexOrigin);
      break;

    case 18:
      Imageshop.SetActive(false);
      break;
  }
  
  // This close path hides the overlay, but unlike the click path in Update it does not change
  // TutorialHappening, the canvas sorting or the dialog position.
  backPanel.SetActive(false);
  dialogTutorialMAP.SetActive(false);
  hand.SetActive(false);
}
}
