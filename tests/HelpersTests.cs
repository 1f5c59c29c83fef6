/*
 * Checks standalone helpers: the start-up device check that sets the quality flag from measured
 * frame time, building colour-tagged text, formatting a level time and reading the Android API
 * level from a system string.
 */
using UnityEngine;
using Xunit;

public class HelpersTests : GameTest
{
	// Sixty frames are measured: at 1/60 s they take 1 s, at 1/20 s they take 3 s.
	[Theory]
	[InlineData(1f / 60f, false, false, true)]
	[InlineData(1f / 20f, false, true, false)]
	[InlineData(1f / 20f, true, true, true)]
	public void DeviceCheckSetsQualityFromFrameTimeUnlessOverwritten(float frame, bool overwritten, bool before, bool after)
	{
		this.Restart("TitleScreen", s => { s.qualityOverwritten = overwritten; s.qualityHigh = before; });
		// A hundred frames cover the sixty measured ones. Fast frames turn high quality on and
		// slow ones turn it off, except when the overwrite flag is set, which keeps the saved
		// value.
		this.Frames(100, frame);
		Assert.Equal(after, this.OnDisk.qualityHigh);
	}

	[Fact]
	public void ColoredTextInItsThreeForms()
	{
		// Float channels become two hex digits each: 1 gives FF, 0 gives 00, and 0.5 is expected
		// as 7F.
		Assert.Equal("<color=#FF7F00>a</color>", GeneralFunctions.ColoredText("a", new Color(1f, 0.5f, 0f)));
		Assert.Equal("<color=#0A0B0C>7</color>", GeneralFunctions.ColoredText(7, new Color32(10, 11, 12, 255)));
		Assert.Equal("<color=red>b</color>", GeneralFunctions.ColoredText("b", "red"));
	}

	[Fact]
	public void FormatedTimeShowsMinutesAndSecondsOnly()
	{
		// 3700 s is 1 h 1 min 40 s; the hour is dropped, which leaves 01:40.
		Assert.Equal("01:40", InGameLevelCompletedPopUp.GetFormatedTime(3700f));
	}

	[Theory]
	[InlineData("Android OS 4.4.2 / API-19 (KOT49H)", 19)]
	[InlineData("Android OS 4.4.2", -1)]
	[InlineData("API-x9", -1)]
	public void ApiLevelFromTheSystemString(string system, int api)
	{
		// Only the number after "API-" counts, so a string without that marker, or with a
		// non-numeric value after it, gives -1.
		Assert.Equal(api, DeviceChecking.getAPIFromString(system));
	}
}
