/*
 * Runs the endless track. Each frame it moves its object forward and judges every cell whose
 * middle the runner has reached against the last key action. It also keeps cells built a few ahead
 * and destroyed behind. Cells are built from the prefab slots, with an obstacle only while
 * changeTiles has hurdle set. Each cell gets matching entries in the need and mushroom lists,
 * indexed by cell number. Nothing moves until changeTiles reports play has started, nor while it
 * is paused or dead. A missed action calls Die, which records the scores before setting isDead.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTempleRun : MonoBehaviour {
	// Track prefabs; changeTiles swaps them with the terrain.
	public GameObject m_ITile, m_ITileBroken, m_ITileBrokenHalf, m_ITile_ObstacleJump, m_ITile_ObstacleDuck, m_LTile;
	public GameObject m_Bridge_ITile, m_Bridge_ITileBroken, m_Bridge_ITileBrokenHalf, m_Bridge_ITile_ObstacleJump, m_Bridge_ITile_ObstacleDuck, m_Bridge_LTile;
	public GameObject m_Bridge2Stone_ITile;
	// Scenery beside the track.
	public GameObject m_Arch, m_Tree, m_Rock1, m_Rock2, m_Rock3, m_Rock4, m_Ruin1, m_Ruin2, m_Column;
	// The mushroom, with csGold.
	public GameObject m_Mushroom;
	// Background of the game-over screen.
	public Texture m_LOGO;

	public float m_speed = 10f;
	public float m_tileLength = 10f;
	public int m_tilesAhead = 5;

	public int m_distanceRun;
	public int m_distanceRunBest;
	public int m_coinsCollected;

	private changeTiles m_tiles;
	private AudioPlayer m_player;

	// Per cell: the action it needs (0 none, 1 jump, 2 slide, 3 turn) and its mushroom.
	private List<GameObject> m_cells = new List<GameObject>();
	private List<int> m_needs = new List<int>();
	private List<GameObject> m_mushrooms = new List<GameObject>();
	/// <summary>
	/// Index of the first cell not yet judged; every cell below it has been passed.
	/// </summary>
	private int m_passed;
	/// <summary>
	/// Index of the first cell not yet destroyed.
	/// </summary>
	private int m_behind;
	/// <summary>
	/// Bridge countdown: values 4, 3 and 2 build bridge pieces, 1 builds m_Bridge2Stone_ITile, and
	/// 0 means ordinary stone.
	/// </summary>
	private int m_bridge;
	/// <summary>
	/// A cell that needs an action passes only if that exact action was the last one pressed and
	/// was pressed while the runner was in that same cell. Pressing it in the cell before therefore
	/// fails.
	/// </summary>
	private int m_action;
	private int m_actionCell = -1;

	void Start () {
		m_tiles = GetComponent<changeTiles>();
		m_player = GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
		MakeTrack();
	}

	void Update () {
		if (m_tiles.isDead || !m_tiles.isGo || m_tiles.isPause) return;

		// A cell is judged when the runner reaches its middle.
		float z = transform.position.z;
		// Several cells can be judged in one frame. With a length of 10, cell 2 is judged once z
		// reaches 25.
		while ((m_passed + 0.5f) * m_tileLength <= z) {
			int need = m_needs[m_passed];
			if (need != 0 && (m_action != need || m_actionCell != m_passed)) {
				Die();
				return;
			}
			if (m_mushrooms[m_passed] != null) {
				m_coinsCollected++;
				Destroy(m_mushrooms[m_passed]);
			}
			m_passed++;
		}

		int cell = (int)(z / m_tileLength);
		if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space)) Act(1, cell);
		if (Input.GetKeyDown(KeyCode.DownArrow)) Act(2, cell);
		if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow)) Act(3, cell);

		transform.position += Vector3.forward * (m_speed * Time.deltaTime);
		m_distanceRun = (int)transform.position.z;
		MakeTrack();
	}

	void Act (int action, int cell) {
		m_action = action;
		m_actionCell = cell;
		m_player.playSound("swipe");
	}

	void MakeTrack () {
		int cell = (int)(transform.position.z / m_tileLength);
		// Keeps one cell behind the runner. At cell 5, cells 0 to 3 are destroyed and cells up to
		// 5 + m_tilesAhead exist.
		for (; m_behind < cell - 1; m_behind++) Destroy(m_cells[m_behind]);
		while (m_cells.Count <= cell + m_tilesAhead) MakeTile();
	}

	void MakeTile () {
		int i = m_cells.Count;
		GameObject[] tiles = m_bridge > 1
			? new GameObject[] { m_Bridge_ITile, m_Bridge_ITile_ObstacleJump, m_Bridge_ITileBroken, m_Bridge_ITileBrokenHalf, m_Bridge_ITile_ObstacleDuck, m_Bridge_LTile }
			: new GameObject[] { m_ITile, m_ITile_ObstacleJump, m_ITileBroken, m_ITileBrokenHalf, m_ITile_ObstacleDuck, m_LTile };
		// Obstacles only while hurdle is on, never two in a row; a bridge ends on m_Bridge2Stone_ITile.
		int k = m_bridge != 1 && m_tiles.hurdle && i > 0 && m_needs[i - 1] == 0 ? Random.Range(1, 6) : 0;
		GameObject tile = m_bridge == 1 ? m_Bridge2Stone_ITile : tiles[k];
		if (m_bridge > 0) {
			m_bridge--;
		} else if (Random.Range(0, 8) == 0) {
			m_bridge = 4;
		}

		GameObject cell = (GameObject)Instantiate(tile);
		cell.transform.position = new Vector3(0, 0, i * m_tileLength);
		GameObject[] scenery = { m_Tree, m_Rock1, m_Rock2, m_Rock3, m_Rock4, m_Ruin1, m_Ruin2, m_Column, m_Arch };
		// Scenery alternates sides: even cells put it at x -6, odd cells at x 6.
		Place(scenery[Random.Range(0, scenery.Length)], cell, new Vector3(i % 2 == 0 ? -6 : 6, 0, 0));

		m_cells.Add(cell);
		// k from 1 to 3 needs a jump (1), k 4 a slide (2), and k 5 a turn (3), since 4 - 2 = 2 and
		// 5 - 2 = 3.
		m_needs.Add(k == 0 ? 0 : k < 4 ? 1 : k - 2);
		// Only plain cells can get a mushroom, with a one-in-three chance; null keeps this list
		// aligned with m_cells.
		m_mushrooms.Add(k == 0 && Random.Range(0, 3) == 0 ? Place(m_Mushroom, cell, Vector3.up) : null);
	}

	GameObject Place (GameObject prefab, GameObject cell, Vector3 offset) {
		GameObject g = (GameObject)Instantiate(prefab);
		g.transform.position = cell.transform.position + offset;
		g.transform.parent = cell.transform;
		return g;
	}

	void Die () {
		if (m_distanceRun > m_distanceRunBest) m_distanceRunBest = m_distanceRun;
		// A missing bestDistance reads as 0, so the first run longer than 0 stores its distance.
		if (m_distanceRun > PlayerPrefs.GetInt("bestDistance")) PlayerPrefs.SetInt("bestDistance", m_distanceRun);
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + m_coinsCollected);
		GetComponent<xpPoints>().setXp();
		m_tiles.isDead = true;
	}
}
