/*
 * Builds a stacked tile board and lets the player remove matching pairs by clicking. Start fills
 * posGOB with world positions for a 21×31×5 grid, marks a fixed layout, spawns random prefab pairs
 * into it and colours each tile by whether it is covered. Each frame, TilesMatching maps a clicked
 * tile back to its cell; two available tiles with the same name are moved away, their cells are
 * cleared and the board is recoloured. Tiles are found in dictGOB by their spawn position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Script3d : MonoBehaviour
{
	/// <summary>
	/// Grids are indexed [row, column, layer]: existGOB holds the layout and cleared cells,
	/// arrangeGOB the cells still waiting for a tile while spawning, and availGOB the tiles not
	/// shown as blocked.
	/// </summary>
	Vector3[,,] posGOB; 
	bool[,,] existGOB, arrangeGOB, availGOB;
	/// <summary>
	/// count tallies tiles spawned per prefab index, two per pair.
	/// </summary>
	int[] count;
	Vector3[] clickPos;
	String tile1, tile2;
	Vector3 tile1Pos, tile2Pos;
	private Dictionary<Vector3 , GameObject> dictGOB;
	private float columnX = 0f, rowY = 0, layerZ = 0f;
	private int counter = 0;
	private GameObject tile, click1Tile, click2Tile;
	public GameObject[] gameObj;
	void Awake()
	{
		posGOB = new Vector3[21, 31, 5];
		existGOB = new bool[21, 31, 5];
		arrangeGOB = new bool[21, 31, 5];
		availGOB = new bool[21, 31, 5];
		dictGOB = new Dictionary<Vector3, GameObject>();
		count = new int[20];
	}
	// Use this for initialization
	void Start () {
		
		for(int i = 0; i < posGOB.GetLength(0); i++)
		{
			for(int j = 0; j < posGOB.GetLength(1); j++)
			{
				for(int k = 0; k < posGOB.GetLength(2); k++)
				{
					// Each layer shifts 0.1 right and 0.1 up. For [2,4,1], layerZ = -0.2, giving
					// (2.0-0.1, -1.5+0.1, -0.2) = (1.9, -1.4, -0.2).
					posGOB[i, j, k] = new Vector3(columnX + (layerZ/2), rowY - (layerZ/2), layerZ);
					layerZ -= 0.2f;
				}
				// Columns are 0.5 apart in x and rows 0.75 apart downward in y; layerZ restarts
				// for each column, and columnX restarts for each row.
				columnX += 0.5f; 
				layerZ = 0f;
			}
			rowY -= 0.75f;
			columnX = 0;
		}
		rowY = 0;
		
		// Order matters: spawning reads the arrangeGOB cells the layout set, and colouring looks
		// up the tiles that spawning put in dictGOB.
		World1LevelDesign();
		LevelDesign ();
		TilesBlocking ();
		
		
	}
	void World1LevelDesign()
	{
		existGOB[5,9,0] = true;
		existGOB[5,11,0] = true;
		existGOB[6,7,0] = true;
		existGOB[6,13,0] = true;
		existGOB[6,19,0] = true;
		
		existGOB[6,21,0] = true;
		existGOB[7,17,0] = true;
		existGOB[7,23,0] = true;
		existGOB[8,7,0] = true;
		existGOB[8,13,0] = true;
		
		existGOB[9,9,0] = true;
		existGOB[9,11,0] = true;
		existGOB[9,17,0] = true;
		existGOB[9,23,0] = true;
		existGOB[10,13,0] = true;
		
		existGOB[11,17,0] = true;
		existGOB[11,23,0] = true;
		existGOB[12,7,0] = true;
		existGOB[12,13,0] = true;
		existGOB[12,19,0] = true;
		
		existGOB[12,21,0] = true;
		existGOB[13,9,0] = true;
		existGOB[13,11,0] = true;
		
		existGOB[5,9,1] = true;
		existGOB[5,11,1] = true;
		existGOB[6,7,1] = true;
		existGOB[6,13,1] = true;
		existGOB[6,19,1] = true;
		
		existGOB[6,21,1] = true;
		existGOB[7,17,1] = true;
		existGOB[7,23,1] = true;
		existGOB[8,7,1] = true;
		existGOB[8,13,1] = true;
		
		existGOB[9,9,1] = true;
		existGOB[9,11,1] = true;
		existGOB[9,17,1] = true;
		existGOB[9,23,1] = true;
		existGOB[10,13,1] = true;
		
		existGOB[11,17,1] = true;
		existGOB[11,23,1] = true;
		existGOB[12,7,1] = true;
		existGOB[12,13,1] = true;
		existGOB[12,19,1] = true;
		
		existGOB[12,21,1] = true;
		existGOB[13,9,1] = true;
		existGOB[13,11,1] = true;
		
		existGOB[5,9,2] = true;
		existGOB[5,11,2] = true;
		existGOB[6,7,2] = true;
		existGOB[6,13,2] = true;
		existGOB[6,19,2] = true;
		
		existGOB[6,21,2] = true;
		existGOB[7,17,2] = true;
		existGOB[7,23,2] = true;
		existGOB[8,7,2] = true;
		existGOB[8,13,2] = true;
		
		existGOB[9,9,2] = true;
		existGOB[9,11,2] = true;
		existGOB[9,17,2] = true;
		existGOB[9,23,2] = true;
		existGOB[10,13,2] = true;
		
		existGOB[11,17,2] = true;
		existGOB[11,23,2] = true;
		existGOB[12,7,2] = true;
		existGOB[12,13,2] = true;
		existGOB[12,19,2] = true;
		
		existGOB[12,21,2] = true;
		existGOB[13,9,2] = true;
		
		
		
		
		// Copies the layout into arrangeGOB, skipping the outer rows and columns, as the cells
		// LevelDesign must fill.
		for(int i = 1; i < arrangeGOB.GetLength(0) - 1; i++)
		{
			for(int j = 1; j < arrangeGOB.GetLength(1) - 1; j++)
			{
				for(int k = 0; k < arrangeGOB.GetLength(2); k++)
				{
					if(existGOB[i, j, k])
					{
						arrangeGOB[i, j, k] = true;
					}
				}
			}
		}
	}
	void LevelDesign () {	
		
		for(int i = 1; i < arrangeGOB.GetLength(0) - 1; i++)
		{
			for(int j = 1; j < arrangeGOB.GetLength(1) - 1; j++)
			{
				for(int k = 0; k < arrangeGOB.GetLength(2); k++)
				{
					if(arrangeGOB[i, j, k] == true)
					{
						// Integer Random.Range excludes its maximum, so rand runs from 0 to 18 and
						// gameObj needs at least 19 prefabs.
						int rand = UnityEngine.Random.Range(0, 19);	
						tile = gameObj[rand];
						GameObject go = Instantiate(tile, posGOB[i, j, k], Quaternion.identity) as GameObject;
						dictGOB.Add(posGOB[i, j, k], go);
						// Clearing this cell first keeps EqualTileArrange from placing the partner
						// on it; the partner's cell is cleared too, so this loop skips it later.
						arrangeGOB[i, j, k] = false;
						EqualTileArrange();
						count[rand]+=2;
					}
					
				}
			}
		}
	}
	
	/// <summary>
	/// Draws row 1–18, column 1–28 and layer 0–3, and recurses until it hits a cell still waiting
	/// for a tile, where it places a second copy of the current prefab.
	/// </summary>
	void EqualTileArrange()
	{
		int row = UnityEngine.Random.Range(1, 19);
		int column = UnityEngine.Random.Range(1, 29);
		int layer = UnityEngine.Random.Range(0, 4);
		if(arrangeGOB[row, column, layer])
		{
			GameObject go = Instantiate(tile, posGOB[row, column, layer], Quaternion.identity) as GameObject;
			dictGOB.Add(posGOB[row, column, layer], go);
			arrangeGOB[row, column, layer] = false;
		}
		else
		{
			EqualTileArrange();
		}
	}
	
	/// <summary>
	/// Colours each existing tile red when blocked or white otherwise, then marks the tiles that
	/// are not red in availGOB.
	/// </summary>
	void TilesBlocking()
	{
		for(int i = 0; i < existGOB.GetLength(0); i++)
		{
			for(int j = 0; j < existGOB.GetLength(1); j++)
			{
				for(int k = 0; k < existGOB.GetLength(2); k++)
				{
					if(existGOB[i, j, k])
					{
						if(i+1 <= existGOB.GetLength(0) && i-1 >= 0 && j-1 >= 0 && j+1 <= existGOB.GetLength(1) && k+1 < existGOB.GetLength(2))
						{
							// VERTICAL BLOCK:
							if(existGOB[i-1, j-1, k+1] || existGOB[i-1, j, k+1] || existGOB[i-1, j+1, k+1] || existGOB[i, j-1, k+1] || existGOB[i, j, k+1] || existGOB[i, j+1, k+1] || existGOB[i+1, j-1, k+1] || existGOB[i+1, j, k+1] || existGOB[i+1, j+1, k+1])
							{
								// Any tile in the nine cells one layer up around this one covers
								// it.
								dictGOB[posGOB[i, j, k]].renderer.material.color = Color.red;
								
							}
							else
							{
								dictGOB[posGOB[i, j, k]].renderer.material.color = Color.white;
							}
						}
					
						// SIDE BLOCK:
						if(i+1 <= existGOB.GetLength(0) && j+2 <= existGOB.GetLength(1) && i-1 >= 0 && j-2 >= 0)
						{
							// Tiles span two columns, so neighbours sit at j-2 and j+2; this check
							// turns the tile red when both sides hold a tile in rows i-1 to i+1.
							if(existGOB[i-1, j-2, k] || existGOB[i, j-2, k] || existGOB[i+1, j-2, k])
							{
								if(existGOB[i-1, j+2, k] || existGOB[i, j+2, k] || existGOB[i+1, j+2, k])
								{
									dictGOB[posGOB[i, j, k]].renderer.material.color = Color.red;
								}
							}
						}
						else
						{
							// When the side neighbourhood would pass the grid edge, the tile is
							// set white here, after the vertical check.
							dictGOB[posGOB[i, j, k]].renderer.material.color = Color.white;
						}
						
						// Availability follows the final colour, so both checks must run first.
						if(dictGOB[posGOB[i, j, k]].renderer.material.color != Color.red)
						{
							availGOB[i, j, k] = true;
						}
					}
				}
			}
		}
	}
	
	void TilesMatching()
	{
		bool clicked = Input.GetMouseButtonDown(0);
		if(clicked)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{
				// Inverts the layout, and Ceil absorbs the per-layer shift: [5,9,1] sits at (4.4,
				// -3.65, -0.2), giving ceil(4.87)=5, ceil(8.8)=9, ceil(1)=1.
				int x = (int)Mathf.Ceil(-((hit.transform.gameObject.transform.position.y *4)/3));
				int y = (int)Mathf.Ceil(hit.transform.gameObject.transform.position.x * 2);
				int z = (int)Mathf.Ceil(-(hit.transform.gameObject.transform.position.z / 0.2f));
				
				if(availGOB[x, y, z])
				{
					counter++;
				}
				else
				{
					Debug.Log("tile blocked.");
					return;
				}
				
				// counter becomes 1 after the first available tile and 2 after the second; blocked
				// clicks return without changing it.
				if(counter == 1)
				{
					tile1 = hit.transform.gameObject.name;
					click1Tile = hit.transform.gameObject;
					tile1Pos = hit.transform.gameObject.transform.position;
					click1Tile.renderer.material.color = Color.green;
				}
				if(counter == 2)
				{
					tile2 = hit.transform.gameObject.name;
					tile2Pos = hit.transform.gameObject.transform.position;
					click2Tile = hit.transform.gameObject;
					click2Tile.renderer.material.color = Color.green;
					
					// A match needs equal names, which clones of one prefab share, at two
					// different positions, so clicking one tile twice never matches.
					if(tile2.Equals(tile1) && !(tile1Pos.Equals(tile2Pos)))
					{
						// Matched tiles are moved to (10,10,10), not destroyed, and their existGOB
						// cells are cleared so TilesBlocking no longer counts them as cover.
						click1Tile.transform.position = new Vector3(10, 10, 10);
						existGOB[(int)Mathf.Ceil(-((tile1Pos.y *4)/3)), (int)Mathf.Ceil(tile1Pos.x * 2), (int)Mathf.Ceil(-(tile1Pos.z / 0.2f))] = false;
						click2Tile.transform.position = new Vector3(10, 10, 10);
						existGOB[(int)Mathf.Ceil(-((tile2Pos.y *4)/3)), (int)Mathf.Ceil(tile2Pos.x * 2), (int)Mathf.Ceil(-(tile2Pos.z / 0.2f))] = false;
						counter = 0;
						
		    			TilesBlocking();
					}
					else
					{
						// On a mismatch the second tile becomes the first selection with counter
						// 1, and clicking the same tile again keeps it green.
						click1Tile.renderer.material.color = Color.white;
						
						if(tile1Pos.Equals(tile2Pos))
						{
							click1Tile.renderer.material.color = Color.green;
						}
						tile1 = tile2;
						tile2 = null;
						click1Tile = click2Tile;
						click2Tile = null;
						tile1Pos = tile2Pos;
						tile2Pos = new Vector3(0f, 0f, 0f);
						counter = 1;
					}
				
				}
			}
		}
	}
	
	/// <summary>
	/// Moves each tile whose existGOB cell is still set onto the position of cell [17,10,4].
	/// </summary>
	void OnPause()
	{
		for(int i = 0; i < existGOB.GetLength(0); i++)
		{
			for(int j = 0; j < existGOB.GetLength(1); j++)
			{
				for(int k = 0; k < existGOB.GetLength(2); k++)
				{
					if(existGOB[i, j, k])
					{
						dictGOB[posGOB[i, j, k]].transform.position = posGOB[17, 10, 4];
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		TilesMatching();
	}
}
