/*
 * Shows a frame rate on the attached TextMesh by averaging timeScale/deltaTime over half-second
 * windows; a second instance destroys its own GameObject.
 */
using UnityEngine;

public class TextMeshFPS : MonoBehaviour
{
	private float updateInterval = 0.5f;

	private TextMesh _textMesh;

	private float accum ;
	private float frames ;
	private float timeleft;

	public static TextMeshFPS instance;
	
	private void OnApplicationQuit()
	{
		instance = null;
	}

	private void Start () {
		if(instance)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
		}
		timeleft = updateInterval;
		_textMesh = transform.GetComponent<TextMesh>();
	}

	private void Update () {

		timeleft -= Time.deltaTime;
		// Scaling by timeScale makes the figure fall when the game is slowed; at timeScale 1 and
		// 0.02 s frames, each frame adds 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		if(timeleft <= 0.0f)
		{
			_textMesh.text = "" + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
