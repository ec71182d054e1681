/*
 * Flashes an overlay: StartFade sets the Image alpha to intensity, and Update lowers it by speed
 * per second until it reaches zero, keeping the RGB. BotController calls StartFade on each bite.
 */
using UnityEngine;

using UnityEngine.UI;

public class FadeRed : MonoBehaviour 
{
	public bool on;
	
	public float intensity;
	public float speed;
	private float t;
    private Color cimg;
	
	void Awake ()
	{
		t = 0f;
	}
	
	public void StartFade ()
	{
		GetComponent<Image>().color = new Color(GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, intensity);
		t = intensity;
		
		on = true;
	}
	
	void Update ()
	{
		if(on)
		{
			// Intensity 0.6 and speed 2 fade out in 0.3 seconds.
			t -= Time.deltaTime * speed;
			
			GetComponent<Image>().color = new Color(GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, t);
			
			if(t < 0)
			{
				t=0;
				GetComponent<Image>().color = new Color(GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, 0);
				on = false;
			}
		}
	}
}
