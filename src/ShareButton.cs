/*
 * Opens share pages in the system browser. The static helpers build Facebook feed-dialog and
 * Twitter intent URLs from their arguments, and the button handlers either call them with fixed
 * values or open fixed share links directly.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour {
	const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	 public static void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter)
    {
		Application.OpenURL(FACEBOOK_URL +
        		            "?app_id=" + FACEBOOK_APP_ID +
        		            "&link=" + WWW.EscapeURL( linkParameter ) +
        		            "&name=" + WWW.EscapeURL( nameParameter ) +
        		            "&caption=" + WWW.EscapeURL( captionParameter ) +	
        		            "&description=" + WWW.EscapeURL( descriptionParameter ) +
        		            "&picture=" + WWW.EscapeURL( pictureParameter ) +
        		            "&redirect_uri=" + WWW.EscapeURL( redirectParameter ));
    }

    public static void ShareToTwitter (string textToDisplay, string language) {
		Application.OpenURL(TWITTER_ADDRESS +
        		            "?text=" + WWW.EscapeURL(textToDisplay) +
        		            "&lang=" + WWW.EscapeURL(language));
	}

    public void OnBtnFaceBook()
    {
		// The description carries the current level of characters[0]; the caption is sent empty.
		ShareToFacebook("https://play.google.com/store/apps/details?id=com.JalneMex.CubeHunter", "GET ON MY LEVEL", string.Empty, 
			            "MY LEVEL : " + XmlTest.inst().characters[0].level,
		                "http://postfiles6.naver.net/20160102_21/valdefen_1451665782506RBPH5_PNG/Item0.png?type=w3",
		                "http://www.facebook.com");
    }
    public void OnBtnTwitter()
    {
		// Uses the store link as the tweet text, with language "kor".
		ShareToTwitter ("https://play.google.com/store/apps/details?id=com.JalneMex.CubeHunter", "kor");
    }
	/// <summary>
	/// Opens a fixed Facebook share link without going through ShareToFacebook.
	/// </summary>
	public void OnFacefook(){

		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://www.facebook.com/JalneMex/posts/196154060730477");
		}
	/// <summary>
	/// Opens a fixed Twitter share link without going through ShareToTwitter.
	/// </summary>
	public void OnTwitter(){
		
		Application.OpenURL("http://twitter.com/share?url=https://twitter.com/priravex/status/680858246182080512"
		                     );
	}
}
