/*
 * Keeps the screen awake. On Escape it pauses TimerCount, returns sleep to the system setting and
 * shows confirmWd.
 */
using UnityEngine;

public class GlobalSettings : MonoBehaviour {
	
	public GameObject confirmWd;

	void Awake () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    void Update()
    {
        // GetKey stays true while the key is held, so this runs again every held frame.
        if (Input.GetKey(KeyCode.Escape) && confirmWd!=null)
        {
            TimerCount.Instance.Pause = true;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            confirmWd.SetActive(true);
        }
    }
}
