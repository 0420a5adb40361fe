using UnityEngine;

/// <summary>
/// Fades alpha from 0 to 1 over FadeTime seconds, then removes this component.
/// </summary>
public class TitleFade : MonoBehaviour 
{
	public float FadeTime = 2;
	float FadeMax;
	
	// Use this for initialization
	void Start () 
	{
		FadeMax = FadeTime;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Color tempcolor;

		tempcolor = guiTexture.color;
		if(FadeTime <= 0)
		{	
			tempcolor.a = 1;
			Destroy(this);
		}
		else
		{
			// Alpha equals elapsed time over total time: with FadeMax 2 and FadeTime 0.5 left,
			// alpha is 0.75.
			float mod = Mathf.InverseLerp(1,0, (FadeTime/FadeMax));
			tempcolor.a = mod;
		}
		
		guiTexture.color = tempcolor;
		FadeTime -= Time.deltaTime;
	}
}
