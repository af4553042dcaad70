/*
 * Keeps the ball's velocity and acceleration: each update call adds acceleration to velocity and
 * shifts the transform by it, and the knock methods reflect the velocity.
 */
using UnityEngine;

public class BallPhysics : MonoBehaviour
{
	public float a_y, a_x;
	public float u_y, u_x;
    public float u_x_initial, u_y_initial;

	public float upr = 1.1f;

	public void update(Transform ball)
	{
		u_x += a_x;
		u_y += a_y;
		ball.position = new Vector3(ball.position.x + u_x, ball.position.y + u_y, ball.position.z);
	}

	public void Knock_top()
	{
		u_y = Mathf.Abs(u_y) * upr;
		if(u_y > 0.15f) u_y = 0.15f;
	}

	public void Knock_flank()
	{
		u_x = -u_x;
	}
		
}
