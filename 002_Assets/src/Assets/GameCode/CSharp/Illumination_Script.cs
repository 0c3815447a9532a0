/*
 * Splits a light budget between five fill lights and a main light at startup, and swaps all six
 * against one constant light when toggled.
 */
using UnityEngine;

public class Illumination_Script : MonoBehaviour {
    public Light MainLight;
    public Light LightF;
    public Light LightR;
    public Light LightL;
    public Light LightT;
    public Light LightB;
    public Light ConstantLight;
    public float GlobalIllumination = 50;
    public float MainLightIllumination = 1;
    public float MaxLight = 1.5f;
    public float Bamboleo = 10;

    public void Awake() {
        // GlobalIllumination is a percentage, so with the defaults (50 and MaxLight 1.5) each fill
        // light gets 0.75.
        this.LightF.intensity = 1 * this.MaxLight * (this.GlobalIllumination / 100);
        this.LightR.intensity = 1 * this.MaxLight * (this.GlobalIllumination / 100);
        this.LightL.intensity = 1 * this.MaxLight * (this.GlobalIllumination / 100);
        // The top light gets 2.5 times the fill share, which is 1.875 with the defaults.
        this.LightT.intensity = 1 * this.MaxLight * (this.GlobalIllumination / 100) * 2.5f;
        this.LightB.intensity = 1 * this.MaxLight * (this.GlobalIllumination / 100);
        // The main light takes the remaining share (0.75 with the defaults), so a fill share plus
        // the main light adds up to MaxLight.
        this.MainLight.intensity = this.MaxLight * (1 - this.GlobalIllumination / 100);
    }

    public void Toggle_Lights(bool val) {
        this.LightF.enabled = val;
        this.LightR.enabled = val;
        this.LightL.enabled = val;
        this.LightT.enabled = val;
        this.LightB.enabled = val;
        this.MainLight.enabled = val;
        // ConstantLight always takes the opposite state, so either the six-light setup or the
        // constant light is on.
        this.ConstantLight.enabled = !val;
    }
}
