// Plays the engine's part: builds each scene, runs frames and prints the result.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds four small scenes in the stub engine and logs what the game scripts did to them. Script
/// wires each script's fields before Awake runs. Walls gives both wall scripts a camera and four
/// bare transforms through dynamic. PlayerLoop.Step plays frames where a scene needs Start, Update
/// or coroutines, and the tests compare the logged lines.
/// </summary>
public static class Scenes {
	// Fields are set before the script is enabled, as in a loaded scene.
	static T Script<T>(Action<T> wire) where T : MonoBehaviour, new() {
		var obj = new GameObject();
		// Deactivating first stops AddComponent from calling Awake and OnEnable at once;
		// SetActive(true) below calls them after wire has run.
		obj.SetActive(false);
		var script = obj.AddComponent<T>();
		wire(script);
		obj.SetActive(true);
		return script;
	}

	static Transform Part() => new GameObject().transform;

	static void Walls(dynamic walls) {
		// Constructing a Camera makes it Camera.main, and y 10 puts it ten units above objects
		// left at the origin.
		new GameObject().AddComponent<Camera>().transform.position = new Vector3(0, 10, 0);
		walls.leftWall = Part();
		walls.rightWall = Part();
		walls.topWall = Part();
		walls.bottomWall = Part();
	}

	static string WallsAt(dynamic walls) => $"walls x {walls.leftWall.position.x:F2} and {walls.rightWall.position.x:F2}, z {walls.topWall.position.z:F2} and {walls.bottomWall.position.z:F2}";

	public static void Ortho() => Debug.Log("Orthographic " + WallsAt(Script<ColliderPlacementOrtho>(walls => {
		Walls(walls);
		Camera.main.orthographic = true;
	})));

	public static void Perps() {
		var perps = Script<ColliderPlacementPerps>(walls => {
			Walls(walls);
			walls.bg = Part();
			// This bare object at y 0 on the Base layer is the plane the corner rays hit.
			new GameObject().layer = LayerMask.NameToLayer("Base");
		});
		Debug.Log($"Perspective {WallsAt(perps)}; bg {perps.bg.localScale.x:F2} x {perps.bg.localScale.y:F2}");
	}

	public static void MoreApps() {
		var apps = Script<AppListLoader>(apps => {
			apps.listPrefab = new GameObject();
			apps.listPrefab.AddComponent<ButtonList>().image = apps.listPrefab.AddComponent<Image>();
			apps.appListGrid = new GameObject();
			apps.listParent = Part();
			apps.noDataFoundTag = new GameObject();
			apps.moreButton = new GameObject().AddComponent<Button>();
			apps.moreButton.enabled = false;
			apps.loader = Part();
		});
		PlayerLoop.Step(3);
		foreach (Transform item in apps.listParent) {
			var app = item.gameObject.GetComponent<ButtonList>();
			Debug.Log($"Thumbnail {app.image.sprite.texture.width} x {app.image.sprite.texture.height}");
			app.OnClickThis();
		}
		Debug.Log($"More button {apps.moreButton.enabled}, loader {apps.loader.gameObject.activeSelf}, no-data tag {apps.noDataFoundTag.activeSelf}, grid {apps.appListGrid.activeSelf}");
	}

	public static AdMobManager Ads() {
		var ads = new GameObject().AddComponent<AdMobManager>();
		PlayerLoop.Step(3);
		AdMobManager.ShowInterstialAd();
		PlayerLoop.Step(3);
		return ads;
	}

	/// <summary>
	/// The scenes share one object list, so later Step calls also run the scripts of earlier
	/// scenes.
	/// </summary>
	static void Main() {
		Ortho();
		Perps();
		MoreApps();
		Ads();
	}
}
