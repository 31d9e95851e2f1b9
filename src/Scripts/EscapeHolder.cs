/*
 * Keeps one persistent object that quits the application once Escape has been held for more than
 * two seconds, darkening the "Shade" image as the hold builds up.
 */
using UnityEngine.UI;
using UnityEngine;

public class EscapeHolder : MonoBehaviour 
{
	float EscHoldTime = 0;

	void Start() 
	{
		DontDestroyOnLoad (gameObject);

		// Any other object tagged "EscHolder" makes this new copy destroy itself, so the one
		// carried over from an earlier scene survives.
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("EscHolder")) 
		{
			if (g != gameObject) 
			{
				Destroy (gameObject);
			}
		}
	}
	void Update()
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			EscHoldTime += Time.deltaTime;
		}
		else 
		{
			EscHoldTime -= Time.deltaTime;
		}
		if (EscHoldTime > 2)
		{
			Application.Quit ();
		}
		// Clamping after the quit check keeps the timer between 0 and 2, so releasing Escape
		// drains it in at most two seconds; holding it for one second gives a shade alpha of 0.5.
		EscHoldTime = Mathf.Clamp (EscHoldTime, 0, 2f);
		GameObject.Find ("Shade").GetComponent<Image>().color = new Color(0, 0, 0, EscHoldTime / 2f);
	}
}
