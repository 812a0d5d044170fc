/*
 * Fades a UI banner. Each physics step lerps the image and text colours from their starting
 * colours toward the end colours, at separate rates. Each element is hidden once it is fully
 * transparent. When both are, the starting colours and timers are restored, the parts are
 * reactivated and the whole object disables itself so it can be shown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeEffect : MonoBehaviour {

	public Image Image;
	public float fImageTime;
	float ITime=0;
	public Text MyText;
	public Text TopText;
	public float fTextTime;
	float TTime=0;
	Color StartColor;
	Color TexStartColor;
	public Color EndColor;
	public Color TexEndColor;

	void FadeTextSetting()
	{

	}

	// Use this for initialization
	void Start () {
		
		// When TopText is assigned, it copies the main text once at start.
		if(TopText)
		{
		TopText.text=MyText.text;
		}
	

		
		
		StartColor=Image.color;
		TexStartColor=MyText.color;
		
	}
	
	void FixedUpdate()
	{
		
		// ITime grows by deltaTime × fImageTime each step. With fImageTime 0.5 the image reaches
		// EndColor after about 2 seconds, and Lerp clamps beyond 1.
		Image.color=Color.Lerp(StartColor,EndColor,ITime+=Time.deltaTime*fImageTime);
		MyText.color=Color.Lerp(TexStartColor,TexEndColor,TTime+=Time.deltaTime*fTextTime);
	

		// If EndColor has alpha 0, this becomes true once ITime reaches 1, because Lerp then
		// returns EndColor exactly.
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
				// Reset so that enabling the banner again fades it once more.
				ITime=TTime=0;
				Image.gameObject.SetActive(true);
				MyText.gameObject.SetActive(true);

				this.gameObject.SetActive(false);
			}
		}


	}
}
