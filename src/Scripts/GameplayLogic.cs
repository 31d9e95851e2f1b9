/*
 * Plays the level's audio in stages, lighting the child sprites of "lines" one by one and then
 * spawning platforms that leave one gap per stage. A player collision calls Stop through
 * SendMessage, and a finished run reports back to "LvlManager".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameplayLogic : MonoBehaviour 
{
	public GameObject platformPref;
	public GameObject lines;
	public float boss = 2f;
	public Sprite[] stageSprites;
	public int[] holes;
	public float intro;
	public float outro;
	int stage = 0;
	int stages;
	float delay;

	AudioSource myAudio;

	void Start()
	{
		myAudio = GetComponent<AudioSource> ();

		stages = holes.Length;
		// The clip time left after intro and outro is shared evenly, so a 60 s clip with 5 s
		// intro, 5 s outro and 5 stages gives 10 s per stage.
		delay = (myAudio.clip.length - intro - outro) / stages;
		StartCoroutine ("Spawn");
	}

	IEnumerator Spawn()
	{
		myAudio.Play ();
		foreach (SpriteRenderer sr in lines.GetComponentsInChildren<SpriteRenderer> ()) 
		{
			sr.color = new Color (1, 1, 1, 0.5f);
		}
		yield return new WaitForSeconds (intro);

		while (stage < stages) 
		{

			if (stage != 0) 
			{
				
				myAudio.Play ();
			
				foreach (SpriteRenderer sr in lines.GetComponentsInChildren<SpriteRenderer> ()) 
				{
					sr.color = new Color (1, 1, 1, 0.5f);
				}
			}

			foreach (SpriteRenderer sr in lines.GetComponentsInChildren<SpriteRenderer> ()) 
			{
				// Each line waits a tenth of the stage delay before it turns fully opaque.
				yield return new WaitForSeconds (delay/10);
				sr.color = new Color (1, 1, 1, 1);
			}
			yield return new WaitForSeconds (delay/10);
		
			myAudio.Pause ();
			// holes[stage] marks the gap column (1 to 10), and the two platforms fill the space on
			// either side of it. With a value of 4, the left platform is 3 wide and shifted 1.5,
			// and it uses sprite index 2.
			if (holes [stage] != 1 ) 
			{
				GameObject platform = Instantiate (platformPref);
				platform.GetComponent<SpriteRenderer> ().sprite = stageSprites[holes[stage] - 1 - 1];
				platform.GetComponent<Transform> ().position += Vector3.right * (holes [stage] - 1) / 2;
				platform.GetComponent<BoxCollider2D> ().size = new Vector2(holes [stage] - 1, 1);
				
			}
			if (holes [stage] != 10) 
			{
				GameObject platform = Instantiate (platformPref);

				platform.GetComponent<SpriteRenderer> ().sprite = stageSprites[10- holes[stage] - 1];
				// For the same value of 4, the right platform is 6 wide, shifted 4 + 3 = 7, and
				// uses sprite index 5.
				platform.GetComponent<Transform> ().position += Vector3.right * (holes [stage] + (10f - holes [stage]) / 2f);
				platform.GetComponent<BoxCollider2D> ().size = new Vector2(10 - holes [stage], 1);
			}
			stage++;	
			// LvlManager sets boss to 0 in boss mode, which removes this pause and also skips the
			// unlock below.
			yield return new WaitForSeconds (boss);
		}
		myAudio.Play ();
		yield return new WaitForSeconds (outro);
		if (boss != 0)
			PlayerPrefs.SetInt ("Boss1", 1);

		Menu ();
	}
	/// <summary>
	/// StopCoroutine by name only stops a coroutine that was started with the string "Spawn", as it
	/// is in Start.
	/// </summary>
	void Stop()
	{
		StopCoroutine ("Spawn");
	}
	void Menu()
	{
		GameObject.Find ("LvlManager").SendMessage ("Menu");
	}
}
