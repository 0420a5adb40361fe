/*
 * Keeps the last three messages and shows them newest first in the GUIText tagged "Log", pushing
 * older lines down on each AddLog call.
 */
using UnityEngine;

public class PlayerLog : MonoBehaviour {
	
	public GUIText LogTXT;
	public string line1;
	public string line2;
	public string line3;
	
	void Awake(){
		LogTXT = GameObject.FindGameObjectWithTag ("Log").guiText;
	}
	
	void Start () {
	
		LogTXT.text = " ";
		line1 = " ";
		line2 = " ";
		line3 = " ";
	}
	
	public void AddLog (string newline){
	
		line3 = line2;
		line2 = line1;
		line1 = newline;
		LogTXT.text = line1 + "\n" + line2 + "\n" + line3;
		
	}
}
