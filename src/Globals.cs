/*
 * Lets the device sleep by its own setting, and on Touch shows anim and hides the touch object.
 */
using UnityEngine;



public class Globals : MonoBehaviour {
	
	public static int select = 0;
	
	public GameObject anim;
	public GameObject gameName;
	public GameObject touch;
	
	public GameObject btnStart;
	public GameObject btnContinue;
	public GameObject btnHighScore;
	public GameObject btnExit;
	
	private bool show;
	
	
	void Awake () 
	{
		if(GameMode.ShowAdmob)
		{
			// show is set only when GameMode.ShowAdmob is already true; otherwise it keeps its
			// default of false.
			show=true;
		}
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	
	public void Touch()
	{
		anim.SetActive(true);
		touch.SetActive(false);
	}
}
