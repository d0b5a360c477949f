/*
 * Copies a chosen color onto the linked UI Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UItextColor : MonoBehaviour {
	public Color color;
	public Text textUI;	
	public void Update(){
		// Runs each frame, so edits to color show up immediately.
		textUI.color = color;
	}
}
