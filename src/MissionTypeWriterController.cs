/*
 * Reveals mission text into a UI Text one character at a time, then destroys its object a second
 * later; onBtnClick stops this and hides the canvas instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionTypeWriterController : MonoBehaviour {

	[SerializeField]
	private Text levelPrintText;

	private string[] LEVEL_DESCRIPTION;

	public GameObject closeButton;

	void Start () {
		MissionTypeWriterController[] OtherControllers = GameObject.FindObjectsOfType<MissionTypeWriterController>();
		// Index 0 is skipped, so one found instance stays visible.
		for(int idx = 1; idx < OtherControllers.Length; idx++){
			OtherControllers[idx].onBtnClick();
		}
		closeButton.SetActive (false);
	}

	public IEnumerator TypeWriter(string levelText){
		int idx = 0;
		string printString = string.Empty;
		if(levelText.Equals(string.Empty)){
			onBtnClick ();
		}
		while (idx < levelText.Length) {
			printString += levelText [idx++];
			levelPrintText.text = printString;
			// At 0.05 s each, a 20-character text takes one second.
			yield return new WaitForSeconds (0.05f);
		}
		yield return new WaitForSeconds (1f);
		if (this.gameObject)
			Destroy (this.gameObject);
	}

	public void onBtnClick(){
		StopAllCoroutines ();
		GetComponent <Canvas> ().enabled = false;
	}
}
