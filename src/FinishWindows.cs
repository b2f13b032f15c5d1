/*
 * Answers a save-score prompt: both choices hide SaveScore and show GameOver, and yes first calls
 * SaveHighScore.
 */
using UnityEngine;

public class FinishWindows : MonoBehaviour {
	
	public void btnYes_Click()
	{
		InitPiece.Instance.SaveHighScore();
		
		InitPiece.Instance.SaveScore.alpha=0;
		
		InitPiece.Instance.GameOver.alpha=1;
	}
	
	public void btnNo_Click()
	{
		InitPiece.Instance.SaveScore.alpha = 0;
		
		InitPiece.Instance.GameOver.alpha = 1;
	}
}
