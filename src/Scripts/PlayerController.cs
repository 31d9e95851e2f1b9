using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Moves the player one unit sideways per key press and, on any trigger contact, stops the stage
/// sequence and restarts the scene.
/// </summary>
public class PlayerController : MonoBehaviour 
{
	Rigidbody2D rb;

	void Start()
	{
		rb = GetComponent<Rigidbody2D> ();
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) 
		{
			rb.position = new Vector2 (rb.position.x - 1, rb.position.y);
		}
		if (Input.GetKeyDown (KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) 
		{
			rb.position = new Vector2 (rb.position.x + 1, rb.position.y);
		}
		// Clamping after both moves keeps x within -4.5 to 4.5, so at 4.5 another right press is
		// cancelled in the same frame.
		rb.position = new Vector2 (Mathf.Clamp(rb.position.x, -4.5f, 4.5f), rb.position.y); 
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		GetComponent <AudioSource>().Play();
		// Stopping "Spawn" freezes the platform sequence; hiding the sprite makes the player
		// vanish during the three-second wait.
		GameObject.Find ("GameLogic").SendMessage ("Stop");
		GetComponent <SpriteRenderer> ().enabled = false;
		StartCoroutine ("ReloadScene");
	}
	IEnumerator ReloadScene()
	{
		yield return new WaitForSeconds (3f);
		// Reloading by the active scene's name restarts the same level from its beginning.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
}
