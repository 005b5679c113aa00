/*
 * Builds and runs a tile-matching board laid out on a 3D grid of slots indexed [row, column,
 * layer]. It tracks which tiles are free to pick, removes matched pairs, and supports undo,
 * shuffle, hints and a star bar that drains over time. init fills posGOB with world positions,
 * spawns paired tiles into slots taken from LevelInformation, registers each tile in the id and
 * position dictionaries, and calls TilesBlocking to work out which occupied slots are free. In
 * play mode, Update routes clicks through rayCastFun, ends the game once listGOB is empty, drives
 * the timed pauseClick/shuffleFun/resumeClick sequence and drains the star bar each second. Every
 * method that moves or removes a tile must keep trueGOB, unblockedGOB, currentPosGOB, the id
 * dictionaries and listGOB in step, because TilesBlocking reads occupancy from trueGOB but finds
 * tiles by exact position in currentPosGOB.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GamePlay : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake by the first instance; SetTheme also reads list counts through this reference.
	/// </summary>
	public static GamePlay gamePlayInstance; 
	
	/// <summary>
	/// When false, TilesBlocking repaints every occupied tile white after testing it, so free and
	/// blocked tiles look alike and the state lives only in unblockedGOB and listGobHighlighted.
	/// When true, blocked tiles stay grey, and the first such pass costs part of the star bar.
	/// </summary>
	public bool highLightMode;
	
	/// <summary>
	/// Tile prefabs; init uses only the first third of them in KIDDIE and the first half in EASY,
	/// because it shuffles just that many indices.
	/// </summary>
	public GameObject[] allTiles;
	/// <summary>
	/// Objects from which pauseClick shows one at random as the gathering point during a shuffle.
	/// </summary>
	public GameObject[] groupArray;
	
	/// <summary>
	/// World position of every slot, filled by OnlyOncePositionArray; these Vector3 values also
	/// serve as the keys of currentPosGOB.
	/// </summary>
	private Vector3[,,] posGOB;
	/// <summary>
	/// True where a slot holds a tile that is still on the board.
	/// </summary>
	private bool[,,] trueGOB;
	/// <summary>
	/// True where an occupied slot is free to pick; rayCastFun refuses to select a tile whose slot
	/// is false here.
	/// </summary>
	private bool[,,] unblockedGOB;
	/// <summary>
	/// Maps an occupied slot position to its tile. Vector3 keys are compared exactly, so a tile is
	/// found only while its position equals the posGOB value of its slot.
	/// </summary>
	private Dictionary<Vector3,GameObject> currentPosGOB;
	/// <summary>
	/// Maps instance id to grid indices [row, column, layer]. idXmlValueCopy mirrors it and is also
	/// used as scratch space while shuffling.
	/// </summary>
	private Dictionary<int,int[]> idXmlValue;
	private Dictionary<int,int[]> idXmlValueCopy;
	/// <summary>
	/// Home world position of each tile by instance id; undoFun and resumeClick send tiles back
	/// here, and shuffleFun rewrites it.
	/// </summary>
	private Dictionary<int,Vector3> idVector3Pos;
	/// <summary>
	/// Tiles still in play; when it becomes empty, Update ends the level.
	/// </summary>
	public List<GameObject> listGOB;
	/// <summary>
	/// Free tiles, rebuilt from scratch by every TilesBlocking call; hintFun, noMoreMoves and
	/// shuffleFun search it for pairs.
	/// </summary>
	public 	List<GameObject> listGobHighlighted;
	/// <summary>
	/// deletedGOB1 and deletedGOB2 are parallel stacks: the entries at the same index are the first
	/// and second tile of one match, and undoFun pops both together.
	/// </summary>
	public List<GameObject> deletedGOB1;
	public List<GameObject> deletedGOB2;
	private List<GameObject> currentHighlightedGOB;
	private List<int> highLightedGOBindex;
	/// <summary>
	/// Filled by hintFun as a flat list in which entries 2n and 2n+1 form one pair.
	/// </summary>
	private List<GameObject> pairsList;
	private List<GameObject> allPairsList = new List<GameObject> ();
	
	/// <summary>
	/// Selection marker placed 0.1 in front of the chosen tile and parked at y -30 when nothing is
	/// selected.
	/// </summary>
	public GameObject selectedGlowGOB;
	/// <summary>
	/// Running offsets used only while OnlyOncePositionArray fills posGOB.
	/// </summary>
	private float columnX = 0f;
	private float rowY = 0f;
	private float layerZ = 0f;
	
	/// <summary>
	/// Spawned where a matched pair is removed.
	/// </summary>
	[SerializeField] 
	private GameObject Explosion;
	
	[SerializeField]
	private AudioClip Explosionsound;
	[SerializeField]
	private AudioClip popsound;
	
	/// <summary>
	/// Reused by rayCastFun on every frame.
	/// </summary>
	private RaycastHit hit;
	private Ray ray; 
	/// <summary>
	/// Lets TilesBlocking charge its highlight-mode cost only once; init and reStart set it back to
	/// true.
	/// </summary>
	public bool firstTimeShuffle = true;
	/// <summary>
	/// True means the next free tile clicked becomes the first selection; false means tileOne holds
	/// a selection that is waiting for its partner.
	/// </summary>
	public bool tileTouch = false;
	/// <summary>
	/// Set by noMoreMoves when no free pair exists; Update then runs the timed shuffle and clears
	/// the flag.
	/// </summary>
	public bool shuffleBool = false;
	private GameObject tileOne;
	private GameObject tileTwo;
	
	/// <summary>
	/// milliShuffle adds up frame time until it reaches 0.1 s, and each time it does, seShuffle
	/// counts one tick; tick 1 gathers and shuffles, and tick 5 sends the tiles home and ends the
	/// sequence.
	/// </summary>
	private float milliShuffle = 0f;
	private float seShuffle = 0f;
	/// <summary>
	/// Chosen by pauseClick and read by resumeClick to hide the same object, so resumeClick must
	/// follow a pauseClick.
	/// </summary>
	private int groupIndex;
	
	[SerializeField]
	private UILabel ShufflingText;
	//viewport dimensions
	private Vector3 bottomLeft;
	/// <summary>
	/// These corners are captured once in Start, while the Ref corners below are recomputed on
	/// every play frame; swipeLeftRight compares the two sets to bound camera panning.
	/// </summary>
	private Vector3 bottomRight;
	private Vector3 topLeft;
	private Vector3 topRight;
	
	//world references
	private Vector3 bottomLeftRef;
	private Vector3 bottomRightRef;
	private Vector3 topLeftRef;
	private Vector3 topRightRef;
	
	
	public Vector3 cameraInitPos;
	
	/// <summary>
	/// barMilli adds up frame time and triggers one drain step per full second; starBarValue holds
	/// the per-mode step size that hudStarsFun sets.
	/// </summary>
	private float barMilli = 0f;
	private float barSec = 0f;
	private float starBarValue = 0f;

	/// <summary>
	/// Spare slot that shuffleFun chooses when only one tile is free.
	/// </summary>
	private int[] splitPos;

	/// <summary>
	/// Only the first instance becomes gamePlayInstance; a later instance keeps running but does
	/// not replace it.
	/// </summary>
	void Awake ()
	{
		if (gamePlayInstance == null) {
			gamePlayInstance = this;		
		}
	}
	/// <summary>
	/// Empties the board state and resets the cursors and flags without spawning tiles or refilling
	/// posGOB. The dictionaries and lists must already exist, so it throws NullReferenceException
	/// if init has never run.
	/// </summary>
	public void reStart()
	{
		highLightMode = false;
		posGOB = new Vector3[21 ,31 ,5];
		trueGOB = new bool[21,31,5];
		unblockedGOB = new bool[21, 31, 5];
		currentPosGOB.Clear();
		idXmlValue.Clear();
		idXmlValueCopy.Clear();
		idVector3Pos.Clear();
		listGOB.Clear();
		currentHighlightedGOB.Clear();
		highLightedGOBindex.Clear();
		deletedGOB1.Clear();
		deletedGOB2.Clear ();
		columnX = 0f;
		rowY = 0f;
		layerZ = 0f;
		tileTouch = true;
		shuffleBool = false;
		firstTimeShuffle = true;
		
	}
	
	/// <summary>
	/// Fills posGOB once. Column j steps 0.5 in x, row i steps -0.8 in y, and layer k steps -0.3 in
	/// z, toward the camera. Each layer is also nudged by layerZ/3, so higher tiles sit slightly
	/// left and up. For example, [1,2,1] gives layerZ = -0.3, x = 1.0 - 0.1 = 0.9, y = -0.8 + 0.1 =
	/// -0.7, z = -0.3.
	/// </summary>
	private void OnlyOncePositionArray ()
	{
		for (int i = 0; i < posGOB.GetLength (0); i++) {
			for (int j = 0; j < posGOB.GetLength (1); j++) {
				for (int k = 0; k < posGOB.GetLength (2); k++) {
					posGOB [i, j, k] = new Vector3 (columnX + (layerZ / 3), rowY - (layerZ / 3), layerZ);
					layerZ -= 0.3f;
				}
				columnX += 0.5f;
				layerZ = 0f;
			}
			rowY -= 0.8f;
			columnX = 0f;
		}
		// columnX and layerZ are reset inside the loops, but rowY only here, so calling again starts
		// from the same origin.
		rowY = 0f;
	}
	
	/// <summary>
	/// Builds a fresh board in a fixed order: it allocates every collection, fills the slot
	/// positions, spawns tiles in pairs into shuffled slots from LevelInformation, and only then
	/// lets TilesBlocking mark which tiles are free.
	/// </summary>
	public void init ()
	{

	
		highLightMode = false;
		// Six layers, so layer indices 0 to 5 from the level data fit.
		posGOB = new Vector3[21 ,31 ,6];
		trueGOB = new bool[21,31,6];
		unblockedGOB = new bool[21, 31, 6];
		currentPosGOB = new Dictionary<Vector3,GameObject> ();
		idXmlValue = new Dictionary<int,int[]> ();
		idXmlValueCopy = new Dictionary<int,int[]> ();
		idVector3Pos = new Dictionary<int,Vector3> ();
		listGOB = new List<GameObject> ();
		deletedGOB1 = new List<GameObject> ();
		deletedGOB2 = new List<GameObject> ();
		currentHighlightedGOB = new List<GameObject> ();
		highLightedGOBindex = new List<int> ();
		columnX = 0f;
		rowY = 0f;
		layerZ = 0f;
		tileTouch = true;
		shuffleBool = false;
		firstTimeShuffle = true;
		OnlyOncePositionArray ();
			
		
	
	
		
		// With 36 prefabs, for example, KIDDIE uses 12 kinds and EASY uses 18, so kinds repeat
		// more often; any other mode name uses all 36.
		int levelTilesNo = allTiles.Length;
		
		
		if (UIManager.currentModeName == "KIDDIE") {
			levelTilesNo = allTiles.Length/3;
		}
		
		
		if (UIManager.currentModeName == "EASY") {
			levelTilesNo = allTiles.Length/2;
		}
		
		// The level's last two slot entries are not filled here, and shuffleFun keeps them as
		// spare slots. This local hides the field of the same name.
		int noOfPairs = LevelInformation.instance.levelArrayValues.Count - 2;
		// Both lists are permutations of 0..n-1: one randomises which slot each spawned tile
		// takes, and the other randomises the order in which tile kinds are used.
		allTileRandomPositions = returnsRandomValues (noOfPairs, null);
		allTilesRandom = returnsRandomValues (levelTilesNo, null);
		int slotIndex = 0;
		int kindIndex = 0;
		// Each pass fills two consecutive shuffled slots with the same prefab, which guarantees
		// every tile has a partner. slotIndex is incremented once in the if and once at the bottom.
		// If noOfPairs is odd, the last tile is placed alone.
		while (slotIndex < noOfPairs) {
			
			int[] splitPos;
			GameObject objToInstantiate = null;
			
			splitPos = LevelInformation.instance.levelArrayValues [allTileRandomPositions[slotIndex]];
			// Once every kind has been used, kindIndex wraps to 0 and the increment at the bottom
			// moves it on to 1, so with 3 kinds the pairs cycle through shuffled positions 0, 1,
			// 2, 0, 1, 2.
			if (kindIndex < allTilesRandom.Count) {
				 objToInstantiate = allTiles [allTilesRandom[kindIndex]];
			} else {
				kindIndex = 0;
				objToInstantiate = allTiles [allTilesRandom[kindIndex]];
			}
			
		
			GameObject gob1 = (GameObject)Instantiate (objToInstantiate, posGOB [splitPos [0], splitPos [1], splitPos [2]], Quaternion.identity);
			gob1.transform.Rotate (new Vector3 (0, 358, 0));
			// Dictionary.Add throws ArgumentException if two slot entries resolve to the same
			// position, so every level slot must be distinct.
			currentPosGOB.Add (posGOB [splitPos [0], splitPos [1], splitPos [2]], gob1);
			trueGOB [splitPos [0], splitPos [1], splitPos [2]] = true;
			
			idXmlValue.Add (gob1.GetInstanceID (), splitPos);
			idXmlValueCopy.Add (gob1.GetInstanceID (), splitPos);
			
			listGOB.Add (gob1);
			// The spawn position becomes the tile's home for undo and shuffle.
			idVector3Pos.Add (gob1.GetInstanceID (), gob1.transform.position);
			
			
			if (++slotIndex < noOfPairs) {
				
				int[] splitPos1;
				
				
				splitPos1 = LevelInformation.instance.levelArrayValues [allTileRandomPositions[slotIndex]];
				
				
				GameObject gob2 = (GameObject)Instantiate (objToInstantiate, posGOB [splitPos1 [0], splitPos1 [1], splitPos1 [2]], Quaternion.identity);
				gob2.transform.Rotate (new Vector3 (0, 358, 0));
				currentPosGOB.Add (posGOB [splitPos1 [0], splitPos1 [1], splitPos1 [2]], gob2);
				trueGOB [splitPos1 [0], splitPos1 [1], splitPos1 [2]] = true;
				
				idXmlValue.Add (gob2.GetInstanceID (), splitPos1);
				idXmlValueCopy.Add (gob2.GetInstanceID (), splitPos1);
				
				listGOB.Add (gob2);
				idVector3Pos.Add (gob2.GetInstanceID (), gob2.transform.position);
				
				
				
			}
		
			slotIndex++;
			kindIndex++;
		}
		
		// Runs only after every tile is placed, because a tile's free state depends on its
		// neighbours.
		TilesBlocking ();

	}
	
	private List<int> allTileRandomPositions;
	private List<int> allTilesRandom;
	
	/// <summary>
	/// Returns the numbers 0..max-1, each exactly once, in random order; a max of 0 gives an empty
	/// list. list1 holds the numbers not used yet, and a random pick that is already taken is
	/// replaced by the smallest unused number. For example, with max 3 the picks 1, 1, 2 give [1,
	/// 0, 2]. When listGob is given, it first rebuilds highLightedGOBindex with the positions in
	/// listGob of the current free tiles.
	/// </summary>
	private List<int> returnsRandomValues (int max, List<GameObject> listGob)
	{
		highLightedGOBindex.Clear();
		highLightedGOBindex = new List<int>();
		if (listGob != null) {
			for(int i=0;i<listGobHighlighted.Count;i++){
				if(listGob.Contains(listGobHighlighted[i])){
					
					highLightedGOBindex.Add(listGob.IndexOf(listGobHighlighted[i]));
					
				}
				
			}
		}
		List<int> list1 = new List<int> ();
		for (int i = 0; i < max; i++) {
			list1.Add (i);
		}
		List<int> list2 = new List<int> ();
		for (int i = 0; i < max; i++) {
			
			int index = Random.Range (0, max);
			
			
			if (list2.Count == 0) {
				list2.Add (index);
				if (list1.Contains (index)) {
					
					list1.RemoveAt (list1.IndexOf (index));
					
				}
			} else if (list2.Contains (index)) {
				// The fallback for a repeated pick is the smallest number still unused, so the
				// result stays a permutation.
				list2.Add (list1 [0]);
				list1.RemoveAt (0);
			} else {
				
				
				list2.Add (index);
				if (list1.Contains (index)) {
					
					list1.RemoveAt (list1.IndexOf (index));
				}
				
			}
		
		
		}
			
		
		
		return list2;
	}
	
	/// <summary>
	/// Saves the initial view corners and the camera position once, before any panning.
	/// </summary>
	void Start ()
	{
		
				
		bottomLeft = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 0));
		bottomRight = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, 0));
		topLeft = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, 0));
		topRight = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 0));
		cameraInitPos = Camera.mainCamera.transform.position;

	}
	
	public void  SetTheme ()
	{
		// Themes 1 to 5 choose the matching background and tile textures. Any other value,
		// including 0 when the key has never been saved, falls back to theme 1. Removed tiles are
		// retextured too, so undo brings them back in the current theme.
		switch (PlayerPrefs.GetInt ("Theme")) {
		case 1:
			UIManager.uiInstance.BGGOB.renderer.material.mainTexture = UIManager.uiInstance.theme1;
			// The loops take their counts from gamePlayInstance but index this object's lists; the
			// two match when this object is the singleton.
			for (int i = 0; i < gamePlayInstance.listGOB.Count; i++) {
				listGOB [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB1.Count; i++) {
				deletedGOB1 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB2.Count; i++) {
				deletedGOB2 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			for (int i = 0; i < gamePlayInstance.groupArray.Length; i++) {
				groupArray [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			break;
		case 2:
			UIManager.uiInstance.BGGOB.renderer.material.mainTexture = UIManager.uiInstance.theme2;
			for (int i = 0; i < gamePlayInstance.listGOB.Count; i++) {
				listGOB [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture2;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB1.Count; i++) {
				deletedGOB1 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture2;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB2.Count; i++) {
				deletedGOB2 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture2;
			}
			for (int i = 0; i < gamePlayInstance.groupArray.Length; i++) {
				groupArray [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture2;
			}
			break;
		case 3:
			UIManager.uiInstance.BGGOB.renderer.material.mainTexture = UIManager.uiInstance.theme3;
			for (int i = 0; i < gamePlayInstance.listGOB.Count; i++) {
				listGOB [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture3;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB1.Count; i++) {
				deletedGOB1 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture3;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB2.Count; i++) {
				deletedGOB2 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture3;
			}
			for (int i = 0; i < gamePlayInstance.groupArray.Length; i++) {
				groupArray [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture3;
			}
			break;
		case 4:
			UIManager.uiInstance.BGGOB.renderer.material.mainTexture = UIManager.uiInstance.theme4;
			for (int i = 0; i < gamePlayInstance.listGOB.Count; i++) {
				listGOB [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture4;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB1.Count; i++) {
				deletedGOB1 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture4;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB2.Count; i++) {
				deletedGOB2 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture4;
			}
			for (int i = 0; i < gamePlayInstance.groupArray.Length; i++) {
				groupArray [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture4;
			}
			break;
		case 5:
			UIManager.uiInstance.BGGOB.renderer.material.mainTexture = UIManager.uiInstance.theme5;
			for (int i = 0; i < gamePlayInstance.listGOB.Count; i++) {
				listGOB [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture5;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB1.Count; i++) {
				deletedGOB1 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture5;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB2.Count; i++) {
				deletedGOB2 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture5;
			}
			for (int i = 0; i < gamePlayInstance.groupArray.Length; i++) {
				groupArray [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture5;
			}
			break;
		default:
			UIManager.uiInstance.BGGOB.renderer.material.mainTexture = UIManager.uiInstance.theme1;
			for (int i = 0; i < gamePlayInstance.listGOB.Count; i++) {
				listGOB [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB1.Count; i++) {
				deletedGOB1 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			for (int i = 0; i < gamePlayInstance.deletedGOB2.Count; i++) {
				deletedGOB2 [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			for (int i = 0; i < gamePlayInstance.groupArray.Length; i++) {
				groupArray [i].renderer.material.mainTexture = UIManager.uiInstance.uiTexture1;
			}
			break;
		}
		
	}

	/// <summary>
	/// Moves the camera 0.3 per call. A Left swipe moves it right only while the current right edge
	/// is left of the right edge captured at Start, and the other three directions work the same
	/// way. Panning therefore stays within the starting view, overshooting by less than one step.
	/// With an unchanged view the edges are equal and nothing moves.
	/// </summary>
	public void swipeLeftRight (string leftRight)
	{
		switch (leftRight) {
		case "Left":
			if (topRight.x > topRightRef.x) {
				Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + (Vector3.right * 0.3f);

			}
			break;
		case "Right":
			if (bottomLeft.x < bottomLeftRef.x) {
				Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + (Vector3.left * 0.3f);

			}
			break;
		case "Top":
			if (bottomLeft.y < bottomLeftRef.y) {
				Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + (Vector3.down * 0.3f);

			}
			break;
		case "Bottom":
			if (topRight.y > topRightRef.y) {
				Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + (Vector3.up * 0.3f);

			}
			break;
		}

	}

	/// <summary>
	/// Does nothing outside PLAYMODE, so a pause stops clicks, the shuffle timer and the star drain
	/// together.
	/// </summary>
	void Update ()
	{
	
	
	
		if (UIManager.uiInstance.CURRENTMODE == Modes.PLAYMODE) {
			bottomLeftRef = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 0));
			bottomRightRef = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, 0));
			topLeftRef = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, 0));
			topRightRef = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 0));
		
			
			
			
			
			rayCastFun ();
		
		
			// Switching to GAMEOVER keeps this block from running again on the next frame. The
			// star count is 3, 2 or 1 for the first of barStar1, barStar2 and barStar3 that is
			// shown; if none is shown, gameOver is skipped but nextLevelData still runs.
			if (listGOB.Count <= 0) {
				UIManager.uiInstance.scaleDownGOB.SetActive (true);
				UIManager.uiInstance.mainCam.audio.Pause ();
				UIManager.uiInstance.CURRENTMODE = Modes.GAMEOVER;
				if (UIManager.uiInstance.barStar1.activeSelf) {
					UIManager.uiInstance.gameOver (3);
				} else if (UIManager.uiInstance.barStar2.activeSelf) {
					UIManager.uiInstance.gameOver (2);
				} else if (UIManager.uiInstance.barStar3.activeSelf) {
					UIManager.uiInstance.gameOver (1);
				}
				UIManager.uiInstance.nextLevelData ();
			
			}
		
		
			// Ticks are counted only in play mode and each lasts at least 0.1 s. Tick 1 gathers
			// the tiles and shuffles them; at tick 5, roughly 0.4 s later, the tiles head to their
			// new homes and the counters reset.
			if (shuffleBool) {
			
			
			
				if ( milliShuffle < 0.1f) {
				
					milliShuffle += Time.deltaTime;
				
				} else {
				
					milliShuffle = 0f;
				
					seShuffle++;
				
					if (seShuffle == 1) {
						pauseClick ();
						shuffleFun ();
					
					}
					if (seShuffle == 5) {
						resumeClick ();
						milliShuffle = 0f;
						seShuffle = 0f;
						shuffleBool = false;
					}
				}
			}
			// One drain step per second of play. A match also calls hudStarsFun, which zeroes
			// barMilli and so restarts this second.
			if (barMilli < 1f) {
				
				barMilli += Time.deltaTime;
				
			} else {
				
				barMilli = 0f;
				barSec=barSec+1;
				hudStarsFun(1);
				
			}
		
		}
		
	}
	
	

	/// <summary>
	/// Moves the star bar by one mode-sized step times mul: 1 drains it and -1 refills it after a
	/// match. The steps are 0.01 for KIDDIE, 0.008 for EASY, 0.005 for NORMAL and 0.0025 for HARD;
	/// other mode names change nothing. After the step, barStar1 shows at a fill of 0.6 or more and
	/// barStar2 at 0.38 or more. For example, in NORMAL a fill of 0.602 drains to 0.597, which
	/// hides barStar1. Each step also zeroes barSec and barMilli.
	/// </summary>
	private void hudStarsFun (int mul)
	{
		
	
		
		if (UIManager.currentModeName == "KIDDIE") {
			barSec=0;
			barMilli=0;
			starBarValue = 0.01f;
			UIManager.uiInstance.StarBarSprite.fillAmount -= starBarValue*mul;
			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.6f) {
				UIManager.uiInstance.barStar1.SetActive (false);
				
			} else {
				UIManager.uiInstance.barStar1.SetActive (true);
			}
			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.38f) {
				UIManager.uiInstance.barStar2.SetActive (false);
			}
			else{
				UIManager.uiInstance.barStar2.SetActive (true);
				
			}
		
		
			
		}
		if (UIManager.currentModeName == "EASY") {
			barSec=0;
			barMilli=0;
			starBarValue = 0.008f;
			UIManager.uiInstance.StarBarSprite.fillAmount -= starBarValue*mul;
			
			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.6f) {
				UIManager.uiInstance.barStar1.SetActive (false);
				
			} else {
				UIManager.uiInstance.barStar1.SetActive (true);
			}
			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.38f) {
				UIManager.uiInstance.barStar2.SetActive (false);
			}
			else{
				UIManager.uiInstance.barStar2.SetActive (true);
				
			}
			
		
		
			
		}
		if (UIManager.currentModeName == "NORMAL") {
			barSec=0;
			barMilli=0;
			starBarValue = 0.005f;
			UIManager.uiInstance.StarBarSprite.fillAmount -= starBarValue * mul;

			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.6f) {
				UIManager.uiInstance.barStar1.SetActive (false);
				
			} else {
				UIManager.uiInstance.barStar1.SetActive (true);
			}
			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.38f) {
				UIManager.uiInstance.barStar2.SetActive (false);
			}
			else{
				UIManager.uiInstance.barStar2.SetActive (true);
				
			}
		
		
			
		}
		if (UIManager.currentModeName == "HARD") {
			
			barSec=0;
			barMilli=0;
			
			
			starBarValue = 0.0025f;
			
			UIManager.uiInstance.StarBarSprite.fillAmount -= starBarValue * mul;
			
			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.6f) {
				UIManager.uiInstance.barStar1.SetActive (false);
				
			} else {
				UIManager.uiInstance.barStar1.SetActive (true);
			}
			if (UIManager.uiInstance.StarBarSprite.fillAmount < 0.38f) {
				UIManager.uiInstance.barStar2.SetActive (false);
			}
			else{
				UIManager.uiInstance.barStar2.SetActive (true);
				
			}
			
		}

	}

	/// <summary>
	/// Handles one left mouse press per frame, casting up to 100 units. A background hit toggles
	/// the bottom HUD unless the UI took the click. A first free tile is selected, and a second
	/// free tile with the same specialTileOrNot value completes a match. A free tile of a different
	/// kind, or the same tile clicked again, becomes the new selection. Clicking a blocked tile
	/// drops the selection and tilts the tile and its side neighbours.
	/// </summary>
	private void rayCastFun ()
	{
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			
			if (Physics.Raycast (ray, out hit, 100f)) {
			

				if (hit.transform.gameObject.tag == "bg" && !UIManager.uiInstance.uiClicked) {
					
					
					if (UIManager.uiInstance.hudBottomRoot.GetComponent<HudMoveOut> ().moveBottom) {
						
						UIManager.uiInstance.hudBottomRoot.GetComponent<HudMoveOut> ().moveBottom = false;
						UIManager.uiInstance.hudBottomRoot.GetComponent<HudMoveOut> ().playAnim ();
						
					} else if (!UIManager.uiInstance.hudBottomRoot.GetComponent<HudMoveOut> ().moveBottom) {
						
						UIManager.uiInstance.hudBottomRoot.GetComponent<HudMoveOut> ().moveBottom = true;
						UIManager.uiInstance.hudBottomRoot.GetComponent<HudMoveOut> ().playAnim ();
						
					}
					
				}
				
				
				
				if (hit.transform.gameObject.tag == "TILE") {
				
					SoundSettings.soundToPlayRef=SOUNDSTOPLAY.TILECLICK;
					SoundSettings.soundSettingIns.soundsPlayFun();
					
					
					
					
			
				
			
					int[] splitPosClicked;
					// Every object tagged TILE that can be hit must be registered in idXmlValue,
					// or this lookup throws KeyNotFoundException.
					splitPosClicked = idXmlValue [hit.transform.gameObject.GetInstanceID ()];
					if (unblockedGOB [splitPosClicked [0], splitPosClicked [1], splitPosClicked [2]]) {
						if (tileTouch) {
							tileTouch = false;
							tileOne = hit.transform.gameObject;
						
						
							selectedGlowGOB.transform.position = new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z - 0.1f);
						
						
						
							
						
						} else {
						
							tileTwo = hit.transform.gameObject;
						
						
							// The instance id check keeps a tile from matching itself when it is
							// clicked twice.
							if (tileOne.GetComponent<TileScript> ().specialTileOrNot == tileTwo.GetComponent<TileScript> ().specialTileOrNot && tileOne.GetInstanceID () != tileTwo.GetInstanceID ()) {
								
							
									tileTouch = true;
									// Removing the tiles from listGOB first means noMoreMoves and
									// the game-over check see only tiles still in play.
									if (listGOB.Contains (tileOne)) {
									
										listGOB.RemoveAt (listGOB.IndexOf (tileOne));
									
									}
									if (listGOB.Contains (tileTwo)) {
									
										listGOB.RemoveAt (listGOB.IndexOf (tileTwo));
									
									}
								
									int[] xmlposTileOne = idXmlValue [tileOne.GetInstanceID ()];
									int[] xmlposTileTwo = idXmlValue [tileTwo.GetInstanceID ()];
        	
        	
									trueGOB [xmlposTileOne [0], xmlposTileOne [1], xmlposTileOne [2]] = false;
									trueGOB [xmlposTileTwo [0], xmlposTileTwo [1], xmlposTileTwo [2]] = false;
								
									unblockedGOB [xmlposTileOne [0], xmlposTileOne [1], xmlposTileOne [2]] = false;
									unblockedGOB [xmlposTileTwo [0], xmlposTileTwo [1], xmlposTileTwo [2]] = false;
								
									// The position keys are removed before the tiles move, because
									// the keys are the tiles' current positions and would no
									// longer match afterwards.
									currentPosGOB.Remove (tileOne.transform.position);
									currentPosGOB.Remove (tileTwo.transform.position);
								
									// The two tiles are tilted in opposite directions, pulled
									// forward to z -2 and handed to TileScript with a target far
									// below the board at y -30. Their homes and grid indices stay
									// in the dictionaries for undo.
									tileOne.transform.Rotate (new Vector3 (0, 358, -15));
									tileOne.GetComponent<TileScript> ().moveBool = true;
									tileOne.GetComponent<TileScript> ().moveCenter = false;
		
									tileOne.transform.position = new Vector3 (tileOne.transform.position.x, tileOne.transform.position.y, -2);
									tileOne.GetComponent<TileScript> ().fallToPos = new Vector3 (tileOne.transform.position.x, -30f, tileOne.transform.position.z);
									
			                         	
		
									tileTwo.transform.Rotate (new Vector3 (0, 358, 15));
									tileTwo.GetComponent<TileScript> ().moveBool = true;
									tileTwo.GetComponent<TileScript> ().moveCenter = false;
									tileTwo.transform.position = new Vector3 (tileTwo.transform.position.x, tileTwo.transform.position.y, -2);
									tileTwo.GetComponent<TileScript> ().fallToPos = new Vector3 (tileTwo.transform.position.x, -30f, tileTwo.transform.position.z);
								
                                  	
									
								
									// Parks the selection marker out of view.
									selectedGlowGOB.transform.position = new Vector3 (0, -30f, -.3f);
								
									//adding deleted tiles for undo activity
									deletedGOB1.Add (tileOne);
									deletedGOB2.Add (tileTwo);

									// A match refills one step of the star bar and restarts the
									// per-second drain timer.
									hudStarsFun (-1);
									// Skipped when the board is empty, so clearing the last pair
									// ends the level instead of starting a shuffle.
									if (listGOB.Count > 0) 
											noMoreMoves (1);
									
									// hit is the second tile, which has already moved to z -2, so
									// the explosion spawns there.
									Instantiate (Explosion, hit.transform.position, Quaternion.identity);
									// The sound plays only when the SOUND preference is exactly
									// "TRUE".
									if (PlayerPrefs.GetString ("SOUND") == "TRUE")
										audio.PlayOneShot (Explosionsound);
										
										
										
         	
							} 
							else {
							
								tileOne = tileTwo;
							
								selectedGlowGOB.transform.position = new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z - 0.1f);

							
							}
						
						}
					
					} 
					else{
						
						// Clicking a blocked tile cancels any pending selection.
						tileTouch = true;
						selectedGlowGOB.transform.position = new Vector3 (0, -30f, 0);
						
						// Looks two columns to each side, which is 1.0 world units. Mathf.Clamp
						// keeps the index within 0..30, so near an edge it may point at the
						// clicked tile itself, which is tilted anyway.
						Vector3 top = posGOB [splitPosClicked [0], Mathf.Clamp (splitPosClicked [1] - 2, 0, posGOB.GetLength (1) - 1), splitPosClicked [2]];
						Vector3 bottom = posGOB [splitPosClicked [0], Mathf.Clamp (splitPosClicked [1] + 2, 0, posGOB.GetLength (1) - 1), splitPosClicked [2]];
						
						
						if (currentPosGOB.ContainsKey (top)) {
							currentPosGOB [top].GetComponent<TileScript> ().tiltBool = true;
						}
						if (currentPosGOB.ContainsKey (bottom)) {
							currentPosGOB [bottom].GetComponent<TileScript> ().tiltBool = true;
                        }
						hit.transform.gameObject.GetComponent<TileScript>().tiltBool=true;


					}
				
				}
			}
		}
	}
	
	/// <summary>
	/// Recomputes the free tiles for the whole grid. An occupied slot is blocked if any of the nine
	/// slots around it in the layer above is occupied, or if tiles sit two columns away on both its
	/// left and its right, in rows i-1 to i+1 of the same layer. Free tiles turn white and are
	/// added to listGobHighlighted; blocked tiles turn grey and have unblockedGOB cleared. Every
	/// occupied slot must have its tile in currentPosGOB at exactly posGOB[i,j,k], or the lookup
	/// throws.
	/// </summary>
	public void TilesBlocking ()
	{
		listGobHighlighted.Clear ();
		listGobHighlighted = new List<GameObject>();
		for (int i = 0; i < trueGOB.GetLength (0); i++) {
			for (int j = 0; j < trueGOB.GetLength (1); j++) {
				for (int k = 0; k < trueGOB.GetLength (2); k++) {
					
					if (trueGOB [i, j, k]) {
						// The cover test is skipped for tiles in the outer rows or columns and in
						// the top layer.
						if (i + 1 < trueGOB.GetLength (0) && i - 1 >= 0 && j - 1 >= 0 && j + 1 < trueGOB.GetLength (1) && k + 1 < trueGOB.GetLength (2)) {
							if (trueGOB [i - 1, j - 1, k + 1] || trueGOB [i - 1, j, k + 1] || trueGOB [i - 1, j + 1, k + 1] || trueGOB [i, j - 1, k + 1] || trueGOB [i, j, k + 1] || trueGOB [i, j + 1, k + 1] || trueGOB [i + 1, j - 1, k + 1] || trueGOB [i + 1, j, k + 1] || trueGOB [i + 1, j + 1, k + 1]) {
							
								currentPosGOB [posGOB [i, j, k]].renderer.material.color = Color.grey;
								unblockedGOB [i, j, k] = false;

							
							} else {
								currentPosGOB [posGOB [i, j, k]].renderer.material.color = Color.white;
								unblockedGOB [i, j, k] = true;
								
								
								listGobHighlighted.Add(currentPosGOB [posGOB [i, j, k]]);
							
							}
						}
						
					
						// The side test needs room for j±2 and i±1. If only one side has a
						// neighbour, the tile keeps the state the cover test gave it.
						if (i + 1 < trueGOB.GetLength (0) && j + 2 < trueGOB.GetLength (1) && i - 1 >= 0 && j - 2 >= 0) {
							if ((trueGOB [i - 1, j - 2, k] || trueGOB [i, j - 2, k] || trueGOB [i + 1, j - 2, k])) {
								if (trueGOB [i - 1, j + 2, k] || trueGOB [i, j + 2, k] || trueGOB [i + 1, j + 2, k]) {
									currentPosGOB [posGOB [i, j, k]].renderer.material.color = Color.gray;
									unblockedGOB [i, j, k] = false;
									if(listGobHighlighted.Contains(currentPosGOB [posGOB [i, j, k]])){
										listGobHighlighted.Remove(currentPosGOB [posGOB [i, j, k]]);
									}
								}
							} 
							
							
						} else if (currentPosGOB [posGOB [i, j, k]].renderer.material.color != Color.grey) {
							// At the grid's edge the side test cannot look both ways, so a tile that
							// the cover test left free is free.
							currentPosGOB [posGOB [i, j, k]].renderer.material.color = Color.white;
							unblockedGOB [i, j, k] = true;
							if (!listGobHighlighted.Contains (currentPosGOB [posGOB [i, j, k]]))
								listGobHighlighted.Add (currentPosGOB [posGOB [i, j, k]]);
						}
					   // Outside highlight mode the colour is reset here, after both tests, so the
					   // grey written above never shows; the free state is still kept in
					   // unblockedGOB and listGobHighlighted.
					   if(!highLightMode){
						currentPosGOB [posGOB [i, j, k]].renderer.material.color = Color.white;
						
						}else if(firstTimeShuffle){
						
						// Charged only once: 0.4 of the fill plus one ordinary drain step.
						firstTimeShuffle=false;
							
						UIManager.uiInstance.StarBarSprite.fillAmount -=0.4f;
						
						hudStarsFun(1);
					}
					
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// Derives grid indices from a tile's world position by scaling its coordinates and rounding
	/// each result to an integer.
	/// </summary>
	private int[] calCurrentPos (GameObject hit1)
	{
	
		
		int[] splitPosTemp = new int[3];
		
		
		int x = 0, y = 0, z = 0;
		
		
		float y1 = (hit1.gameObject.transform.position.y);
		float x1 = (hit1.gameObject.transform.position.x);
		float z1 = (hit1.gameObject.transform.position.z) / 2;
		
		
		float y2 = (-y1 * 5) / 4;
		float x2 = (-y1 * 5) / 4;
		float z2 = (-z1) / 0.1f;
		
		int y3 = (int)((-y1 * 5) / 4);
		int x3 = (int)((-y1 * 5) / 4);
		int z3 = (int)((-z1) / 0.1f);
		
		float y4 = y3 + 0.5f;
		float x4 = x3 + 0.5f;
		float z4 = z3 + 0.5f;
		
		
		// Rounds a non-negative value to the nearest integer, with an exact .5 rounding down: 2.6
		// gives 3 and 2.5 gives 2.
		if (y2 > y4) {
			
			x = y3 + 1;
			
		} else {
			
			x = y3;
		}
		
		if (x2 > x4) {
			
			y = x3 + 1;
			
		} else {
			
			y = x3;
		}
		
		if (z2 > z4) {
			
			z = z3 + 1;
			
		} else {
			
			z = z3;
		}
		
		
		splitPosTemp [0] = x;
		splitPosTemp [1] = y;
		splitPosTemp [2] = z;
		
		
		return splitPosTemp;
		
		
	}
	
	/// <summary>
	/// Shows one group object chosen at random and points every remaining tile at it, at z -0.2,
	/// with moveCenter set. groupArray needs at least one entry. Update calls this just before
	/// shuffleFun.
	/// </summary>
	public void pauseClick ()
	{
		
		
		groupIndex = Random.Range (0, groupArray.Length);
		
		groupArray [groupIndex].SetActive (true);
		
		for (int i = 0; i < listGOB.Count; i++) {
			
			listGOB [i].GetComponent<TileScript> ().moveBool = false;
			listGOB [i].GetComponent<TileScript> ().moveCenter = true;
			listGOB [i].GetComponent<TileScript> ().fallToPos = new Vector3 (groupArray [groupIndex].transform.position.x, groupArray [groupIndex].transform.position.y, -0.2f);
		}
		
	}
	
	/// <summary>
	/// Hides the object that pauseClick showed and points each tile at its idVector3Pos home.
	/// shuffleFun has just rewritten those homes, so the tiles head for their shuffled slots.
	/// </summary>
	public void resumeClick ()
	{
		groupArray [groupIndex].SetActive (false);
		
		for (int i = 0; i < listGOB.Count; i++) {
			
			listGOB [i].GetComponent<TileScript> ().moveBool = false;
			listGOB [i].GetComponent<TileScript> ().moveCenter = true;
			listGOB [i].GetComponent<TileScript> ().fallToPos = idVector3Pos [listGOB [i].GetInstanceID ()];
		}
		
	}
	
	/// <summary>
	/// Reverses the last match and does nothing unless both stacks are non-empty. The pair is
	/// stopped, rotated back to the spawn rotation and put at its saved home and grid indices,
	/// which a match leaves in place. It is then re-registered in listGOB and currentPosGOB, and
	/// TilesBlocking recomputes the free tiles. The star bar does not change.
	/// </summary>
	public void undoFun ()
	{
		
		if (deletedGOB1.Count!=0 && deletedGOB2.Count!=0) {
			deletedGOB1 [deletedGOB1.Count - 1].GetComponent<TileScript> ().moveBool = false;
			deletedGOB1 [deletedGOB1.Count - 1].GetComponent<TileScript> ().moveCenter = false;
			deletedGOB1[deletedGOB1.Count-1].transform.rotation=Quaternion.Euler(0f,358f,0f);
			Vector3 pos1 = idVector3Pos [deletedGOB1 [deletedGOB1.Count - 1].GetInstanceID ()];
			GameObject g1 = deletedGOB1 [deletedGOB1.Count - 1];
			int[] v1 = idXmlValue [deletedGOB1 [deletedGOB1.Count - 1].GetInstanceID ()];
        
			deletedGOB2 [deletedGOB2.Count - 1].GetComponent<TileScript> ().moveBool = false;
			deletedGOB2 [deletedGOB2.Count - 1].GetComponent<TileScript> ().moveCenter = false;
			deletedGOB2[deletedGOB2.Count-1].transform.rotation=Quaternion.Euler(0f,358f,0f);
			Vector3 pos2 = idVector3Pos [deletedGOB2 [deletedGOB2.Count - 1].GetInstanceID ()];
			GameObject g2 = deletedGOB2 [deletedGOB2.Count - 1];
			int[] v2 = idXmlValue [deletedGOB2 [deletedGOB2.Count - 1].GetInstanceID ()];
        
        
			listGOB.Add (g1);
			listGOB.Add (g2);
        
			int tempValue = listGOB.Count;
        
        
			listGOB [tempValue - 2].transform.position = pos1;
			listGOB [tempValue - 1].transform.position = pos2;
        
        
			idVector3Pos [listGOB [tempValue - 2].GetInstanceID ()] = pos1;
			idVector3Pos [listGOB [tempValue - 1].GetInstanceID ()] = pos2;
        
			currentPosGOB.Add (listGOB [tempValue - 2].transform.position, listGOB [tempValue - 2]);
			currentPosGOB.Add (listGOB [tempValue - 1].transform.position, listGOB [tempValue - 1]);
        
			idXmlValue [listGOB [tempValue - 2].GetInstanceID ()] = v1;
			idXmlValue [listGOB [tempValue - 1].GetInstanceID ()] = v2;
        
			idXmlValueCopy [listGOB [tempValue - 2].GetInstanceID ()] = v1;
			idXmlValueCopy [listGOB [tempValue - 1].GetInstanceID ()] = v2;
        
			// These flags are set only provisionally; TilesBlocking runs at the end to recompute
			// them.
			trueGOB [v1 [0], v1 [1], v1 [2]] = true;
			trueGOB [v2 [0], v2 [1], v2 [2]] = true;
            
        
			unblockedGOB [v1 [0], v1 [1], v1 [2]] = true;
			unblockedGOB [v2 [0], v2 [1], v2 [2]] = true;
        
			// The pair is popped only after its data has been read from the tops of the stacks.
			deletedGOB1.RemoveAt (deletedGOB1.Count - 1);
			deletedGOB2.RemoveAt (deletedGOB2.Count - 1);            
        		
            
			TilesBlocking ();
		}
		
		
	}
	
	/// <summary>
	/// Rearranges the remaining tiles among the occupied slots. If exactly one tile is free, it
	/// first moves that tile to a spare slot from the level data. Each tile then takes another
	/// tile's home at random and the grid is recomputed; if no free pair results, one tile is
	/// swapped into a free slot. Update calls it between pauseClick and resumeClick.
	/// </summary>
	public void shuffleFun ()
	{
		
		// Refreshes listGobHighlighted so the single-free-tile check sees the current board.
		TilesBlocking();	
		
		
		
		
		
		
		
		Debug.Log ("listGob.count : " + listGOB.Count);
		Debug.Log ("listGobHighlighted.count : " + listGobHighlighted.Count);
		
		// The spare slot is the second-last level entry when four tiles remain, and the last entry
		// otherwise; init leaves both unfilled.
		if (listGobHighlighted.Count == 1) {
		
			int count = LevelInformation.instance.levelArrayValues.Count;
			if (listGOB.Count == 4)
				splitPos = LevelInformation.instance.levelArrayValues [count - 2];
			if (listGOB.Count != 4)
				splitPos = LevelInformation.instance.levelArrayValues [count - 1];
			// The old slot is vacated and the spare slot occupied, and the tile's grid indices and
			// home move with it, so the permutation below carries the spare slot along.
			int[] xmlposFreeTile = idXmlValue [listGobHighlighted [0].GetInstanceID ()];
			
			trueGOB [xmlposFreeTile [0], xmlposFreeTile [1], xmlposFreeTile [2]] = false;
			trueGOB [splitPos [0], splitPos [1], splitPos [2]] = true;
			currentPosGOB.Remove (listGobHighlighted [0].transform.position);
			listGobHighlighted [0].transform.position = posGOB [splitPos [0], splitPos [1], splitPos [2]];
			
			currentPosGOB.Add (posGOB [splitPos [0], splitPos [1], splitPos [2]], listGobHighlighted [0]);
			
			idXmlValue [listGobHighlighted [0].GetInstanceID ()] = splitPos;
			
			idXmlValueCopy [listGobHighlighted [0].GetInstanceID ()] = splitPos;
			
			
			unblockedGOB [splitPos [0], splitPos [1], splitPos [2]] = true;
			
			idVector3Pos [listGobHighlighted [0].GetInstanceID ()] = listGobHighlighted [0].transform.position;
			Debug.Log ("Split fun ...");
		}
			
		// Rebuilt from scratch because every tile is about to change position.
		currentPosGOB.Clear ();
		currentPosGOB = new Dictionary<Vector3,GameObject> ();
		
		
		// Tile i takes the home of tile shuffledIndex[i]. The first loop reads only old values from
		// idVector3Pos and idXmlValue. The second loop writes them back, so no tile reads a home
		// that was already overwritten.
		List<int> shuffledIndex = returnsRandomValues (listGOB.Count, listGOB);
		
		
		// The permutation only exchanges homes among tiles, so the set of occupied slots in
		// trueGOB stays the same.
		idXmlValueCopy.Clear ();
		idXmlValueCopy = new Dictionary<int, int[]> ();
		// The new positions come from shuffledIndex, which hands each tile's home to exactly one
		// tile.
		for (int i = 0; i < listGOB.Count; i++) {
			listGOB [i].transform.position = idVector3Pos [listGOB [shuffledIndex [i]].GetInstanceID ()];
			currentPosGOB.Add (listGOB [i].transform.position, listGOB [i]);
			
			idXmlValueCopy.Add (listGOB [i].GetInstanceID (), idXmlValue [listGOB [shuffledIndex [i]].GetInstanceID ()]);
		}
		for (int i = 0; i < listGOB.Count; i++) {
			
			idXmlValue [listGOB [i].GetInstanceID ()] = idXmlValueCopy [listGOB [i].GetInstanceID ()];
			idVector3Pos [listGOB [i].GetInstanceID ()] = listGOB [i].transform.position;
			
		}
		
		
		
		// Parks the selection marker because the tiles have moved.
		selectedGlowGOB.transform.position = new Vector3 (0, -30f, 0);
		
		TilesBlocking ();
		
		bool exitLoop = false;
		// noMoreMoves(-1) only reports; it returns true when the new layout still has no free
		// pair. The loops then take the first free tile i and the first other tile j of the same
		// kind in listGOB, swap j with the last free tile, and stop.
		if (noMoreMoves(-1)) {
			for (int i = 0; i < listGobHighlighted.Count; i++) {
			
				for (int j = 0; j < listGOB.Count; j++) {
				
				
					if (listGobHighlighted [i].GetComponent<TileScript> ().specialTileOrNot == listGOB [j].GetComponent<TileScript> ().specialTileOrNot) {
					
						if (listGobHighlighted [i].GetInstanceID () != listGOB [j].GetInstanceID ()) {
						
							int[] values1 = idXmlValue [listGOB [j].GetInstanceID ()];
							int[] values2 = idXmlValue [listGobHighlighted [listGobHighlighted.Count - 1].GetInstanceID ()];
						
							Vector3 pos1 = listGOB [j].transform.position;
							Vector3 pos2 = listGobHighlighted [listGobHighlighted.Count - 1].transform.position;
						
							// Positions, currentPosGOB entries, grid indices and homes are all
							// swapped together so the maps stay consistent; trueGOB stays true for
							// both slots, and TilesBlocking runs again afterwards.
							listGOB [j].transform.position = pos2;
							listGobHighlighted [listGobHighlighted.Count - 1].transform.position = pos1;
						
							currentPosGOB [pos2] = listGOB [j];
							currentPosGOB [pos1] = listGobHighlighted [listGobHighlighted.Count - 1];
						
							idXmlValue [listGOB [j].GetInstanceID ()] = values2;
							idXmlValue [listGobHighlighted [listGobHighlighted.Count - 1].GetInstanceID ()] = values1;
						
 							idXmlValueCopy [listGOB [j].GetInstanceID ()] = values2;
							idXmlValueCopy [listGobHighlighted [listGobHighlighted.Count - 1].GetInstanceID ()] = values1;
						
							idVector3Pos [listGOB [j].GetInstanceID ()] = pos2;
							idVector3Pos [listGobHighlighted [listGobHighlighted.Count - 1].GetInstanceID ()] = pos1;
						
							int[] xmlval = idXmlValue [listGOB [j].GetInstanceID ()];
						
							trueGOB [xmlval [0], xmlval [1], xmlval [2]] = true;
							unblockedGOB [xmlval [0], xmlval [1], xmlval [2]] = true;
						
							xmlval = idXmlValue [listGobHighlighted [listGobHighlighted.Count - 1].GetInstanceID ()];
						
							trueGOB [xmlval [0], xmlval [1], xmlval [2]] = true;
							unblockedGOB [xmlval [0], xmlval [1], xmlval [2]] = false;
						
							exitLoop = true;
							break;
						
						}
					
					}
					if (exitLoop) {
					
						break;
					} 
				}
				
				if (exitLoop) {
				
					break;
				} 
				
				
			}
		}
		
		
		// A final recompute so that listGobHighlighted and unblockedGOB match the finished layout.
		TilesBlocking ();
	}
	
	
	/// <summary>
	/// Tilts one free pair as a hint and returns true, or returns false when no free pair exists.
	/// pairsList holds each free same-kind pair once. While the tile count stays the same, repeated
	/// calls step through the pairs and wrap around: with three pairs, the calls show pairs 0, 1,
	/// 2, 0. A change in the tile count starts again at the first pair.
	/// </summary>
	public bool hintFun(){
	
		TilesBlocking ();
		
		if (pairsList == null) {
			pairsList = new List<GameObject> ();
		} else {
			pairsList.RemoveRange (0, pairsList.Count);
		} 

		
		for (int i = 0; i < listGobHighlighted.Count; i++) {
						for (int j = (i+1); j < listGobHighlighted.Count; j++) {			
								if (listGobHighlighted [i].GetComponent<TileScript> ().specialTileOrNot == listGobHighlighted [j].GetComponent<TileScript> ().specialTileOrNot) {				
										if (listGobHighlighted [i].GetInstanceID () != listGobHighlighted [j].GetInstanceID ()) {

												pairsList.Add (listGobHighlighted [i]);
												pairsList.Add (listGobHighlighted [j]);

										}						
								}
						}
				
		}

		
	
		
		
		// count starts at 200, so the first call takes the reset branch unless exactly 200 tiles
		// remain.
		if (pairsList.Count>=2) {
			if (listGOB.Count != count) {
				pairNo = 0;

				pairsList [0].GetComponent<TileScript> ().tiltBool = true;
                pairsList [1].GetComponent<TileScript> ().tiltBool = true;
				count = listGOB.Count;
				 return true;
			} else if (listGOB.Count == count) {
				
				// pairNo indexes the first tile of a pair, so it moves by 2 and wraps to 0 once it
				// reaches the last pair's index.
				if (pairNo >= pairsList.Count-2) {
					pairNo = 0;
				
				}
				else {
					pairNo=pairNo+2;
				}
			
				
					
					pairsList [pairNo].GetComponent<TileScript> ().tiltBool = true;
					pairsList [pairNo + 1].GetComponent<TileScript> ().tiltBool = true;
					
					return true;

			}
				
		
			
		}
		
		return false;
	}

	/// <summary>
	/// Shows the shuffle label for 0.7 s; deactiveText hides it again.
	/// </summary>
	public void showshuffleText(){
		
		ShufflingText.gameObject.SetActive (true);
		StartCoroutine (deactiveText (0.7f));
		
	}

	IEnumerator deactiveText(float waitTime){

		yield return new WaitForSeconds(waitTime);
		ShufflingText.gameObject.SetActive (false);
	}
	int noOfPairs ;
	/// <summary>
	/// Kept between noMoreMoves calls.
	/// </summary>
	bool matchFound;
	bool matched;
	/// <summary>
	/// Index of the first tile of the pair that hintFun showed last.
	/// </summary>
	int pairNo ;
	int count=200;
	/// <summary>
	/// matchFound becomes true when a free pair exists. It is reset at the end so the next call
	/// starts false. noMatchAction &gt; 0 starts the shuffle sequence when no pair exists.
	/// noMatchAction &lt; 0 only reports that case by returning true. Zero does neither.
	/// </summary>
	public bool noMoreMoves (int noMatchAction)
	{ 	
		// The free list must be current before it is searched for a pair.
		TilesBlocking ();
		

	
			// Every unordered pair of free tiles is checked; the loop keeps going after a match
			// and only sets matchFound.
			for (int i = 0; i < listGobHighlighted.Count; i++) {
		
				for (int j = (i+1); j < listGobHighlighted.Count; j++) {
			
			
					if (listGobHighlighted [i].GetComponent<TileScript> ().specialTileOrNot == listGobHighlighted [j].GetComponent<TileScript> ().specialTileOrNot) {
					
						if (listGobHighlighted [i].GetInstanceID () != listGobHighlighted [j].GetInstanceID ()) {
							matchFound = true;
						
						}
					
					}
			
				}
			
			}
			
		
		// The shuffle request switches to PAUSEMODE, and Update advances shuffleBool only in
		// PLAYMODE, so the shuffle starts only once the mode is PLAYMODE again.
		if (!matchFound) {
			if(noMatchAction>0){
			shuffleBool = true;
			UIManager.uiInstance.playShuffleMusic();
			UIManager.uiInstance.popUpWindow.SetActive (true);
			UIManager.uiInstance.CURRENTMODE = Modes.PAUSEMODE;
			}if(noMatchAction<0){
				
				return true;
			}
		} else {
			matchFound = false;
		}
		
		return false;
		
		
		
		
		
		
	}
	
}
