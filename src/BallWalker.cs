/*
 * Moves this UI object along a nine-point path picked by camera aspect and fills an image by how
 * far along the path's x span it is. Enabling starts an endless coroutine loop over the path's
 * segments and disabling stops it; Start builds the path and the span the fill reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BallWalker : MonoBehaviour
{
    public float speed;
    private float progress;

	public LineRenderer lineRenderer;
	private int numberOfPoints;
	public Image img;
	public RectTransform imgRect;
	public Vector3[] p;
	private Vector3 point1;
	private Vector3 point2;
	private float xDiff;

	void Start()
    {
        p = new Vector3[9];

		print("Camera.main.aspect  " + Camera.main.aspect);

		// Only an aspect of exactly 0.75 gets field of view 75 and the first path.
		if (Camera.main.aspect == 0.75f) {
			Camera.main.fieldOfView = 75;
			p[0] = new Vector3 (-222, 113, 0);
			p[1] = new Vector3 (-185, +67, 0);
			p[2] = new Vector3 (-127, 148, 0);
			p[3] = new Vector3 (-60, 110, 0);
			p[4] = new Vector3 (-10, 190, 0);
			p[5] = new Vector3 (48, 169, 0);
			p[6] = new Vector3 (140, 246, 0);
			p[7] = new Vector3 (181, +217, 0);
			p[8] = new Vector3 (246, 256, 0);
		}else {
			p[0] = new Vector3 (-175, 95.2f, 0);
			p[1] = new Vector3 (-139.9829f, 59.312f, 0);
			p[2] = new Vector3 (-108.58f, 138f, 0);
			p[3] = new Vector3 (-60, 110, 0);
			p[4] = new Vector3 (-10, 190, 0);
			p[5] = new Vector3 (22, 170f, 0);
			p[6] = new Vector3 (110, 255f, 0);
			p[7] = new Vector3 (135, 217, 0);
			p[8] = new Vector3 (185, 250, 0);
		}
		CalculateBounds();
	}

	void OnEnable()
    {
        StartCoroutine("MoveBall");
    }

	void OnDisable()
    {
        StopCoroutine("MoveBall");
    }

    void CalculateBounds()
    {
		xDiff = p[p.Length-1].x - p[0].x;
    }

    IEnumerator MoveBall()
    {
        while (true)
        {
			yield return StartCoroutine(pointsForMove());
        }
    }

	IEnumerator pointsForMove()
	{
		
		for (int i = 0; i < p.Length-1; i++)
		{
			point1 = p[p.Length-1];
			yield return StartCoroutine(Move(p[i], p[i + 1],point1));
		}
			
	}

	IEnumerator Move(Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // Segment time is its x length over speed, e.g. -60 to -10 at speed 25 takes 2 seconds.
        float duration = (p1.x - p0.x) / speed;
        while (progress < duration)
        {
            transform.localPosition = Vector3.Lerp(p0, p1, (progress / duration));
			// Fill is the share of the whole x span covered: on the 0.75 path at x = 12 it is (12
			// + 222) / 468 = 0.5.
			float fillProgress = xDiff != 0f ? Mathf.Abs((transform.localPosition.x - p[0].x) / xDiff) : 0f;
			img.fillAmount = fillProgress;
            yield return null;
            progress += Time.deltaTime;
        }
        progress = 0;
    }
}
