/*
 * A board tile. Awake caches the UISprite of its first child, SetImage and SetSelected change its
 * look and Id, and clicks are forwarded to InitPiece.Instance.Piece_Click with the tile itself.
 */
using UnityEngine;

public class Piece : MonoBehaviour {
	
	public int Id;
	public int X;
	public int Y;
	private UISprite sprite;
	
	private void Awake()
	{
		Transform image = this.transform.GetChild(0);
		sprite=image.gameObject.GetComponent<UISprite>();
	}
	
	// Use this for initialization	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void SetImage(int index)
	{
		if(sprite!=null)
		{
			Id=index;
			// Sprite names are index plus one, so index 0 shows sprite "1". Without a cached
			// sprite, Id is left unchanged.
			sprite.GetComponent<UIButton>().normalSprite=(index+1).ToString();
		}
	}
	
	public void SetSelected(bool selected)
	{
		if(selected==true)
		{
			this.transform.localScale=new Vector3(0.9f,0.9f,0.9f);
		}
		else
		{
			this.transform.localScale=new Vector3(1f,1f,1f);
		}
	}

	public void btn_Click()
	{	
		InitPiece.Instance.Piece_Click(this);
	}
	
	public void PlaySelectedAnim()
	{
		this.animation.CrossFade ("PieceAnim");
	}
	
	/// <summary>
	/// Object.Destroy(this) removes only this Piece component, not its GameObject.
	/// </summary>
	public void Destroy()
	{
		Object.Destroy(this);
	}
}
