/*
 * Runs a tile-matching board. It lays out a grid of Piece objects, fills an id matrix with paired
 * ids, and lets the player clear two equal pieces when min_way finds a path of up to three
 * straight segments through empty cells. Matrix has a one-cell border of -1 around the board so
 * paths may run outside the pieces; board cell (i,j) sits at Matrix[i+1,j+1] and at
 * PokemonPiece[i,j]. Awake either rebuilds a saved board through ContinueGame or builds a new one
 * through InitNewGame. Each match in Piece_Click updates Matrix, draws the path and then checks
 * for a win, reshuffling the board while no pair can be cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitPiece : MonoBehaviour
{
	/// <summary>
	/// Drives both board size in InitNewGame and the points per pair, 10 + (level - 1) * 5, so
	/// level 3 pays 20 per pair.
	/// </summary>
	public int level=1;
	/// <summary>
	/// Set in Awake so other scripts reach the single active board.
	/// </summary>
	public static InitPiece Instance = null;
	public GameObject piece;
	public GameObject pieceSkin2;
	/// <summary>
	/// Indexed [column,row] without the border; entries whose Matrix cell is -1 point at destroyed
	/// objects.
	/// </summary>
	public Piece[,] PokemonPiece;
	/// <summary>
	/// Sized (colPiece+2) x (rowPiece+2); -1 means empty, any other value is a piece id. The outer
	/// ring is always -1 so paths can pass around the board.
	/// </summary>
	public int[,] Matrix;
	public int[,] CacularMatrix;
	/// <summary>
	/// Local position of every cell, kept after its piece is destroyed so PointPosition can still
	/// place connector lines there.
	/// </summary>
	public Vector3[,] PieceLocation;	
	public int rowPiece = 8;
	public int colPiece = 16;
	/// <summary>
	/// Number of distinct ids dealt, recomputed from the grid size and capped.
	/// </summary>
	public int pokemonNum = 35;
	/// <summary>
	/// First piece of a pending pair, or null when nothing is selected.
	/// </summary>
	public Piece lastClick;
	/// <summary>
	/// Base point from which ContinueGame centres the grid.
	/// </summary>
	public float ostartLocationX = -40.0f;
	public float ostartLocationY = 30.0f;
	private float startLocationX = -490.0f;
	private float startLocationY = 200.0f;
	/// <summary>
	/// Spacing between cells; ofsetY is negative so higher row numbers sit lower on screen.
	/// </summary>
	public float ofsetX = 65.0f;
	public float ofsetY = -70.0f;
	/// <summary>
	/// Pool holding each id four times, from which NewGame draws extra pairs.
	/// </summary>
	public List<int> LimitPokemon = new List<int>();
	/// <summary>
	/// Free cells as flat indexes j*colPiece+i, drawn without repetition by NewGame.
	/// </summary>
	public List<int> AutoRand = new List<int>();
	/// <summary>
	/// Corners of the path most recently found by min_way, in board coordinates where -1, colPiece
	/// and rowPiece denote border cells.
	/// </summary>
	private List<Point> lstLinePoint = new List<Point>();
	/// <summary>
	/// Empty cells reached in a straight line from the first tile during min_way, in bordered
	/// Matrix coordinates.
	/// </summary>
	private List<Point> numone = new List<Point>();
	/// <summary>
	/// Empty cells reached in a straight line from the second tile during min_way.
	/// </summary>
	private List<Point> numtwo = new List<Point>();
	/// <summary>
	/// Piece size plus padding is how far PointPosition pushes a border point out from the edge
	/// cell.
	/// </summary>
	public int currentPaddingSize = 0;
	public int currentPieceSize = 69;
	public bool isWin;
	public UIPanel SaveScore;
	public UIPanel GameOver;
	public GameObject finishImage;
	public GameObject finishLabel;
	public GameObject moneyLabel;
	public GameObject levelLabel;
	public GameObject goFind;
	public GameObject goReset;
	public GameObject prbLine;
	public GameObject finishLevel;
	public GameObject showTime;
	public UILabel Money;
	public UILabel LblLevel;
	private UILabel lbMoney;
	public UILabel lblMucdo;
	public UILabel lblMoneyLevel;
	public UILabel lbBonus;
	public GameObject lbHighScoreName;
	private UILabel lbName;
	//Lay diem truoc khi qua man
	private int ScoreLevelCurrent;
	//Lay So diem cuoi cung
	private int TotalScore;
	
	private UILabel lbLevel;
	private int currentMoney;
	private CountdownButton cdFind;
	private CountdownButton cdReset;
	
	
	/// <summary>
	/// The labels and countdown buttons are cached before the board is built because ContinueGame
	/// and InitNewGame write to them.
	/// </summary>
	void Awake(){
		Instance=this;
		AndroidAdMobController.instance.SetInterstisialsUnitID(MenuScript.MY_INTERSTISIALS_AD_UNIT_ID);
		AndroidAdMobController.instance.StartInterstitialAd();

		if(moneyLabel!=null){
			lbMoney=moneyLabel.GetComponent<UILabel>();
		}
		if(lbHighScoreName!=null){
			lbName=lbHighScoreName.GetComponent<UILabel>();
		}
		if(levelLabel!=null){
			lbLevel=levelLabel.GetComponent<UILabel>();
		}
		if(goFind!=null){
			cdFind=goFind.GetComponent<CountdownButton>();
		}
		if(goReset!=null){
			cdReset=goReset.GetComponent<CountdownButton>();
		}

		if(GameMode.Mode==Mode.Continue){
			ContinueGame();
		}else{
			InitNewGame();
		}
	}
	void Start () {
			
	}
	
	void Update () {
		
	}
	
	public void ContinueGame(){
		// Rebuilds the board from the saved UserData: mode, score, level, timer, countdowns, grid
		// size and Matrix are restored, then each cell gets a fresh object carrying its saved X, Y
		// and Id.
		UserData ud = SaveData.Load ();
		if(ud.ModeEasy){
			GameMode.Mode=Mode.Easy;
		}else{
			GameMode.Mode=Mode.Hard;
		}
		//Clear data
		foreach (Transform child in transform) {
			Destroy(child.gameObject);
		}
		currentMoney=ud.Coint;
		level=ud.Level;
		if(lbLevel!=null){lbLevel.text="Level: "+level;}
		if(lbMoney!=null) { lbMoney.text=currentMoney.ToString();}

		isWin=false;
		
		TimerCount.Instance.SetTime(ud.Time);
		TimerCount.Instance.Pause=false;
		rowPiece=ud.Row;
		colPiece=ud.Col;
		if(ud.SearchTime>0){
			cdFind.startTime=ud.SearchTime;
		}
		if(ud.ResetTime>0){
			cdReset.startTime=ud.ResetTime;
		}
		// Fewer rows means larger pieces: 6 rows gives a scale of 1 + 2/8 = 1.25.
		transform.localScale=new Vector3(1 + (8 - rowPiece) / 8f, 1 + (8 - rowPiece) / 8f, 0);
		// An odd cell count would leave one tile without a partner, so one column is dropped.
		if(rowPiece * colPiece % 2 ==1){colPiece=colPiece-1;}
		// Integer division centres the grid: 12 columns gives 11/2 = 5, so startLocationX = -40 -
		// 5*65 = -365; 6 rows gives startLocationY = 30 - 2*(-70) = 170.
		startLocationX=ostartLocationX-((colPiece-1)/2)*ofsetX;
		startLocationY=ostartLocationY-((rowPiece-1)/2)*ofsetY;	
		pokemonNum = colPiece * rowPiece / 3;		
		if(pokemonNum>35){pokemonNum=35;}
		Matrix=ud.Matrix;
		// Two cleared cells (those LstPoint leaves out) are one pair joined on this level, worth
		// 10 + (level - 1) * 5, so the level began with the rest of the saved score.
		ScoreLevelCurrent=currentMoney-(colPiece*rowPiece-LstPoint().Count)/2*(10+(level-1)*5);
		// These arrays have no border, while the restored Matrix keeps its border.
		PokemonPiece = new Piece[colPiece,rowPiece];	
		PieceLocation = new Vector3[colPiece,rowPiece];
		// Both skin branches run the same steps; the Skin2 branch also sets sprite depth.
		if(SkinMode.Modeskin == Modeskin.Skin1){
		//Khoi tao lai vi tri cua khong dan
		for (int j=0;j<rowPiece;j++){
			// Rows run top to bottom and columns right to left, and every cell gets an object,
			// including cells already cleared.
			for (int i=colPiece-1;i>=0;i--){
				GameObject go = (GameObject)Instantiate(piece, transform.position, transform.rotation);
				go.transform.parent=transform;
				go.transform.localPosition=new Vector3(startLocationX+i*ofsetX,startLocationY+j*ofsetY,0);
				go.transform.localScale=new Vector3(1,1,1);
				Piece pi= go.GetComponent<Piece>();
				//Lay vi tri cu cua cac khoi da luu
				pi.X=ud.PokePiece[i,j].X;
				pi.Y=ud.PokePiece[i,j].Y;
				//lay ID cu cua cac khoi da luu
				pi.Id=ud.PokePiece[i,j].Id;
				PokemonPiece[i,j]=pi;
				PieceLocation[i,j]=go.transform.localPosition;
			}
		}
		// A second pass destroys the objects whose saved Matrix cell is -1 and shows the saved id
		// on the others.
		for (int i=0;i<colPiece;i++){
			for (int j=0;j<rowPiece;j++){
				if(Matrix[i+1,j+1]!=-1){
					PokemonPiece[i,j].SetImage(Matrix[i+1,j+1]);
				}else{
					Destroy(PokemonPiece[i,j].gameObject);
				}
			}
		}
		}else{
			//Khoi tao lai vi tri cua khong dan
			for (int j=0;j<rowPiece;j++){
				for (int i=colPiece-1;i>=0;i--){
					GameObject go = (GameObject)Instantiate(pieceSkin2, transform.position, transform.rotation);
					go.transform.parent=transform;
					// Depth 51 + j + i draws cells further right or lower above their neighbours.
					go.transform.FindChild("Image").GetComponent<UISprite>().depth = 51 + j + i;
					go.transform.localPosition=new Vector3(startLocationX+i*ofsetX,startLocationY+j*ofsetY,0);
					go.transform.localScale=new Vector3(1,1,1);
					Piece pi= go.GetComponent<Piece>();
					//Lay vi tri cu cua cac khoi da luu
					pi.X=ud.PokePiece[i,j].X;
					pi.Y=ud.PokePiece[i,j].Y;
					//lay ID cu cua cac khoi da luu
					pi.Id=ud.PokePiece[i,j].Id;
					PokemonPiece[i,j]=pi;
					PieceLocation[i,j]=go.transform.localPosition;
				}
			}
			for (int i=0;i<colPiece;i++){
				for (int j=0;j<rowPiece;j++){
					if(Matrix[i+1,j+1]!=-1){
						PokemonPiece[i,j].SetImage(Matrix[i+1,j+1]);
					}else{
						Destroy(PokemonPiece[i,j].gameObject);
					}
				}
			}
		}
	}
	
	public void InitNewGame(){
		// Starts a level: it hides the finish panel, sets the score baseline, sizes the grid for
		// the mode and level, deals ids and saves at once so Continue can resume this board.
		finishLevel.gameObject.SetActive(false);
		showTime.gameObject.SetActive(true);
		foreach (Transform child in transform) {
			   Destroy(child.gameObject);
		}
		// Level 1 starts from zero; later levels take their baseline from Money, which FinishGame
		// set to the previous total plus bonus.
		if(level==1){
			currentMoney = 0;	
			ScoreLevelCurrent=0;
		}else{
			//Lay diem kinh nghiem khi qua man
			ScoreLevelCurrent=int.Parse(Money.text);
		}
		if(lbLevel!=null){lbLevel.text="Level: "+level;}
		if(lbMoney!=null) { lbMoney.text=currentMoney.ToString();}
		
		
		isWin=false;
		TimerCount.Instance.ResetTime(level);

		TimerCount.Instance.Pause=false;
        // Hard is always 13 x 6 with 30 ids. Easy grows with level: level 1 gives 5 x 4 and 20/3 =
        // 6 ids. The remaining mode starts at 8 x 6 with 16 ids. All are capped at 13 x 6.
        if(GameMode.Mode==Mode.Hard){
			colPiece=13;
			rowPiece=6;
			transform.localScale=new Vector3(1.3f,1.3f,1);
			pokemonNum = 30;
			startLocationX=-385.0f;		
			startLocationY=140f;			
		}else if(GameMode.Mode==Mode.Easy){
			colPiece=4+level;
			if(colPiece>13){colPiece=13;}
			rowPiece=3+level;
			if(rowPiece>6){rowPiece=6;}
			transform.localScale=new Vector3(1 + (8 - rowPiece) / 8f, 1 + (8 - rowPiece) / 8f, 0);
			if(rowPiece * colPiece % 2 ==1){colPiece=colPiece-1;}
			startLocationX=0-((colPiece-1)/2)*ofsetX;
			startLocationY=ostartLocationY-40-((rowPiece-1)/2)*ofsetY;	
			pokemonNum = colPiece * rowPiece / 3;		
			if(pokemonNum>30){pokemonNum=30;}
		}else{
			colPiece=7+level;
			if(colPiece>13){colPiece=13;}
 			rowPiece=5+level;
			if(rowPiece>6){rowPiece=6;}
			transform.localScale=new Vector3(1 + (8 - rowPiece) / 8f, 1 + (8 - rowPiece) / 8f, 0);
			if(rowPiece * colPiece % 2 ==1){colPiece=colPiece-1;}
			startLocationX=0-((colPiece-1)/2)*ofsetX;
			startLocationY=10-((rowPiece-1)/2)*ofsetY;	
			pokemonNum = colPiece * rowPiece / 3;		
			if(pokemonNum>30){pokemonNum=30;}
		}
		Matrix=new int[colPiece+2,rowPiece+2];
		CacularMatrix=new int[colPiece+2,rowPiece+2];
		PokemonPiece = new Piece[colPiece,rowPiece];	
		PieceLocation = new Vector3[colPiece,rowPiece];
		if(SkinMode.Modeskin == Modeskin.Skin1){
			InitPokemon();
		} else {
			InitPokemonSkin2();
		}
		// On a freshly dealt board this returns false, but the call also reshuffles until a pair
		// is clearable.
		if(checkFinish()){
			FinishGame();
		}

		UserData currentData = GetData();
		SaveData.Save(currentData);
	}
	
	private void InitPokemon(){
		// Creates one object per cell with its own X and Y, then deals ids with NewGame, repeating
		// while HasItemToEat reports no clearable pair, and finally shows each cell's id from
		// Matrix.
		for (int j=0;j<rowPiece;j++){
				for (int i=colPiece-1;i>=0;i--){
					GameObject go = (GameObject)Instantiate(piece, transform.position, transform.rotation);
					go.transform.parent=transform;
					go.transform.localPosition=new Vector3(startLocationX+i*ofsetX,startLocationY+j*ofsetY,0);
					go.transform.localScale=new Vector3(1,1,1);
					Piece pi= go.GetComponent<Piece>();
					pi.X=i;pi.Y=j;
					PokemonPiece[i,j]=pi;
					PieceLocation[i,j] =go.transform.localPosition;
				}
			}
			do{
				NewGame();
			}while(!HasItemToEat());
			
			for (int i=0;i<colPiece;i++){
				for (int j=0;j<rowPiece;j++){
					PokemonPiece[i,j].SetImage(Matrix[i+1,j+1]);
				}
			}
	}

	private void InitPokemonSkin2() {
		// Same as InitPokemon but with the Skin2 prefab and layered sprite depth.
		for (int j = 0; j < rowPiece; j++){
			for (int i = colPiece - 1; i >= 0; i--){
				GameObject go = (GameObject) Instantiate(pieceSkin2, transform.position, transform.rotation);
				go.transform.parent = transform;
				go.transform.FindChild("Image").GetComponent<UISprite>().depth = 51 + j + i;
				go.transform.localPosition = new Vector3(startLocationX + i * ofsetX, startLocationY + j * ofsetY, 0);
				go.transform.localScale = new Vector3(1, 1, 1);
				Piece pi = go.GetComponent<Piece>();
				pi.X = i;
				pi.Y = j;
				PokemonPiece[i, j] = pi;
				PieceLocation[i, j] = go.transform.localPosition;
			}
		}
			do{
				NewGame();
			}while(!HasItemToEat());

		for (int i = 0; i < colPiece; i++){
			for (int j = 0; j < rowPiece; j++){
				PokemonPiece[i, j].SetImage(Matrix[i + 1, j + 1]);
			}
		}
	}
	private void Clear(){
		// Resets the dealing state. Every cell index goes back into AutoRand, the whole of Matrix
		// including the border becomes -1, and LimitPokemon is refilled: with 6 ids it holds
		// 0,0,0,0,1,1,1,1 and so on up to 5.
		AutoRand.Clear();
		LimitPokemon.Clear();
		for(int j=0;j<rowPiece;j++){
			for(int i=0;i<colPiece;i++){
				AutoRand.Add(j*colPiece+i);
			}			
		}
		
		for(int j=0;j<rowPiece+2;j++){
			for(int i=0;i<colPiece+2;i++){
				Matrix[i,j]=-1;
			}			
		}

		for(int i=0;i<pokemonNum*4;i++){
			LimitPokemon.Add(i/4);
		}
		
	}
	
	public void NewGame(){
		// The first loop places every id 0..pokemonNum-1 once as a pair, so each id appears. The
		// second loop fills the remaining cells two at a time with ids drawn from LimitPokemon.
		Clear();
		for (int i=0;i<pokemonNum;i++){
		
			int index = UnityEngine.Random.Range(0,AutoRand.Count-1);
			// A flat index k maps to column k % colPiece and row k / colPiece, shifted by one for
			// the border: with 5 columns, k = 7 lands in Matrix[3,2].
			Matrix[(AutoRand[index])%colPiece+1,(AutoRand[index])/colPiece+1]=i;
			AutoRand.RemoveAt(index);
			
			index = UnityEngine.Random.Range(0,AutoRand.Count-1);
			Matrix[(AutoRand[index])%colPiece+1,(AutoRand[index])/colPiece+1]=i;
			AutoRand.RemoveAt(index);			
			
		}
		// Cells are removed two at a time, so an even cell count stays even. The loop ends when
		// either the free cells or the id pool runs out.
		while(AutoRand.Count>0 && LimitPokemon.Count>0){
			int index1 = UnityEngine.Random.Range(0,LimitPokemon.Count-1);
			int index2 = UnityEngine.Random.Range(0,AutoRand.Count-1);			
			Matrix[AutoRand[index2]%colPiece+1,(AutoRand[index2])/colPiece+1]=LimitPokemon[index1];
			AutoRand.RemoveAt(index2);
			
			index2 = UnityEngine.Random.Range(0,AutoRand.Count-1);
			Matrix[AutoRand[index2]%colPiece+1,(AutoRand[index2])/colPiece+1]=LimitPokemon[index1];
			AutoRand.RemoveAt(index2);
			LimitPokemon.RemoveAt(index1);
		}
	}
	
	public  void HavePoint(int x1,int y1,int x2,int y2){
		// Takes board coordinates and marks both cells empty, which later path searches and
		// checkFinish rely on.
		Matrix[x1+1,y1+1] = Matrix[x2+1,y2+1]=-1;
	}
	
	public void Piece_Click (Piece sender)
	{
		// The first click selects a piece. Clicking the same cell again does nothing. A different
		// id clears both selections.
		if(lastClick==null){
			lastClick=sender;lastClick.SetSelected(true);
		}else{
			if(lastClick.X!=sender.X || lastClick.Y!=sender.Y){
				if(lastClick.Id!=sender.Id){
					lastClick.SetSelected(false);
					lastClick=sender;
					lastClick.SetSelected(false);
					lastClick=null;
				}else if(min_way(lastClick.X,lastClick.Y,sender.X,sender.Y)){
					
					// Adds the pair's points, empties the two cells in Matrix and keeps both
					// pieces highlighted until DestroyPiece removes them.
					currentMoney=currentMoney+10+(level-1)*5;
					if(lbMoney!=null){lbMoney.text=currentMoney.ToString();}
					HavePoint(lastClick.X,lastClick.Y,sender.X,sender.Y);
					sender.SetSelected(true);
					StartCoroutine(DestroyPiece(lastClick,sender));
					// Must run before checkFinish, whose own min_way calls clear lstLinePoint and
					// overwrite it.
					DrawEatLine();
					lastClick = null;
					if(checkFinish()){
						FinishGame();
					}
				}else{
					//Change new Last click
					lastClick.SetSelected(false);
					lastClick=null;
				}
			}
		}
					
		
	}

	IEnumerator DestroyPiece(Piece lastClick,Piece sender) {
		// The delay matches the 0.25 s life of the connector lines, so the pair vanishes with its
		// line. The sound is skipped when the timer camera's AudioSource is muted.
		yield return new WaitForSeconds(0.25f);
		Destroy(lastClick.gameObject);
		Destroy(sender.gameObject);
		if (!TimerCount.Instance.camera.GetComponent<AudioSource>().mute) {
			Sounds.Instance.PlaySoundDestroy();
		}
	}
	
	public bool HasItemToEat(){
		// Tests every pair of occupied cells for an equal Id and a path, returning on the first
		// hit. When none is found it shuffles the remaining ids and returns false, so callers loop
		// until a pair exists. The border is always -1, so only board cells are collected.
		List<Point> lstPoint=new List<Point>();		
		for(int j=0;j<rowPiece+2;j++){
			for(int i=0;i<colPiece+2;i++){
				if(Matrix[i,j]!=-1){
					lstPoint.Add(new Point(i,j));
				}
			}			
		}
		for(int i=0;i<lstPoint.Count-1;i++){
			for(int j=i+1;j<lstPoint.Count;j++){
				Piece p1=PokemonPiece[lstPoint[i].X-1,lstPoint[i].Y-1];
				Piece p2=PokemonPiece[lstPoint[j].X-1,lstPoint[j].Y-1];
				if(p1.Id==p2.Id && min_way(p1.X,p1.Y,p2.X,p2.Y)){
					return true;
				}
			}		
		}
		SwapItem(lstPoint);
		return false;
	}

	public List<Point> LstPoint(){
		// Occupied cells in bordered coordinates. ContinueGame uses its count to find how many
		// cells were cleared.
		List<Point> lstPoint=new List<Point>();		
		for(int j=0;j<rowPiece+2;j++){
			for(int i=0;i<colPiece+2;i++){
				if(Matrix[i,j]!=-1){
					lstPoint.Add(new Point(i,j));
				}
			}			
		}
		return lstPoint;
	}
	public bool CanEat(){
		// The same pair search as HasItemToEat but without shuffling, so the board is left
		// unchanged.
		List<Point> lstPoint=LstPoint();
		for(int i=0;i<lstPoint.Count-1;i++){
			for(int j=i+1;j<lstPoint.Count;j++){
				Piece p1=PokemonPiece[lstPoint[i].X-1,lstPoint[i].Y-1];
				Piece p2=PokemonPiece[lstPoint[j].X-1,lstPoint[j].Y-1];
				if(p1.Id==p2.Id && min_way(p1.X,p1.Y,p2.X,p2.Y)){
					return true;
				}
			}		
		}
		return false;
	}
	
	public bool checkFinish(){
		// The flag turns true as soon as any occupied cell is found. An empty board sets isWin and
		// returns true.
		bool isFinish=false;
		for(int j=0;j<rowPiece+2;j++){
			for(int i=0;i<colPiece+2;i++){
				if(Matrix[i,j]!=-1){
					isFinish=true;
				}
			}
		}
		if(isFinish == false){
			isWin=true;
			return true;
		}else{
			// Otherwise the board is reshuffled until some pair can be cleared.
			while(!HasItemToEat()){}
			return false;
		}	
	}
	
	public void FinishGame(){
		// For a win, the time bonus rises with TimerCount.Instance.minute; in Hard, minute 3 gives
		// 30.
		if(isWin){
			showTime.gameObject.SetActive(false);
			StartCoroutine(showFinishLevel());
			lblMucdo.text=GameMode.Mode.ToString();
			LblLevel.text=level.ToString();
			if(GameMode.Mode==Mode.Easy){
				if(TimerCount.Instance.minute>=2){
					lbBonus.text="40";
				}else if(TimerCount.Instance.minute <2 && TimerCount.Instance.minute >=1){
					lbBonus.text="20";
				}else{
					lbBonus.text="10";
				}
			} else if (GameMode.Mode == Mode.Nomal) {
				if (TimerCount.Instance.minute >= 5) {
					lbBonus.text = "60";
				} else if (TimerCount.Instance.minute < 5 && TimerCount.Instance.minute >= 4) {
					lbBonus.text = "40";
				} else if (TimerCount.Instance.minute < 4 && TimerCount.Instance.minute >= 2) {
					lbBonus.text = "20";
				} else {
					lbBonus.text = "10";
				}
			} else if(GameMode.Mode==Mode.Hard){
				if(TimerCount.Instance.minute >=6){
					lbBonus.text="100";
				}else if(TimerCount.Instance.minute <6 && TimerCount.Instance.minute >=4){
					lbBonus.text="60";
				}else if(TimerCount.Instance.minute <4 && TimerCount.Instance.minute >=2){
					lbBonus.text="30";
				}else{
					lbBonus.text="10";
				}
			}
			// Points earned on this level are the label score minus the baseline. With a baseline
			// of 100, a label of 220 and a bonus of 30, the level shows 120 and the total becomes
			// 250.
			var currentCoint = int.Parse(moneyLabel.GetComponent<UILabel>().text) - ScoreLevelCurrent;
			lblMoneyLevel.text=currentCoint.ToString();
			// When the board is not won, the score is recorded as Guest with the flag
			// SaveHighScore passes for Easy, the timer stops and the save-score panel appears.
			TotalScore =int.Parse(moneyLabel.GetComponent<UILabel>().text)+int.Parse(lbBonus.text);
			Money.text = TotalScore.ToString();
			currentMoney=TotalScore;
		}else{
			//Save Highscore
			SaveData.SaveHighScore(new HighScore(){Name="Guest",Score=currentMoney},true);
			//Stop time
			TimerCount.Instance.Pause=true;
			//SetText lable finish
			SaveScore.alpha = 1f;
		}
		
	}

	IEnumerator showFinishLevel(){
		// The finish panel appears one second after the win, leaving time for the last pair to
		// disappear.
		yield return new WaitForSeconds(1f);
		finishLevel.gameObject.SetActive(true);
		showTime.gameObject.SetActive(false);
	}
	//Khi man hinh tro choi ket thuc
	//Click continue
	public void btnNext_Click(){
		// A higher level gives a bigger grid and more points per pair in Easy and the other
		// growing mode.
		level++;
		InitNewGame();
	}
	//Click Return
	public void btnReturn_Click(){
		// Level is reset before scene index 1 is loaded.
		level=1;
		Application.LoadLevel (1);
	}
	//Click Exit
	public void btnExit_Click(){
			Application.LoadLevel("Menu");
	}	
	
	//Khi het thoi gian
	public void TimeIsOut(){
		// Showing the save-score panel and pausing the timer is all that happens when time runs
		// out; the board stays as it is.
		SaveScore.alpha =1f;
		TimerCount.Instance.Pause=true;
	}
	
	//Save Highscore
	public void SaveHighScore(){
		// The saved game is deleted first, so Continue cannot resume a finished run.
		SaveData.DeleteSave();
		TimerCount.Instance.Pause=true;
		HighScore hs = new HighScore();
		hs.Name = lbName.text;
		hs.Score=currentMoney;
		bool easy=false;
		if(GameMode.Mode==Mode.Easy){
			easy=true;
		}
		
		SaveData.SaveHighScore(hs,easy);
	}
	
	//Tron
	public void SwapItem(List<Point> lstPoint){
		// Each occupied cell swaps its id with another randomly chosen occupied cell. The ids are
		// only moved around, so every id keeps its count and pairs stay complete.
		for(int i=0;i<lstPoint.Count;i++){
			int index = UnityEngine.Random.Range(0,lstPoint.Count-1);
			if(index != i){
				Piece p1=PokemonPiece[lstPoint[i].X-1,lstPoint[i].Y-1];
				Piece p2=PokemonPiece[lstPoint[index].X-1,lstPoint[index].Y-1];
				Swap(p1,p2);
			}
		}
	}
	
	public void Swap(Piece source , Piece target){
		// Matrix is written from each piece's Id after SetImage, so both stay in step.
		int temp = source.Id;
		source.SetImage(target.Id);
		target.SetImage(temp);
		Matrix[source.X+1,source.Y+1] = source.Id;
		Matrix[target.X+1,target.Y+1] = target.Id;
	}

	//Get the current profile save
	public UserData GetData(){
		// Snapshot used by SaveData; elapsed time and countdowns are truncated to whole seconds.
		UserData currentData = new UserData();
		currentData.Row=rowPiece;
		currentData.Col=colPiece;
		currentData.Level=level;
		currentData.Coint=currentMoney;
		currentData.Time=(int)TimerCount.Instance.currentTime;
		currentData.PokemonPiece=PokemonPiece;
		currentData.Matrix=Matrix;
		currentData.SearchTime=(int)(cdFind.currentTime);
		currentData.ResetTime=(int)(cdReset.currentTime);
		if(GameMode.Mode==Mode.Easy){
			currentData.ModeEasy=true;
		}else{
			currentData.ModeEasy=false;
		}
		return currentData;
	}
	
	internal void SearchPiece()
	{
		// Hint: animates the first clearable pair found. If there is none, the board is reshuffled
		// until one exists, without animating it.
		List<Point> lstPoint=LstPoint();
		for(int i=0;i<lstPoint.Count-1;i++){
			for(int j=i+1;j<lstPoint.Count;j++){
				Piece p1=PokemonPiece[lstPoint[i].X-1,lstPoint[i].Y-1];
				Piece p2=PokemonPiece[lstPoint[j].X-1,lstPoint[j].Y-1];
				if(p1.Id==p2.Id && min_way(p1.X,p1.Y,p2.X,p2.Y)){
					p1.PlaySelectedAnim();
					p2.PlaySelectedAnim();
					return;
				}
			}		
		}
		while(!HasItemToEat()){}
	}


	public bool min_way(int X1, int Y1, int X2, int Y2){
		//Clear lst line
		X1++;Y1++;X2++;Y2++;
		lstLinePoint.Clear();
		numone.Clear();
		numtwo.Clear();
		int[,] arr_check = new int[colPiece+2,rowPiece+2];
		for(int j=0;j<rowPiece+2;j++){
			for(int i=0;i<colPiece+2;i++){
				arr_check[i,j]=0;				
			}
		}
		// Phase 1 marks each empty cell with its distance i and stops a direction at the first
		// occupied cell or the border. The target test comes before the emptiness test, so the
		// occupied second tile can still be reached: padded (1,1) to (1,4) succeeds at i = 3 going
		// down.
		bool can_x1 = true;
		bool can_y1 = true;
		bool can_x2 = true;
		bool can_y2 = true;
		//Region 1
		for(int i=1; i<colPiece+1;i++){
			if(can_x1){
				if(X1-i>=0){
					if(X1-i==X2 && Y1 == Y2){
						Debug.Log("Region 1- Trai: ("+(X1-1)+","+(Y1-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}	
					if(Matrix[X1-i,Y1]<0){
						arr_check[X1-i,Y1]=i;
						numone.Add(new Point(X1-i,Y1));
					}else{
						can_x1 =false;
					}
				}else{
					can_x1 =false;
				}
			}
			
			if(can_x2){
				if(X1+i<=colPiece+1){
					if(X1+i==X2 && Y1 == Y2){
						Debug.Log("Region 1- Phai: ("+(X1-1)+","+(Y1-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}	
					if(Matrix[X1+i,Y1]<0){
						arr_check[X1+i,Y1]=i;
						numone.Add(new Point(X1+i,Y1));
					}else{
						can_x2 =false;
					}
				}else{
					can_x2 =false;
				}
			}
			if(can_y1){
				if(Y1-i>=0){
					if(X1==X2 && Y1-i == Y2){
						Debug.Log("Region 1- len: ("+(X1-1)+","+(Y1-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}	
					if(Matrix[X1,Y1-i]<0){
						arr_check[X1,Y1-i]=i;
						numone.Add(new Point(X1,Y1-i));
					}else{
						can_y1 =false;
					}
				}else{
					can_y1 =false;
				}
			}
			if(can_y2){
				if(Y1+i<=rowPiece+1){
					if(X1==X2 && Y1+i == Y2){
						Debug.Log("Region 1- xuong: ("+(X1-1)+","+(Y1-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}	
					if(Matrix[X1,Y1+i]<0){
						arr_check[X1,Y1+i]=i;
						numone.Add(new Point(X1,Y1+i));
					}else{
						can_y2 =false;
					}
				}else{
					can_y2 =false;
				}
			}
			if(!can_x1 && !can_x2 && !can_y1 && !can_y2){
				break;
			}
		}
		//Reion2
		can_x1 = true;
		// Phase 2 returns an L-shaped path when it steps onto a cell marked positive by phase 1.
		// Cells it reaches are marked -1 and collected in numtwo.
		can_y1 = true;
		can_x2 = true;
		can_y2 = true;
		for(int i=1; i<colPiece+1;i++){
			if(can_x1){
				if(X2-i>=0){
					if(arr_check[X2-i,Y2]>0){
						Debug.Log("Region 1- Trai: ("+(X1-1)+","+(Y1-1)+"), ("+(X2-i-1)+","+(Y2-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2-i-1,Y2-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}
					if(Matrix[X2-i,Y2]<0){
							arr_check[X2-i,Y2]=-1;
							numtwo.Add(new Point(X2-i,Y2));	
					}else{
						can_x1 =false;
					}
				}else{
					can_x1 =false;
				}
			}
			
				if(can_x2){
				if(X2+i<=colPiece+1){
					if(arr_check[X2+1,Y2]>0){
						Debug.Log("Region 1- Trai: ("+(X1-1)+","+(Y1-1)+"), ("+(X2)+","+(Y2-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2,Y2-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}
					if(Matrix[X2+i,Y2]<0){
							arr_check[X2+i,Y2]=-1;
							numtwo.Add(new Point(X2+i,Y2));	
					}else{
						can_x2 =false;
					}
				}else{
					can_x2 =false;
				}
			}
			if(can_y1){
				if(Y2-i>=0){
					if(arr_check[X2,Y2-i]>0){
						Debug.Log("Region 1- Trai: ("+(X1-1)+","+(Y1-1)+"), ("+(X2-1)+","+(Y2-i-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2-1,Y2-i-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}
					if(Matrix[X2,Y2-i]<0){
							arr_check[X2,Y2-i]=-1;
							numtwo.Add(new Point(X2,Y2-i));	
					}else{
						can_y1 =false;
					}
				}else{
					can_y1 =false;
				}
			}
			if(can_y2){
				if(Y2+i<=rowPiece+1){
					if(arr_check[X2,Y2+1]>0){
						Debug.Log("Region 1- Trai: ("+(X1-1)+","+(Y1-1)+"), ("+(X2-1)+","+(Y2)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(X2-1,Y2));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;
					}
					if(Matrix[X2,Y2+i]<0){
							arr_check[X2,Y2+i]=-1;
							numtwo.Add(new Point(X2,Y2+i));	
					}else{
						can_y2 =false;
					}
				}else{
					can_y2 =false;
				}
			}
			if(!can_x1 && !can_x2 && !can_y1 && !can_y2){
				break;
			}
		}
		//Reion3
		foreach (var item in numone){
			foreach (var item2 in numtwo){
				if(item.X == item2.X){
					int _y1=item.Y > item2.Y? item2.Y : item.Y;
					int _y2=item.Y < item2.Y? item2.Y : item.Y;
					bool canChange=true;
					for (int j=_y1; j<=_y2;j++){
						if(Matrix[item.X,j]!=-1){
							canChange=false;
							break;
						}
					}
					if(canChange){
						Debug.Log("Region 3-1: ("+(X1-1)+","+(Y1-1)+"), ("+(item.X-1)+","+(item.Y-1)+"), ("+(item2.X-1)+","+(item2.Y-1)+"), ("+(X2-1)+","+(Y2-1)+")");
						lstLinePoint.Add(new Point(X1-1,Y1-1));
						lstLinePoint.Add(new Point(item.X-1,item.Y-1));
						lstLinePoint.Add(new Point(item2.X-1,item2.Y-1));
						lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;}
				}else if(item.Y == item2.Y){
					int _x1 = item.X > item2.X? item2.X : item.X;
					int _x2 = item.X < item2.X? item2.X : item.X;
					bool canChange = true;
					for(int j=_x1; j<=_x2;j++){
						if(Matrix[j,item.Y]!=-1){
							canChange=false;
							break;
						}
					}
					if(canChange){Debug.Log("Region 3-2: ("+(X1-1)+","+(Y1-1)+"), ("+(item.X-1)+","+(item.Y-1)+"), ("+(item2.X-1)+","+(item2.Y-1)+"), ("+(X2-1)+","+(Y2-1)+")");
					lstLinePoint.Add(new Point(X1-1,Y1-1));
					lstLinePoint.Add(new Point(item.X-1,item.Y-1));
					lstLinePoint.Add(new Point(item2.X-1,item2.Y-1));
					lstLinePoint.Add(new Point(X2-1,Y2-1));
						return true;}
				}
			}			
		}
		
		return false;
	}
	
	private void DrawEatLine ()
	{
		// Draws one segment per pair of consecutive corners: two points give one line and four
		// give three.
		for (int i = 0; i < lstLinePoint.Count-1; i++) {
			StartCoroutine(DrawLine(lstLinePoint[i], lstLinePoint[i+1]));
		}
	}
	
	IEnumerator DrawLine (Point pointStart, Point pointFinish) {
		// The line sprite sits at the segment midpoint with its height set to the segment length.
		// It is turned 90° when the X values differ, so horizontal segments lie flat.
		// PieceLocation holds local positions, so localPosition is what places it.
		Vector3 posStart = PointPosition(pointStart);
		Vector3 posFinish = PointPosition(pointFinish);
		Vector3 average = new Vector3((posStart.x + posFinish.x) / 2, 
			(posStart.y + posFinish.y) / 2, 0);
		GameObject go = (GameObject)Instantiate(prbLine, average, Quaternion.identity);
		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = average;
		go.GetComponent<UISprite>().height = (int)Vector3.Distance(posStart, posFinish);
		if (pointStart.X != pointFinish.X) {
			go.transform.localEulerAngles = new Vector3(0 ,0 ,90);
		}
		yield return new WaitForSeconds(0.25f);
		Destroy (go);
	}
	
	private Vector3 PointPosition (Point point) {
		// Cells inside the board return their stored position. A border point takes the nearest
		// edge cell and moves one piece size plus padding outward: (-1,2) becomes
		// PieceLocation[0,2] plus (-69,0), and Y = -1 moves up because rows go downward.
		if (point.X > -1 && point.X < colPiece && point.Y > -1 && point.Y < rowPiece) {
			return PieceLocation [point.X, point.Y];
		} else {
			int _x, _y;
			_x = point.X;
			_y = point.Y;
			float x = 0, y = 0;
			if (point.X == -1) {
				_x = 0;
				x = -(currentPieceSize + currentPaddingSize);
			}
			if (point.Y == -1) {
				_y = 0;
				y = (currentPieceSize + currentPaddingSize);
			}
			if (point.X == colPiece) {
				_x = colPiece - 1;
				x = (currentPieceSize + currentPaddingSize);
			}
			if (point.Y == rowPiece) {
				_y = rowPiece - 1;
				y = -(currentPieceSize + currentPaddingSize);
			}	
			return PieceLocation [_x, _y] + new Vector3(x, y, 0);
		}
	}
	
	
	

}
