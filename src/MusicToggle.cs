/*
 * Draws a screen-scaled button that toggles all game audio. Turning it off mutes the AudioListener
 * and stops the music source, turning it on restores both, and the button texture swaps to match.
 */
using UnityEngine;

public class MusicToggle : MonoBehaviour {
	
	public AudioSource music;
	public Texture sound;
	public Texture TextureButton;
	public Texture debutton;
	private bool onOff=true;

	void Awake(){

		TextureButton = sound;
	}
	
	void OnGUI(){

		if (GUI.Button (new Rect (Screen.width/1.2f, Screen.height/2.1f, Screen.width/5.5f, Screen.height/5.5f), TextureButton)) {
			if(onOff){
				//Stop the background audio here;
				AudioListener.volume=0;
				music.Stop();
				onOff=false;
				Debug.Log("sound off");
				TextureButton= debutton;
			}
			else if(!onOff){
				//Start the background audio here;
				AudioListener.volume=1;
				music.Play();
				onOff=true;
				Debug.Log("sound on");
				TextureButton= sound;
			}
			
		}
	}
	
}
