/*
 * Runs a cooldown button whose sprite fill drains from 1 to 0 over timeCountdown seconds. At zero
 * the button becomes enabled and its parent loops ButtonAnim. A click while it is enabled stops
 * the animation, refills the sprite, restarts the countdown and has InitPiece search for or
 * reshuffle pieces.
 */
using UnityEngine;

public class CountdownButton : MonoBehaviour {
    public float timeCountdown = 60;
    public float currentTime = -9999;
    public bool enable = false;
    public float startTime;
    UISprite sprite;

    void Awake()
    {
        sprite = GetComponent<UISprite>();
    }
    
    // Use this for initialization
	void Start () {
        // A startTime of 0 means the full countdown is used. For example, startTime 20 with
        // timeCountdown 60 starts the fill at 20/60, about 0.33.
        if (startTime == 0)
        {
            currentTime = timeCountdown;
        }
        else
        {
            currentTime = startTime;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {        
        if (currentTime > 0)
        {
            currentTime -= Time.deltaTime;
            sprite.fillAmount = currentTime / timeCountdown;
        }
        // This is not an else, so the frame that crosses zero enters this branch at once, and it
        // then repeats every frame until a click.
        if (currentTime <= 0)
        {
            sprite.fillAmount = 0;
            enable = true;          
            transform.parent.gameObject.animation.wrapMode = WrapMode.Loop;
            transform.parent.gameObject.animation.CrossFade("ButtonAnim");
        }
    }
	public void Search_Click()
    {
        if (enable)
        {
            transform.parent.gameObject.animation.Stop();
            enable = false;
            sprite.fillAmount = 1;
            currentTime = timeCountdown;
            InitPiece.Instance.SearchPiece();
        }
    }
    public void Reset_Click()
    {
        if (enable)
        {
            transform.parent.gameObject.animation.Stop();
            transform.parent.localScale = new Vector3(1, 1, 1);
            enable = false;
            sprite.fillAmount = 1;
            currentTime = timeCountdown;
            // Swaps at least once and keeps swapping until CanEat returns true; the loop never
            // ends while CanEat stays false.
            do 
            {
                InitPiece.Instance.SwapItem(InitPiece.Instance.LstPoint());
            } while (!InitPiece.Instance.CanEat());
        }
    }
}
