using UnityEngine;

public class Transparenter : MonoBehaviour
{
	public float transparency = 1;

	void Update ()
	{
		// Fades the copies left behind the ball over one second; the object itself is kept.
		transparency = Mathf.Max (transparency - Time.deltaTime, 0);
		SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
		Color c = sprite.color;
		c.a = transparency;
		sprite.color = c;
	}
}
