/*
 * Runs the same fade cycle as FadeEffect but always fades to fully transparent. Image and text
 * lerp to Color.clear at their own rates and each is hidden at zero alpha. Once both are, the
 * colours and timers reset and the object disables itself for reuse.
 */
using UnityEngine;
using UnityEngine.UI;

public class RFadeEffect : MonoBehaviour {
	
	public Image Image;
	public float fImageTime;
	float ITime=0;
	public Text MyText;
	public float fTextTime;
	float TTime=0;
	Color StartColor;
	Color TexStartColor;
	Color EndColor;
	
	// Use this for initialization
	void Start () {
		
		StartColor=Image.color;
		TexStartColor=MyText.color;
		
		// Color.clear has alpha 0, so once ITime reaches 1 the image alpha is exactly 0 and the
		// hide checks below fire.
		EndColor=Color.clear;
		
	}
	
	void FixedUpdate()
	{
		
		// With fImageTime 2, the image fades out in about half a second.
		Image.color=Color.Lerp(StartColor,EndColor,ITime+=Time.deltaTime*fImageTime);
		MyText.color=Color.Lerp(TexStartColor,EndColor,TTime+=Time.deltaTime*fTextTime);
		
		
		if(Image.color.a==0)
		{
			Image.gameObject.SetActive(false);
		}
		
		if(MyText.color.a==0)
		{
			MyText.gameObject.SetActive(false);
		}
		
		
		
		if(MyText.color.a==0)
		{
			if(Image.color.a==0)
			{
				Image.color=StartColor;
				MyText.color=TexStartColor;
				// Reset so that enabling it again fades it once more.
				ITime=TTime=0;
				Image.gameObject.SetActive(true);
				MyText.gameObject.SetActive(true);
				
				this.gameObject.SetActive(false);
			}
		}
	}
}
