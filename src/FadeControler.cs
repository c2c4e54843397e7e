/*
 * Fades the attached GUITexture's alpha up and back down once per request: Activate raises a flag,
 * and Update later starts the cycle, driving a shared ratio r up through one curve, then down
 * through another.
 */
using UnityEngine;
 
[RequireComponent(typeof (GUITexture))]
public class FadeControler : MonoBehaviour
{
	public bool start = false;
		public float speedFadeIn = 1.0f;
		public AnimationCurve acFadeIn = AnimationCurve.EaseInOut(0, 0, 1, 1);
		public float speedFadeOut = 1.0f;
		public AnimationCurve acFadeOut = AnimationCurve.EaseInOut(0, 0, 1, 1);
		private float r = 0;
		private bool isWorking = false;
		private bool fadeInOut = true;
		
	public void Activate()
	{
		if (start)
			Debug.Log("The fade is already playing !");
		else
		{
			start = true;
		}
	}
 
	private void Update ()
	{
		if (isWorking)
		{
			if (fadeInOut)
				{						
					r += Time.deltaTime * speedFadeIn;
					if (r >= 1.0f)
						fadeInOut = false;
					
					SetFade(acFadeIn.Evaluate(r));
				}
			
		else
			{
				r -= Time.deltaTime * speedFadeOut;
				
				if (r < 0.0f)
					isWorking = false;
				
				SetFade(acFadeOut.Evaluate(r));
			}
		}
			else if (start)
			{
				isWorking = true;
				start = false;
				fadeInOut = true;
				// Absolute values keep r moving the right way; a negative speed would otherwise
				// never reach 1 or fall below 0.
				speedFadeIn = Mathf.Abs(speedFadeIn);
				speedFadeOut = Mathf.Abs(speedFadeOut);
				r = 0;
				
				SetFade(0);
			}
	}
 
	private void SetFade(float ratio)
	{
		Color c = guiTexture.color;
		// Alpha peaks at half opacity, so a curve output of 1 gives alpha 0.5.
		c.a = 0.5f*ratio;
		guiTexture.color = c;
	}
}
