/*
 * Sets the ball's starting velocity and position, then steps it through BallPhysics each frame;
 * while the controller's game flag is set, each frame first swaps in a fresh clone.
 */
using UnityEngine;

public class BallMove : MonoBehaviour
{
	public GameObject ball;
    public BallPhysics ball_ph;
	public GameController g;

	void Start ()
    {
        ball_ph.u_x = -1.898334f;
        ball_ph.u_y = 3.00f;

        ball.GetComponent<Transparenter>().transparency = 1;
		ball.transform.position = new Vector3 (-2, 0, 0);
	}

	void Update ()
    {
		if (g.game) {
			ball = Instantiate (ball);
			ball.GetComponent<Transparenter> ().transparency = 1;
			ball.name = "Ball";
		}
        ball_ph.update(ball.transform);
	}
}
