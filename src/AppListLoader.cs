/*
 * Fills a UI grid with app entries posted back as JSON from a web service each time the object is
 * enabled. OnEnable destroys the entries from the last run and starts StartLoad. StartLoad shows a
 * loader, which Update spins while isLoading is true, then turns each item of the reply's "data"
 * list into a prefab instance. Each instance gets its id, thumbnail URL and target URL through
 * ButtonList.StartLoad. An empty reply or a nonzero errorcode shows the no-data tag instead of the
 * grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AppListLoader : MonoBehaviour {
	
	public Transform listParent;
	
	public Button moreButton;
	
	public GameObject listPrefab;
	
	public GameObject appListGrid;
	
	public GameObject noDataFoundTag;
	
	public Transform loader;
	
	private bool isLoading;
	
	/// <summary>
	/// Instances made by the last load, kept so the next OnEnable can destroy them.
	/// </summary>
	private List<GameObject> listElement = new List<GameObject>();

	private static WaitForSeconds LOADER_WAIT = new WaitForSeconds(0.01F);
	
	private void OnEnable()
	{
		if(listElement.Count > 0)
		{
			for(int i = 0; i < listElement.Count; i++) Destroy(listElement[i]);
			listElement.Clear();
		}
		
		noDataFoundTag.SetActive(false);
		appListGrid.SetActive(true);
		StartCoroutine("StartLoad");
	}
	
	void Update () {
		if(isLoading) {
			Debug.Log("loader rotating");
			// Turns the loader at 30 degrees per second, clockwise about world forward.
			loader.Rotate(Vector3.forward, -30 * Time.deltaTime, Space.World);
		}
	}

	//Loading Json
	private IEnumerator StartLoad() {
		WWWForm formData = new WWWForm();
		// All three form fields are sent empty on every request.
		formData.AddField("scroll", string.Empty);
		formData.AddField("lastId", string.Empty);
		formData.AddField("noData", string.Empty);
	
		loader.gameObject.SetActive(true);
		isLoading = true;
	
		//WWW request the json data.
		WWW jsonWWW = new WWW("http://applist.example/webadmin/webservice/getList/a", formData);
		yield return jsonWWW;
		
		loader.gameObject.SetActive(false);
		isLoading = false;
		
		Hashtable hash = jsonWWW.text.hashtableFromJson();

		// An empty reply shows the no-data tag and hides the grid.
		if(jsonWWW.text == string.Empty){
			noDataFoundTag.SetActive(true);
			appListGrid.SetActive(false);
		}else{
			ArrayList dataList = jsonWWW.text.hashtableFromJson()["data"] as ArrayList;
			
			// Entries are built only when errorcode is the string "0".
			if(hash["errorcode"].ToString() == "0"){		
				
				GameObject list = null;
				ButtonList btnList = null;
				
				hash = null;
				
				for(int index = 0; index < dataList.Count; index++) {
					hash = dataList[index] as Hashtable;
					
					list = Instantiate(listPrefab, Vector3.zero, Quaternion.identity) as GameObject;
					list.transform.SetParent(listParent);
					// Sets the scale back to one after parenting under listParent.
					list.transform.localScale = Vector3.one;
					
					listElement.Add(list);
					
					btnList = list.GetComponent<ButtonList>();
					// The id, imageThumb and target_url values of each entry go to the new button.
					btnList.StartLoad(int.Parse(hash["id"].ToString()), hash["imageThumb"].ToString(),hash["target_url"].ToString());
				}
				noDataFoundTag.SetActive(false);
				appListGrid.SetActive(true);
				moreButton.enabled = true;	
			} else {
				noDataFoundTag.SetActive(true);
				appListGrid.SetActive(false);
			}
		}
	}
}
