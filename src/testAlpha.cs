/*
 * Pulses a material's red colour. Alpha climbs by one each frame up to 255, then falls back to 0
 * and repeats, so one full cycle takes 512 frames.
 */
using UnityEngine;

public class testAlpha : MonoBehaviour {

	public Material _material;
	bool state;
	float alpha = 10;

	void Start () {
		alpha = 0;
	}
	
	void Update () {
		if (!state)
		{
			if (alpha < 255)
			{
				alpha +=1;	
			}
			else {
				state = true;
			}
		}
		else {
			if (alpha > 0)
			{
				alpha -=1;	
			}
			else {
				state = false;
			}
		}
		
		Debug.Log (alpha);
		_material.SetColor ("_Color",new Color(1,0,0,alpha/255));
	}
}
