/*
 * Plays the game's sound effects. Other scripts call its methods by name with SendMessage on the
 * object named "SE", and each call plays one clip with PlayOneShot, so sounds can overlap.
 */
using UnityEngine;

public class SE : MonoBehaviour
{
	void Start ()
	{
		// The AudioSource is fetched here, so a message handled before Start has no source to play
		// on.
		auce = gameObject.GetComponent<AudioSource> ();
	}
	
	void Update ()
	{
		
	}
	
	void GetSE ()
	{
		auce.PlayOneShot (itemget);
	}
	
	void UseSE ()
	{
		auce.PlayOneShot (itemuse);
	}
	
	void FinSE ()
	{
		auce.PlayOneShot (itemfin);
	}
	
	void RacSE ()
	{
		auce.PlayOneShot (colrac);
	}
	
	void WallSE ()
	{
		auce.PlayOneShot (colwall);
	}
	void GoalSE ()
	{
		auce.PlayOneShot (goal);
	}
	public AudioClip itemget;
	public AudioClip itemuse;
	public AudioClip itemfin;
	public AudioClip colrac;
	public AudioClip colwall;
	public AudioClip goal;
	private AudioSource auce;
}
