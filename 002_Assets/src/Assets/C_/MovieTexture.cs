/*
 * Texture with playback fields and empty Play, Stop and Pause; a static helper forwards a product
 * code to a purchase call.
 */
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

	internal static void Ⴍ(string sku, int key1, int key2) {
		UnityGameObjectReceiverIAB.PurchaseProduct(sku);
	}

	internal static string Ⴓ(object value, int key1, int key2) {
		// Throws if value is null.
		return value.ToString();
	}
}
