// Does Unity's part: makes the scenes' objects and runs frames for the lines it reads.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Index 0 is the menu; each level closure passes the song length in seconds, then the values for
// holes.
SceneManager.scenes = [("Menu", Menu), ("Level1", () => Level (14, 3, 8, 5)), ("Level2", () => Level (18, 1, 10, 6, 2))];
SceneManager.LoadScene (0);
// One frame runs first so every Start has run before any input line is handled.
Time.Frame ();
for (string line; !Application.quit && (line = Console.ReadLine ()) != null;)
{
	var w = line.Split (' ');
	if (float.TryParse (w[0], out var seconds))
		Run (seconds);
	else if (Enum.TryParse (w[0], out KeyCode key))
	{
		// Holds the key for w[1] seconds, or for one frame; since Frame adds to Time.time after
		// the updates, GetKeyDown matches only in the first of those frames.
		Input.key = key;
		Input.down = Time.time;
		Run (w.Length > 1 ? float.Parse (w[1]) : Time.deltaTime);
		Input.key = null;
	}
	else
		GameObject.Find ("LvlManager")?.SendMessage (w[0]);
	// Each reply lists every enabled renderer as name, position and alpha to one decimal, for
	// example " Player 0.5,-4 1".
	var drawn = from g in GameObject.all let p = g.transform.position from r in g.components.OfType<SpriteRenderer> () where r.enabled select $" {g.name} {p.x:0.#},{p.y:0.#} {r.color.a:0.#}";
	Console.WriteLine (SceneManager.GetActiveScene ().name + string.Concat (drawn));
}

void Run (float seconds)
{
	// Rounds to whole frames, so 1 second gives 50 frames of 0.02.
	for (var i = MathF.Round (seconds / Time.deltaTime); i-- > 0 && !Application.quit;) Time.Frame ();
}
void Menu ()
{
	new GameObject ("LvlManager", new LvlManager { bossOn = new () });
	new GameObject ("Boss1", new Image ());
	new GameObject ("Shade", new Image (), new EscapeHolder ()) { tag = "EscHolder" };
}
void Level (float length, params int[] holes)
{
	var lines = new GameObject ("Lines").transform;
	for (int i = 0; i < 9; i++)
		new GameObject ("Line", new SpriteRenderer (), new Transform { position = new (i - 4, 5), parent = lines });
	var platform = new GameObject ("Platform", new SpriteRenderer (), new BoxCollider2D (), new Rigidbody2D (), new PlatformSuicide (), new Transform { position = new (-5, 6) });
	// Taken out of the scene at once, so it gets no frames and only serves as the template passed
	// in as platformPref.
	MonoBehaviour.Destroy (platform);
	new GameObject ("GameLogic", new AudioSource { clip = new () { length = length } }, new GameplayLogic { intro = 1, outro = 1, holes = holes, stageSprites = [.. Enumerable.Range (0, 9).Select (_ => new Sprite ())], lines = lines.gameObject, platformPref = platform });
	new GameObject ("Player", new SpriteRenderer (), new AudioSource (), new BoxCollider2D (), new Rigidbody2D { isKinematic = true }, new PlayerController (), new Transform { position = new (.5f, -4) });
}
