/*
 * Plays one of three assigned clips through the static Instance set in Awake. Each call creates a
 * one-shot sound at the world origin.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
	
	public static Sounds Instance;
	public AudioClip DestroyOB;
	public AudioClip Nhacnen;
	public AudioClip Pikachu;
	
	private void Awake()
	{
		Instance = this;
	}
	
	public void PlaySoundDestroy()
	{
		AudioSource.PlayClipAtPoint(DestroyOB,Vector3.zero);
	}
	public void PlaySoundNhacnen()
	{
		AudioSource.PlayClipAtPoint(Nhacnen,Vector3.zero);
	}
	public void PlaySoundPikachu()
	{
		AudioSource.PlayClipAtPoint(Pikachu,Vector3.zero);
	}
}
