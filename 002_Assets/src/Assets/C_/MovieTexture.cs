using UnityEngine;


public class MovieTexture : Texture {
	
	
	public AudioClip audioClip;
	public bool loop;
	public bool isPlaying;
	public bool isReadyToPlay;

	public MovieTexture () {
	}

	public void Play () {
	}

	public void Stop () {
	}

	public void Pause () {
	}

}
