/*
 * Subscribes to four UI toggles and passes each toggle's new on/off state to OnValueChanged, which
 * checks whether that toggle is now on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElrevanQulityUIset : MonoBehaviour {

	/// <summary>
	/// All four slots must be filled in the Inspector, because Start subscribes to each one.
	/// </summary>
	[SerializeField] 
	private Toggle[] Qulity = new Toggle[4];

	void Start()
	{ 
		Qulity [0].onValueChanged.AddListener(delegate { OnValueChanged(this.Qulity [0].isOn); }); 
		Qulity [1].onValueChanged.AddListener(delegate { OnValueChanged(this.Qulity [1].isOn); }); 
		Qulity [2].onValueChanged.AddListener(delegate { OnValueChanged(this.Qulity [2].isOn); });
		Qulity [3].onValueChanged.AddListener(delegate { OnValueChanged(this.Qulity [3].isOn); });
	}


	void Update()
	{

	}

	void OnValueChanged(bool check)
	{ 
		if(check)
		{
			for(int i=0; i<4; i++)
			{

			}
		}
	}
}
