/*
 * Runs each scene from Scenes with console output captured and checks the printed lines, including
 * wall positions that follow from the stub camera and screen.
 */
using System;
using UnityEngine;
using Xunit;

// One class, so one test at a time: the scene is the process's.
public class JobTests {
	static string Output(Action run) {
		// Each call swaps in a fresh writer, so only this run's output is returned.
		var output = new System.IO.StringWriter();
		Console.SetOut(output);
		run();
		return output.ToString();
	}

	/// <summary>
	/// Orthographic size 5 gives z ±5 and, times 800/480, x ±8.33.
	/// </summary>
	[Fact]
	public void OrthographicWallsSitAtTheViewEdges() =>
		Assert.Equal("Orthographic walls x -8.33 and 8.33, z 5.00 and -5.00\n", Output(Scenes.Ortho));

	/// <summary>
	/// At viewport depth 1 the corner offset is tan 30° ≈ 0.577 in z and 0.577 × 800/480 ≈ 0.962 in
	/// x per unit down; ten units down to the ground that is 5.77 and 9.62.
	/// </summary>
	[Fact]
	public void PerspectiveWallsSitWhereTheCornerRaysMeetTheGround() =>
		Assert.Equal("Perspective walls x -9.62 and 9.62, z 5.77 and -5.77; bg 20.21 x 12.12\n", Output(Scenes.Perps));

	[Fact]
	public void MoreAppsListsEachAppWithItsThumbnail() {
		var output = Output(Scenes.MoreApps);
		Assert.Matches("Thumbnail 64 x 64\n.*\nThumbnail 48 x 32\n", output);
		Assert.EndsWith("More button True, loader False, no-data tag False, grid True\n", output);
	}

	[Fact]
	public void ClickOpensTheAppLinkWhereThereIsOne() {
		Assert.Contains("OpenURL market://details?id=example.two\n", Output(Scenes.MoreApps));
		Assert.Equal("", Output(new GameObject().AddComponent<ButtonList>().OnClickThis));
	}

	[Fact]
	public void AdsShowTheBannerAndTheBufferedInterstitial() =>
		Assert.Contains("Banner loaded: Banner, Bottom\nInterstial Buffer\nInterstitial shown\nInterstitial closed\nInterstial Buffer\n", Output(() => Scenes.Ads()));

	[Fact]
	public void InterstitialThatFailsToLoadIsBufferedAgain() {
		var ads = Scenes.Ads();
		Assert.Contains("Interstial Buffer", Output(() => {
			ads.HandleInterstialFailedToLoad(null, new());
			PlayerLoop.Step(1);
		}));
	}
}
