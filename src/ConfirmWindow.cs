/*
 * Button handlers for a dialog shown while TimerCount is paused. Resume unpauses the timer and
 * hides the dialog, reset also starts a new game at level 1, and exit saves InitPiece's data
 * before loading the Menu scene.
 */
using UnityEngine;

public class ConfirmWindow : MonoBehaviour {
	
	public GameObject confirmWindows;
	UserData Udata;
	
	public void btnResume_Click()
	{
		// NeverSleep undoes the SystemSetting applied when the dialog opened.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        TimerCount.Instance.Pause = false;
        if (confirmWindows != null)
		{
			confirmWindows.SetActive(false);
		}
	}
	
	public void btnReset_Click()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The level is set before InitNewGame so that the new game starts from level 1.
		InitPiece.Instance.level=1;
		InitPiece.Instance.InitNewGame();
		TimerCount.Instance.Pause = false;
		if (confirmWindows != null)
		{
			confirmWindows.SetActive(false);
		}
	}
	
	public void btnExit_Click()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        UserData data=InitPiece.Instance.GetData();
        SaveData.Save(data);
        Application.LoadLevel("Menu");
    }
}
