using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Persists between scenes, remembers whether a boss run was chosen, and loads the level scenes by
/// build index.
/// </summary>
public class LvlManager : MonoBehaviour 
{
	bool boss;
	public Sprite bossOn;

	void Start()
	{
		DontDestroyOnLoad (gameObject);
		if (PlayerPrefs.GetInt("Boss1") == 1)
		{
			GameObject.Find ("Boss1").GetComponent<Image> ().sprite = bossOn;
		}
	}
	void Update()
	{
		// This runs every frame because GameLogic only exists after the scene loads; it zeroes the
		// boss pause that GameplayLogic uses.
		if (boss) 
		{
			GameObject d = GameObject.Find ("GameLogic");

			if (d != null) 
			{
				d.GetComponent<GameplayLogic>().boss = 0;
			}

		}


	}
	public void Level1() 
	{
		boss = false;
		SceneManager.LoadScene (1);
	}
	public void Boss1() 
	{
		// Boss1 only loads after a completed normal run of level 1 has stored the "Boss1" flag.
		if (PlayerPrefs.GetInt ("Boss1") == 1) 
		{
			boss = true;
			SceneManager.LoadScene (1);
		}
	}
	public void Level2() 
	{
		boss = false;
		SceneManager.LoadScene (2);
	}
	public void Boss2() 
	{
		boss = true;
		SceneManager.LoadScene (2);
	}
	public void Menu()
	{
		SceneManager.LoadScene (0);
		// Destroying this object here ends the boss flag and the persistence set up in Start.
		Destroy (gameObject);
	}
}
