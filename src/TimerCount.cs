/*
 * Runs the level countdown. Awake sets the full time from GameMode.Mode, and each unpaused Update
 * subtracts frame time and redraws an mm:ss label and a shrinking, reddening bar. At zero it calls
 * InitPiece.Instance.TimeIsOut; PauseButton sets Pause to stop both steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimerCount : MonoBehaviour {
	public static TimerCount Instance;
	public float countTime = 90;
	public bool Pause;
	public GameObject objHpBar;
	public GameObject sound;
	public GameObject objTimer;
	public GameObject objSmile;
	private UILabel lbTimer;
	private UISprite hpBar;
	public float currentTime;
	public GameObject camera;
	
	private static Dictionary<string,int> bd;
	public int minute;
	private void Awake()
	{
		Instance = this;
		if(objTimer != null)
		{
			lbTimer = objTimer.GetComponent<UILabel>();
		}
		if(objHpBar != null)
		{
			hpBar=objHpBar.GetComponent<UISprite>();
		}
		if(GameMode.Mode == Mode.Easy)
		{
			countTime = 120;	
		}
		else if(GameMode.Mode == Mode.Nomal)
		{
			countTime=240;		
		}
		else
		{
			countTime=360;
		}
		currentTime = countTime;
		Pause=false;
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(currentTime>0 && Pause == false)
		{
			Continue();
		}
		
		// This check runs on every unpaused frame at zero, so TimeIsOut is called repeatedly until
		// Pause is set or time is restored.
		if(currentTime <= 0 && Pause == false)
		{
			InitPiece.Instance.TimeIsOut();
		}
		
	}
	private void Continue()
	{
		currentTime-=Time.deltaTime;
		if(currentTime<=0)
		{
			currentTime=0;
		}
		// The cast applies before the division: 125.7 s truncates to 125, giving 2 minutes, 5
		// seconds and the label 02:05.
		minute= (int)currentTime/60; 
		int second = (int)currentTime%60;
		
		if(lbTimer!=null)
		{
			lbTimer.text = minute.ToString ("00") +":" + second.ToString ("00");
		}
		
		//ThanhMau
		float healthRatio=currentTime/countTime;
		// At 60 of 120 s the ratio is 0.5, so the bar is half full and tinted (1, 0.5, 0.5),
		// moving from white toward red.
		if (hpBar!=null)
		{
			hpBar.fillAmount=healthRatio;
			hpBar.color= new Color(1,healthRatio,healthRatio,1f);
		}
		// quay khuon mat
		if(objSmile!=null)
		{
			objSmile.transform.rotation= Quaternion.identity;
		}
	}
	
	/// <summary>
	/// The level argument is unused; time always returns to the mode's full countdown.
	/// </summary>
	public void ResetTime(int level)
	{
		currentTime = countTime;
	}
	
	public void SetTime(int time)
	{
		currentTime = time;
	}
	
	/// <summary>
	/// The current sprite name decides the toggle; any name other than sound or mute changes
	/// nothing.
	/// </summary>
	public void btnSound_Click()
	{
		string sph = sound.GetComponent<UISprite>().spriteName;
		switch(sph)
		{
		case "sound" :
			sound.GetComponent<UIButton>().normalSprite="mute";
			camera.GetComponent<AudioSource>().mute = true;
			break;
		case "mute" :
			sound.GetComponent<UIButton>().normalSprite="sound";
			camera.GetComponent<AudioSource>().mute =false;
			break;
		}
	}
}
