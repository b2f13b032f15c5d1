/*
 * Drives the title scene. Awake loads stored high scores and fixes Globals.select, and Start picks
 * an ad unit pair from that value, shows a bottom banner and starts ShowMenu. Click handlers
 * switch which of the menu, option, skin and high-score groups is active. Difficulty and continue
 * buttons write the static GameMode.Mode and load MainGame, and skin buttons write
 * SkinMode.Modeskin. Score buttons fill two labels from the static HighScore lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuScript : MonoBehaviour {
	public static MenuScript Instance;
	
	public GameObject groupMenu;
	public GameObject groupOption;
	public GameObject groupHighScore;
	public GameObject groupSkin;
	public GameObject btnEasy;
	public GameObject btnNomal;
	public GameObject btnHard;
	public GameObject btnBack;
	public GameObject lbName;
	public GameObject lbScore;
	public GameObject btbStart;
	public UITexture bgPikachu;  
	
	public List<GameObject> skin;
	public GameObject btnNextSkin;
	public GameObject btnBackSkin;
	
	private UILabel score;
	private UILabel scoreName;
    
    public UserData Udata;
	
	public static string MY_BANNERS_AD_UNIT_ID;
    public static string MY_INTERSTISIALS_AD_UNIT_ID;
	
	private int random;
	
	private void Awake()
	{
		Instance = this;
		if(lbName!=null)
		{
			scoreName=lbName.GetComponent<UILabel>();
		}
		if(lbScore!=null)
		{
			score = lbScore.GetComponent<UILabel>();	
		}
		// LoadHighScore replaces all three HighScore lists with freshly read ones, so the easy
		// list shown below reflects storage rather than earlier in-memory entries.
		SaveData.LoadHighScore();
		if(btnHard!=null)
		{
			btnHard.transform.localScale=new Vector3(1f,1f,1f);	
		}
		if(btnEasy!=null)
		{
			btnEasy.transform.localScale = new Vector3(1f,1f,1f);
		}
		if(HighScore.lstHighScoreEasy != null && score != null && name != null)
		{
			this.LoadScore(HighScore.lstHighScoreEasy);
		}
		// Integer Random.Range excludes its upper bound, so random is 1, 2 or 3. A nonzero value
		// already in Globals.select is kept.
		random = Random.Range(1,4);
		if(Globals.select == 0)
		{
			Globals.select = random;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// Only a select value of 2 chooses the A ids; 1, 3 or any other value chooses B, so a
		// fresh random pick lands on A one time in three.
		if(Globals.select == 2)
		{
			 MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID_A";
        	 MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID_A";
		}
		else
		{
			 MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID_B";
        	 MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID_B";
		}
		 
       	 // Init is given the banner id before the banner is created; the banner is anchored
       	 // lower-centre with the BANNER size and shown immediately.
       	 Singletone<AndroidAdMobController>.instance.Init(MY_BANNERS_AD_UNIT_ID);
         GoogleMobileAdBanner banner = Singletone<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
		 banner.Show();
		StartCoroutine(ShowMenu());
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// GetKey stays true on every frame the Menu key is held, so these groups are set again
		// each frame while it is down.
		if(Input.GetKey(KeyCode.Menu))
		{
			if(groupMenu!=null)
			{
				groupMenu.SetActive(false);
			}
			if (groupSkin!=null)
			{
				groupSkin.SetActive(true);
			}
			bgPikachu.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Waits 0.5 s, plays the Pikachu sound, then waits 1.5 s more, so the option group appears
	/// about 2 s after Start when groupSkin is assigned.
	/// </summary>
	IEnumerator ShowMenu()
	{
		yield return new WaitForSeconds(0.5f);
		Sounds.Instance.PlaySoundPikachu();
		yield return new WaitForSeconds(1.5f);
		if(groupSkin!=null)
		{
			groupSkin.SetActive(false);
			bgPikachu.gameObject.SetActive(false);
			groupOption.gameObject.SetActive(true);
		}
		else
		{
			if(groupOption != null)
			{
				groupOption.SetActive(false);
			}
			if(groupSkin!=null)
			{
				groupSkin.SetActive(true);	
			}
		
			
			  // Skin arrows are shown only when at least two skins are listed.
			  if(skin.Count >=2)
			  {
				btnBackSkin.gameObject.SetActive(true);
				btnNextSkin.gameObject.SetActive(true);
			   }
			   else
			   {
				btnBackSkin.gameObject.SetActive(false);
				btnNextSkin.gameObject.SetActive(false);
			   }
				bgPikachu.gameObject.SetActive(false);
      	}
	}
	
	public void btnStart_Click()
	{
		if(groupMenu!=null)
		{
			groupMenu.SetActive(false);				
		}
		if(groupOption!=null)
		{
			groupOption.SetActive(true);
		}
		if(groupSkin!=null)
		{
			groupSkin.SetActive(false);
		}
		if(groupHighScore!=null)
		{
			groupHighScore.SetActive(false);
		}
	}
	
	public void btnBack_Click()
	{
		if(groupMenu!=null)
		{
			groupMenu.SetActive(true);
		}
		if(groupOption!=null)
		{
			groupOption.SetActive(false);
		}
		lbName.gameObject.SetActive(false);
		lbScore.gameObject.SetActive(false);
		if(groupHighScore!=null)
		{
			groupHighScore.SetActive(false);
		}
		if(groupSkin!=null)
		{
			groupSkin.SetActive(false);
		}
	}
	
	/// <summary>
	/// Mode.Continue is set only when a save file exists; otherwise the scene stays and only a
	/// debug line is logged.
	/// </summary>
	public void btnContinue_Click()
	{
		if(SaveData.HasSave())
		{
		    GameMode.Mode = Mode.Continue;
			Application.LoadLevel("MainGame");
		}
		else
		{
		   Debug.Log ("Dont have saved data");
		}
	}
	
	/// <summary>
	/// GameMode.Mode is static, so the next scene can read it. TimerCount reads it in Awake and
	/// picks 120 s for Easy, 240 s for Nomal and 360 s otherwise.
	/// </summary>
	public void btnEasy_Click()
	{
		GameMode.Mode = Mode.Easy;
		Application.LoadLevel("MainGame"); 
	}
	
	/// <summary>
	/// The skin choice goes into static SkinMode.Modeskin for later scenes, then the main menu
	/// group replaces the others.
	/// </summary>
	public void btnSkin1_Click()
	{
		SkinMode.Modeskin = Modeskin.Skin1;
		if(groupOption!=null)
		{
			groupOption.SetActive(false);
		}
		if(groupSkin!=null)
		{
			groupSkin.SetActive(false);
		}
		if(groupHighScore!=null)
		{
			groupHighScore.SetActive(false);
		}
		if(groupMenu!=null)
		{
			groupMenu.SetActive(true);
		}
		bgPikachu.gameObject.SetActive(false);
	}
	
	public void btnSkin2_Click()
	{
		SkinMode.Modeskin = Modeskin.Skin2;
		if(groupOption!=null)
		{
			groupOption.SetActive(false);
		}
		if(groupSkin!=null)
		{
			groupSkin.SetActive(false);
		}
		if(groupHighScore!=null)
		{
			groupHighScore.SetActive(false);
		}
		if(groupMenu!=null)
		{
			groupMenu.SetActive(true);
		}
		bgPikachu.gameObject.SetActive(false);
	}
	
	public void btnHard_Click()
	{
		GameMode.Mode = Mode.Hard;
		Application.LoadLevel("MainGame");
	}
	
	public void btnNomal_click()
	{
		GameMode.Mode = Mode.Nomal;
		Application.LoadLevel("MainGame");	
	}
	
	public void btnHighScore_Click()
	{
		groupMenu.SetActive(false);
		groupHighScore.SetActive(true);
		SaveData.LoadHighScore();
		this.btnEasy.transform.localScale=new Vector3(1f,1f,1f);
		this.btnNomal.transform.localScale=new Vector3(1f,1f,1f);
		this.btnHard.transform.localScale=new Vector3(1f,1f,1f);
		if(HighScore.lstHighScoreEasy != null)
		{
			this.LoadScore(HighScore.lstHighScoreEasy);
		}
	}
	
	/// <summary>
	/// The chosen tab is marked by shrinking its button to 0.8 while the other two return to 1.
	/// </summary>
	public void btnHighScoreEasy_Click()
	{
		this.btnEasy.transform.localScale = new Vector3(0.8f,0.8f,1f);
		this.btnNomal.transform.localScale = new Vector3(1f,1f,1f);
		this.btnHard.transform.localScale=new Vector3(1f,1f,1f);
		lbName.gameObject.SetActive(true);
		lbScore.gameObject.SetActive(true);
		if(HighScore.lstHighScoreEasy != null)
		{
			this.LoadScore(HighScore.lstHighScoreEasy);
        }
     }
	
	public void btnHighScoreNomal_Click()
	{
		this.btnEasy.transform.localScale = new Vector3(1f,1f,1f);
		this.btnNomal.transform.localScale = new Vector3(0.8f,0.8f,1f);
		this.btnHard.transform.localScale=new Vector3(1f,1f,1f);
		lbName.gameObject.SetActive(true);
		lbScore.gameObject.SetActive(true);
		if(HighScore.lstHighScoreNomal != null)
		{
			this.LoadScore(HighScore.lstHighScoreNomal);
		}
	}
	public void btnHighScoreHard_Click()
	{
		this.btnHard.transform.localScale=new Vector3(0.8f,0.8f,1f);
		this.btnNomal.transform.localScale = new Vector3(1f,1f,1f);
		this.btnEasy.transform.localScale = new Vector3(1f,1f,1f);
		lbName.gameObject.SetActive(true);
		lbScore.gameObject.SetActive(true);
		if(HighScore.lstHighScoreHard != null)
		{
		  this.LoadScore(HighScore.lstHighScoreHard);
        }
	}
	/// <summary>
	/// Builds two parallel columns, one line per entry, so line i of the name label matches line i
	/// of the score label. For entries (A, 90) and (B, 50) the labels get "A\nB\n" and "90\n50\n".
	/// The local score shadows the field, hence this.score.
	/// </summary>
	private void LoadScore(List<HighScore> lstHighScore)
	{
		string name = string.Empty;
		string score = string.Empty;
		
		for(int i=0; i<lstHighScore.Count; i++)
		{
			name+= lstHighScore[i].Name + "\n";
			score += lstHighScore[i].Score + "\n";
		}
		scoreName.text = name;
		this.score.text = score;
	}
	
	public void AnimStoped()
	{
		if(groupMenu!=null)
		{
			groupMenu.SetActive(true);			
		}
	}
	
	public void btnExit_Click()
	{
		Application.Quit();
	}
	
}
