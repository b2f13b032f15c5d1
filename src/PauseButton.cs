using UnityEngine;

/// <summary>
/// Pausing stops both the countdown and the time-out check in TimerCount.
/// </summary>
public class PauseButton : MonoBehaviour {
	
	public GameObject confirmWd;

	public void btnPause_Click()
	{
		TimerCount.Instance.Pause=true;
		confirmWd.SetActive(true);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
