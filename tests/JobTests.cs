/*
 * Drives the example's Scene with input lines and checks substrings of the lines Frame returns.
 * These cover joystick results and drawn rectangles, cube velocity and position, rig and camera
 * vectors, and the panels, time scale, sound, level and quit flag left by triggers, clicks and
 * escape. xUnit makes a new JobTests for each test, so each test gets a fresh Scene, whose
 * constructor resets the engine's static state.
 */
using UnityEngine;
using Xunit;

// Each test lays out the example's scene, which resets the engine, and reads the lines that the example prints.
public class JobTests
{
	Scene scene = new Scene();

	[Fact]
	public void FixedJoystickTakesAFingerThatBeginsInside()
	{
		// Touch y counts from the bottom and drawn rects from the top of the 480-high screen: 480
		// − 136 = 344, the centre row of (120, 280, 128, 128). Finger 0's move of (+32, +64) is
		// expected as (0.25, 0.50).
		scene.Frame("touch 5 Began 400 300");
		scene.Frame("touch 5 Moved 216 200 touch 0 Began 184 136");
		string line = scene.Frame("touch 0 Moved 216 200");
		Assert.Contains("sonuc (0.25, 0.50) (0.00, 0.00)", line);
		Assert.Contains("drawn (152, 216, 128, 128)@1.00", line);
		line = scene.Frame("");
		Assert.Contains("sonuc (0.00, 0.00) (0.00, 0.00)", line);
		Assert.Contains("drawn (120, 280, 128, 128)@1.00", line);
	}

	[Fact]
	public void DynamicJoystickOpensUnderTheFingerAndFades()
	{
		scene.left.dinamikKonumlandir = true;
		// The expected rect centres on the touch: 300 − 64 = 236 and 480 − 100 − 64 = 316.
		Assert.Contains("drawn (236, 316, 128, 128)@0.10", scene.Frame("touch 0 Began 300 100"));
		scene.Frame("touch 0 Stationary 300 100");
		Assert.Contains("drawn (236, 316, 128, 128)@0.10", scene.Frame(""));
	}

	[Theory]
	[InlineData(0, 500, "0.00")]
	[InlineData(1, 500, "0.25")]
	[InlineData(1, 300, "0.00")]
	[InlineData(2, 300, "0.00")]
	public void DynamicJoystickOpensOnlyOnItsHalf(int id, int x, string result)
	{
		scene.left.dinamikKonumlandir = true;
		scene.left.id = id;
		scene.Frame($"touch 0 Began {x} 100");
		Assert.Contains($"sonuc ({result},", scene.Frame($"touch 0 Moved {x + 32} 100"));
	}

	[Theory]
	[InlineData(ReferansNoktasi.SolAlt, false, false, false, "128, 224, 128, 128")]
	[InlineData(ReferansNoktasi.SolUst, true, true, true, "120, 72, 120, 120")]
	[InlineData(ReferansNoktasi.SagAlt, true, false, true, "608, 336, 72, 72")]
	[InlineData(ReferansNoktasi.SagUst, false, false, false, "544, 128, 128, 128")]
	public void FixedJoystickStandsAtItsCorner(ReferansNoktasi corner, bool percentSize, bool ofWidth, bool percentGaps, string rect)
	{
		scene.left.referansNoktasi = corner;
		scene.left.yuzdeSistemiKullanEbat = percentSize;
		scene.left.yuzdeEbatYatayMi = ofWidth;
		scene.left.yuzdeSistemiKullanUzaklik = percentGaps;
		Assert.Contains($"drawn ({rect})", scene.Frame(""));
	}

	[Theory]
	[InlineData(HareketModu.XveY, "0.80, 0.60")]
	[InlineData(HareketModu.SadeceX, "1.00, -0.00")]
	[InlineData(HareketModu.SadeceY, "0.00, 1.00")]
	public void KnobStaysWithinTheRadiusOnItsAxes(HareketModu axes, string result)
	{
		scene.left.hareketEkseni = axes;
		scene.Frame("touch 0 Began 184 136");
		// The move is (256, 192), 320 long, so the free case expects it scaled to length 1: (0.80,
		// 0.60). The -0.00 is a negative zero or a tiny negative value printed with F2.
		Assert.Contains($"sonuc ({result})", scene.Frame("touch 0 Moved 440 328"));
	}

	[Fact]
	public void CubeIsPushedAlongTheRig()
	{
		// Turning the rig 90° about y makes its forward (1, 0, 0) and its right (0, 0, -1), so the
		// push shows on x and −z. The 0.0024 is one 0.02 step at 0.12.
		scene.rig.transform.Rotate(0, 90, 0);
		scene.Frame("touch 0 Began 184 136");
		scene.Frame("touch 0 Moved 216 200");
		Assert.Contains("velocity (0.12, 0.00, -0.06)", scene.Frame("touch 0 Stationary 216 200"));
		Assert.Equal(0.0024f, scene.cube.transform.position.x, 4);
	}

	[Theory]
	[InlineData("")]
	[InlineData("enter ölüm")]
	public void EscapeQuits(string before)
	{
		scene.Frame(before);
		Assert.EndsWith("quit True", scene.Frame("escape"));
	}

	[Fact]
	public void RigStandsOnTheCubeAndTurnsTheCamera()
	{
		scene.cube.transform.position = new Vector3(0, 0, 2);
		scene.mainCamera.transform.position = new Vector3(0, 3, -4);
		scene.Frame("touch 1 Began 616 136");
		Assert.Contains("rig (0.00, 0.00, 1.00) camera (0.00, 3.12, -3.94)", scene.Frame("touch 1 Moved 616 200"));
		Assert.Equal(2, scene.rig.transform.position.z);
		Assert.Contains("rig (0.02, 0.00, 1.00)", scene.Frame("touch 1 Moved 680 136"));
	}

	[Theory]
	[InlineData("ölüm", "info end time 0 sound True level  quit")]
	[InlineData("finish", "info finish time 0 sound False level  quit")]
	[InlineData("üce", "info pause time 1 sound False level ucuncu quit")]
	[InlineData("duvar", "info pause time 1 sound False level  quit")]
	public void TriggerEndsFinishesOrChangesTheLevelByItsTag(string tag, string result)
	{
		Assert.Contains("panels " + result, scene.Frame("enter " + tag));
	}

	[Fact]
	public void ClickOnTheEndPanelReturnsToTheMenu()
	{
		// The end panel starts inactive, so Engine skips its script and the first click loads
		// nothing.
		Assert.Contains("level  quit", scene.Frame("click"));
		scene.Frame("enter ölüm");
		Assert.Contains("level anamenu", scene.Frame("click"));
	}

	[Fact]
	public void TapClosesTheInfoPanel()
	{
		Assert.Contains("panels pause time", scene.Frame("touch 3 Began 400 400"));
	}
}
