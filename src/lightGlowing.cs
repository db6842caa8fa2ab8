/*
 * Pulses a light by easing its intensity toward the maximum, then toward the minimum, reversing
 * within 0.2 of either bound.
 */
using UnityEngine;

public class lightGlowing : MonoBehaviour {
	
	public float dumping;
	public float maxIntencity;
	public float minIntencity;
	bool falling=false;
	private float minVal;
	private float maxVal;
	private float curVal;

	bool rising = true;

	void LateUpdate () {
		maxVal = maxIntencity;
		minVal = minIntencity;
		// Applies last frame's value, so the light lags one frame.
		light.intensity = curVal;
		
		if(rising)
		{
			curVal = Mathf.Lerp(curVal,  maxVal, Time.deltaTime*dumping);
			
			if (curVal >= maxVal-0.2f){
				rising = false;
				falling = true;
			}
			
			
		}
		
		if(falling)
		{
			curVal = Mathf.Lerp(curVal ,  minVal, Time.deltaTime*dumping);
			
			if (curVal <= minVal+0.2f){
				falling = false;
				rising = true;
			}
		}
	}
}
