/*
 * Each frame sets the Image fill amount of the first two children to GazeInputModule.gazeFraction,
 * so the two circles fill together.
 */
using UnityEngine;

public class gazeCircleTest : MonoBehaviour {

    void Start () {



	}
	
	// Update is called once per frame
	void Update () {
		
		gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount =  GazeInputModule.gazeFraction;
		gameObject.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().fillAmount =  GazeInputModule.gazeFraction;
		
		

	}


	void OnGUI(){

	}
}
