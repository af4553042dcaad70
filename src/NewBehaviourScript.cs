using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class NewBehaviourScript : MonoBehaviour {

	public HorizontalScrollSnap hor1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
		print ("current pg in new script" + hor1.StartingScreen);
		// Each time this is enabled, the scroll view resets to its starting page.
		hor1.CurrentPage = hor1.StartingScreen;
	}
}
