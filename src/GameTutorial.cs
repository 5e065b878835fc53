/*
 * Declares one part of the partial GameTutorial MonoBehaviour, gathering the scene references and
 * flags for a tutorial: pointing-hand objects, HUD transforms such as the stamina, health, coin
 * and time counters, the power buttons, and two dialog setups. One dialog setup uses an avatar
 * with text; the other is built around a Spine skeleton graphic with a window, OK button and skip
 * text. Dialog lines are kept in one Hashtable per language, each keyed tutorial1 to tutorial8,
 * and a static dictionary maps those same keys to integers. Nothing in this part reads or changes
 * these fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class GameTutorial : MonoBehaviour {
	

	public GameObject hand;
	public GameObject hand3d;
	public Image handPointLeft;
	public Image handPointRight;
	/// <summary>
	/// Public fields marked HideInInspector are still serialized by Unity, so a value saved in a
	/// scene or prefab replaces the 0 initializer even though the Inspector does not show it.
	/// </summary>
	[HideInInspector]public int tutorialIndex = 0;
	[HideInInspector]public int tutorialLevel = 0;
	public Transform towerMask;
	public Transform staminaLevel;
	public Transform healthLevel;
	public Transform coinCounter;
	/// <summary>
	/// Private and not serialized, so this flag and the other two show flags start false on every
	/// new instance.
	/// </summary>
	bool showCoinCounter;
	public Transform timeCounter;
	bool showTimeCounter;
	bool showPortrait;
	
	public Transform freezeButton;
	public Transform reverseButton;
	public Transform pushButton;
	public Transform slowButton;
	public Transform swapButton;
	public Transform chainButton;
	public Transform conditions;
	/// <summary>
	/// Public and starts false; nothing in this part sets or reads it.
	/// </summary>
	public bool busy = false;
	public Transform avatar;
	public Transform dialogBack;
	public Text dialog;
	public bool markDrag;
	[HideInInspector]public bool disableTutorial;

	/// <summary>
	/// The Spine runtime's skeleton component for UI canvases, as opposed to a world-space skeleton
	/// renderer.
	/// </summary>
	public Spine.Unity.SkeletonGraphic spineTigerDialog;
	public Transform canvasSpineTigerDialog;
	public Transform dialogWindow;
	public Transform dialogOkButton;
	public Text dialogText;
	public Text skipText;

	/// <summary>
	/// A non-generic Hashtable stores values as object, so a lookup needs a cast to string, and a
	/// key that is not present returns null rather than throwing. Unity does not serialize
	/// Hashtable fields, so these initializers are not replaced by Inspector data.
	/// </summary>
	public Hashtable tutorialWoolyDialogESP = new Hashtable { 
	
		["tutorial1"] = "Para ganar este nivel debes conseguir que todos las ovejas pasen por el molino", 
		["tutorial2"] = "Selecciona la oveja que estas más cerca del molino para que comience el juego", 
		["tutorial3"] = "¡Bien hecho! Ahora mueve el celular para cambiar la dirección de las ovejas. Debes llevarlas al molino", 
		["tutorial4"] = "Cuando hayas guiado a una oveja hasta el molino, selecciona otra oveja", 
		["tutorial5"] = "Ahora la misión es complicada. Las cruces indican que ovejas no deben pasar por el molino. Si una la cruza tendrás que volver al principio. ¿Qué te parece hacer una oveja mas rapido? Tus Poderessirven para eso. \n\nPrepara y complementa poderes. Comienza por el poder de fuego", 
		["tutorial6"] = "Listo!! Ahora, arroja la oveja de fuego y ¡combina poderes ! Solo haz una excepción: Al Lobo Estupido, mejor no lo mates", 
		["tutorial7"] = "¡Uau!. Se parece más al bosque verde. Intenta limpiarlo completo. Ahora tienes muchas ovejas y vas rápido, asi que se cuidadoso.", 
		["tutorial8"] = "La energía de la oveja te da los trucos que necesitas" };

    /// <summary>
    /// Uses the same eight keys as the Spanish table, so any key valid for one language table is
    /// valid for the others.
    /// </summary>
    public Hashtable tutorialWoolyDialogFR = new Hashtable {
       
       ["tutorial1"] = "",
       ["tutorial2"] = "",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };

		
	/// <summary>
	/// The English table uses the same keys as the others.
	/// </summary>
	public Hashtable tutorialWoolyDialogENG  = new Hashtable {
		
		["tutorial1"] = "To win this level you must make all the sheep pass through the mill", 
		["tutorial2"] = "Select the sheep that you are closest to the mill so that the game begins", 
		["tutorial3"] = "Well done ! Now move the phone to change the direction of the sheep, You must take them to the windmill", 
		["tutorial4"] = "Once you have led a sheep to the mill, select another sheep", 
		["tutorial5"] = "Now the mission is complicated. The crosses indicate that sheep should not pass through the mill. If one crosses it you will have to go back to the beginning. How about making a faster? Your powers are used for that.\n\nPrepares and complements powers. Start the first page of the book.Collect multiple powers and prepare for what comes.", 
		["tutorial6"] = "Ready! Now, go to the Fire spell and combine powers! Select the Thunder spell and launch the Stupid Wolf.", 
		["tutorial7"] = "Wow! Aggressive Red Squirrel finds Short circuit path led him to green Forest. \n\nTry to clean it complete. Now you have many sheep and fast enough!", 
		["tutorial8"] = "The energy of the sheep gives you the tricks you need" };

    public Hashtable tutorialWoolyDialogDE = new Hashtable {
       
        ["tutorial1"] = "",
        ["tutorial2"] = "",
        ["tutorial3"] = "",
        ["tutorial4"] = "",
        ["tutorial5"] = "",
        ["tutorial6"] = "",
        ["tutorial7"] = "",
        ["tutorial8"] = "" };

    public Hashtable tutorialWoolyDialogPR = new Hashtable {
      
       ["tutorial1"] = "",
       ["tutorial2"] = "",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };

    /// <summary>
    /// Tutorial1 and tutorial2 here hold a single space rather than an empty string, so a check for
    /// an empty value treats them differently from the other entries.
    /// </summary>
    public Hashtable tutorialWoolyDialogIT = new Hashtable {
     
       ["tutorial1"] = " ",
       ["tutorial2"] = " ",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };

    public Hashtable tutorialWoolyDialogZH = new Hashtable {
     
       ["tutorial1"] = "",
       ["tutorial2"] = "",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };

		
    public Hashtable tutorialWoolyDialogHI = new Hashtable {
		   
       ["tutorial1"] = "",
       ["tutorial2"] = "",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };

    public Hashtable tutorialWoolyDialogJAP = new Hashtable {
       
       ["tutorial1"] = "",
       ["tutorial2"] = "",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };

		
    public Hashtable tutorialWoolyDialogCOR = new Hashtable {
       
       ["tutorial1"] = "",
       ["tutorial2"] = "",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };

    public Hashtable tutorialWoolyDialogRU = new Hashtable {
       
       ["tutorial1"] = "",
       ["tutorial2"] = "",
       ["tutorial3"] = "",
       ["tutorial4"] = "",
       ["tutorial5"] = "",
       ["tutorial6"] = "",
       ["tutorial7"] = "",
       ["tutorial8"] = "" };
    /// <summary>
    /// Hidden from the Inspector like disableTutorial, but still public and serialized.
    /// </summary>
    [HideInInspector] public bool helpDrag;

    /// <summary>
    /// Static, so one instance of this map is shared by every GameTutorial component. Literals such
    /// as 00 and 05 are plain decimal ints in C#, so tutorial8 maps to 5. Several keys share a
    /// value: tutorial1 and tutorial2 map to 0, and tutorial3 to tutorial5 map to 1. Unlike the
    /// Hashtables, this Dictionary's indexer throws KeyNotFoundException for an absent key, so
    /// TryGetValue is needed when a key may be missing.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, int> tutorialStepNumbers = new System.Collections.Generic.Dictionary<string, int>() {

        { "tutorial1", 00 },
        { "tutorial2", 00 },
        { "tutorial3", 01 },
        { "tutorial4", 01 },
        { "tutorial5", 01 },
        { "tutorial6", 02 },
        { "tutorial7", 03 },
        { "tutorial8", 05 }

    };



}
