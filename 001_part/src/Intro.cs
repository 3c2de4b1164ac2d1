/*
 * Title screen: shows the saved high score, and PlayIntro switches to the intro camera and plays
 * the animation. Once the animation finishes, scene 1 loads. Pressing R clears all saved
 * preferences, including the high score.
 */
using UnityEngine;

[System.Serializable]
public class Intro : MonoBehaviour
{
	public Camera mainCam;
	public Camera IntroCam;

	public bool anim;

	public GameObject OuyaGO;
	public GameObject cs;

	public GUIText HighScore;
	
	public virtual void Start ()
	{
		mainCam.enabled     = true;
		IntroCam.enabled    = false;
		HighScore.text      = PlayerPrefs.GetInt("HighScore").ToString();
	}
	
	public virtual void PlayIntro ()
	{
		mainCam.enabled     = false;
		IntroCam.enabled    = true;
		animation.Play();
		anim                = true;
		if(!audio.isPlaying){
			audio.Play();
		}
	}
	
	public virtual void Update ()
	{
		
		if(!animation.isPlaying && anim == true){
			anim = false;
			Application.LoadLevel(1);
		}
		
		if(Input.GetKeyDown("r")){
			PlayerPrefs.DeleteAll();
		}
	}
}
