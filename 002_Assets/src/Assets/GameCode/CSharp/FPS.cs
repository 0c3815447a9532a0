/*
 * Shows a frame rate on the attached GUIText by averaging per-frame rates over each updateInterval
 * seconds, and turns itself off if there is no GUIText.
 */
using UnityEngine;

public class FPSecond : MonoBehaviour {
    public float updateInterval = 0.5F;
    private float timeleft;
    private float accum;
    private int frames;

    public void Start() {
        if (!guiText) {
            Debug.Log(ORIENTER.musical+13);
            enabled = false;
            return;
        }
        this.timeleft = updateInterval;
    }

    public void Update() {
        this.timeleft = this.timeleft - Time.deltaTime;
        // Adds this frame's rate scaled by timeScale; for example, deltaTime 0.02 at timeScale 1
        // adds 50.
        accum = accum + Time.timeScale/Time.deltaTime;
        ++frames;
        if (timeleft <= 0f) {
            guiText.text = (this.accum/this.frames).ToString();
            timeleft = this.updateInterval;
            accum = 0f;
            frames = 0;
        }
    }
}
