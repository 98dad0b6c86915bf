/*
 * Holds one app entry: StartLoad stores a thumbnail URL and a link, Start downloads the thumbnail
 * into the image, and a click opens the link. Start runs after the loader's StartLoad call, so the
 * URL is already set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ButtonList : MonoBehaviour {

	public Image image;
	
	private string imageURL = string.Empty;
	
	private string appLink = string.Empty;
	
	private static Vector2 PIVOT_POINT = new Vector2(0.5F, 0.5F);

	//Initialize Values
	public void StartLoad (int id, string imageURL , string appLink) {
		this.imageURL = imageURL;
		this.appLink= appLink;
	}
	
	private IEnumerator Start() {
		// An entry that was never given a URL keeps its existing sprite.
		if(imageURL == string.Empty) {
			yield break;
		}
		
		WWW textureLoad = new WWW(imageURL);
		yield return textureLoad;
		if(textureLoad.error != null) yield break;
	
		Texture2D imageTexture = textureLoad.texture;
		// The sprite covers the whole texture with a centered pivot.
		image.sprite = Sprite.Create(imageTexture, new Rect(0, 0, imageTexture.width, imageTexture.height), PIVOT_POINT);
	}

	//When Clicked
	public void OnClickThis()
		{
		// An entry without a link ignores clicks.
		if(appLink != string.Empty)
			{
				Application.OpenURL(appLink);
			}
		}
}
