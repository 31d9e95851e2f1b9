using UnityEngine;

public class PlatformSuicide : MonoBehaviour {

	/// <summary>
	/// Removes a platform once it has fallen below y = -6.
	/// </summary>
	void Update () 
	{
		if (transform.position.y < -6) 
		{
			Destroy (gameObject);
		}
	}
}
