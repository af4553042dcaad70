/*
 * Tutorial shows the second panel only on an exactly 0.75 aspect screen; panelOff hides it.
 */
using UnityEngine;

public class ForTutorial : MonoBehaviour
{
	public GameObject panel1;
	public GameObject panel2;

	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void Tutorial ()
	{
		if(Camera.main.aspect == 0.75f){
			panel2.SetActive(true);
		}
	}

	public void panelOff(){
		panel2.SetActive(false);
	}
}
