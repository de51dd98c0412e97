using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests {
	readonly StringWriter printed = new StringWriter();

	public Tests() {
		// Engine.Clear drops the previous test's behaviours and routines and resets frame to 0 and
		// loadedLevelName to null. Without it, scripts from earlier tests would keep running.
		Engine.Clear();
		// Capturing output lets tests search it, as for "Level Tak Terdeteksi" or "nothing".
		Console.SetOut(printed);
	}

	static void RunTo(float seconds) {
		// The frame count is round((seconds - now) * 60). From 0.55 s, RunTo(0.98f) runs
		// round(25.8) = 26 frames. Pairs such as 0.98 and 1.03 therefore land a frame or two
		// either side of an event expected at 1 s.
		Engine.Run(seconds - Time.time);
	}

	static TargetManager Target(int level) {
		TargetManager target = new GameObject("target").AddComponent<TargetManager>();
		target.level = level;
		target.speed = 3;
		target.minSpeed = 2;
		target.maxSpeed = 4;
		return target;
	}

	/// <summary>Degrees the target turns in the next frame, from -180 to 180.</summary>
	static float Turn(TargetManager target) {
		float before = target.transform.eulerAngles.z;
		Engine.Run(1f / 60);
		// Wraps the difference into -180..180. From 359 to 2 gives (2 - 359 + 540) % 360 - 180 =
		// 3. From 2 to 359 gives -3.
		return (target.transform.eulerAngles.z - before + 540) % 360 - 180;
	}

	[Fact]
	public void CoverFadesOutPlaysTheSplashFadesInAndLoadsMenu() {
		_coverManager manager = Example.CoverScene();
		GameObject black = manager.black, sound1 = manager.soundSplash1, sound2 = manager.soundSplash2;
		SpriteRenderer[] sprites = black.GetComponentsInChildren<SpriteRenderer>();
		// GetComponentsInChildren lists black's own renderer before its child's, so index 0 is the
		// cover and index 1 the logo.
		SpriteRenderer cover = sprites[0], childSprite = sprites[1];

		RunTo(0.55f);
		Assert.False(black.activeSelf);
		Assert.True(cover.color.a <= 0 && childSprite.color.a <= 0);
		Assert.True(sound1.activeSelf && sound2.activeSelf);
		Assert.True(sound1.GetComponent<AudioSource>().isPlaying);
		RunTo(0.98f);
		Assert.False(manager.splash.GetBool("animasiMain"));
		RunTo(1.03f);
		Assert.True(manager.splash.GetBool("animasiMain"));
		RunTo(1.75f);
		Assert.False(sound2.GetComponent<AudioSource>().isPlaying);
		RunTo(1.85f);
		Assert.True(sound2.GetComponent<AudioSource>().isPlaying);
		RunTo(5.95f);
		Assert.False(black.activeSelf);
		RunTo(6.05f);
		Assert.True(black.activeSelf);
		RunTo(7.95f);
		Assert.Null(Application.loadedLevelName);
		RunTo(8.05f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.InRange(cover.color.a, 0.95f, 1.05f);
		Assert.Equal(cover.color.a, childSprite.color.a);
	}

	[Fact]
	public void TextOverSpriteKeepsItsRendererOnUiAtItsOrder() {
		GameObject text = new GameObject("text");
		SpriteRenderer sprite = text.AddComponent<SpriteRenderer>();
		TextOverSprite script = text.AddComponent<TextOverSprite>();
		script.order = 7;
		Engine.Run(1f / 60);
		Assert.Equal("UI", sprite.sortingLayerName);
		Assert.Equal(7, sprite.sortingOrder);
		script.order = 9;
		Engine.Run(1f / 60);
		Assert.Equal(9, sprite.sortingOrder);
	}

	[Theory]
	[InlineData(1, 3)]
	[InlineData(2, -3)]
	[InlineData(0, 0)]
	public void LevelsOneAndTwoTurnBySpeedEachFrameAndUnknownLevelsStayStill(int level, float turn) {
		TargetManager target = Target(level);
		// The third argument compares to 3 decimal places. It is checked on two successive frames
		// so that a one-off turn does not pass.
		Assert.Equal(turn, Turn(target), 3);
		Assert.Equal(turn, Turn(target), 3);
		Assert.Equal(level == 0, printed.ToString().Contains("Level Tak Terdeteksi"));
	}

	[Fact]
	public void LevelThreeRampsSpeedUpToMaxSpeedAndBackToMinSpeed() {
		TargetManager target = Target(3);
		target.speed = 2;
		// With speed started at the minimum 2, it must reach about maxSpeed 4 by 8 s and be back
		// near 2 by 16.05 s.
		RunTo(8);
		Assert.InRange(target.speed, 3.95f, 4.01f);
		RunTo(16.05f);
		Assert.InRange(target.speed, 1.99f, 2.05f);
		Assert.True(Turn(target) > 0);
	}

	[Fact]
	public void LevelEightReversesAtRandomBetweenPointTwoAndSixSeconds() {
		TargetManager target = Target(8);
		// The 7 s bound ends the loop if no reversal comes, so the range assert fails instead of
		// the test hanging.
		while (Turn(target) > 0 && Time.time < 7) {
		}
		Assert.InRange(Time.time, 0.2f, 6.05f);
		Assert.True(Turn(target) < 0);
	}

	[Fact]
	public void LevelNineReversesAfterFiveSecondsAndBackFourSecondsLater() {
		TargetManager target = Target(9);
		RunTo(4.95f);
		Assert.True(Turn(target) > 0);
		RunTo(5.05f);
		Assert.True(Turn(target) < 0);
		RunTo(8.95f);
		Assert.True(Turn(target) < 0);
		RunTo(9.05f);
		Assert.True(Turn(target) > 0);
	}

	[Theory]
	[InlineData(11, 0.3f, 1)]
	[InlineData(15, 0.2f, -1)]
	public void LevelsElevenToFifteenPauseThenResume(int level, float pause, int direction) {
		TargetManager target = Target(level);
		// First waits for a frame with no turn (the pause), then counts frames until turning
		// resumes. A level-11 pause must last about 0.3 s and resume at +3; level 15 lasts about
		// 0.2 s and resumes at -3.
		while (Turn(target) != 0 && Time.time < 6) {
		}
		Assert.InRange(Time.time, 0.2f, 5.05f);
		float start = Time.time;
		float turn;
		while ((turn = Turn(target)) == 0 && Time.time < 6) {
		}
		Assert.InRange(Time.time - start, pause - 0.04f, pause + 0.04f);
		Assert.Equal(direction * 3, turn, 3);
	}

	[Fact]
	public void StopTargetSlowsBySpeedOneASecondUntilStill() {
		TargetManager target = Target(1);
		RunTo(1);
		// Called at 1 s at speed 3, so about 2 is expected at 2 s. Below zero by 4.1 s, the target
		// must no longer turn.
		TargetManager.instance.stopTarget();
		RunTo(2);
		Assert.InRange(target.speed, 1.98f, 2.02f);
		RunTo(4.1f);
		Assert.True(target.speed < 0);
		Assert.Equal(0, Turn(target));
	}

	/// <summary>putarKiri sets kiri apart from muterKiri; level 9's first reversal is due at 5 s.</summary>
	[Theory]
	[InlineData(10, 0)]
	[InlineData(13, 0)]
	[InlineData(9, 3.5f)]
	public void StopTargetSpinsDownTheWayTheTargetTurned(int level, float stopAt) {
		TargetManager target = Target(level);
		// putarKiri runs before any frame. For stopAt 0, RunTo runs no frames, so the stop follows
		// one measured frame.
		TargetManager.instance.putarKiri();
		RunTo(stopAt);
		float turn = Turn(target);
		TargetManager.instance.stopTarget();
		RunTo(stopAt + 2);
		// A positive product means the turn after stopping has the same sign as before it.
		Assert.True(Turn(target) * turn > 0);
	}

	[Fact]
	public void PutarKiriReversesLevelFiveAndItsSpinDown() {
		TargetManager target = Target(5);
		Assert.True(Turn(target) > 0);
		TargetManager.instance.putarKiri();
		Assert.True(Turn(target) < 0);
		TargetManager.instance.stopTarget();
		Assert.True(Turn(target) < 0);
		Assert.True(target.speed < 3);
	}

	[Fact]
	public void ChanceLevelSevenFlipsAfterLeftChanceThenRightChanceHits() {
		TargetManager target = Target(7);
		target.LeftChance = 2;
		target.RightChance = 3;
		TargetManager.instance.chanceLevel7();
		Assert.True(target.muterKiri);
		TargetManager.instance.chanceLevel7();
		Assert.False(target.muterKiri);
		Assert.True(Turn(target) < 0);
		TargetManager.instance.chanceLevel7();
		TargetManager.instance.chanceLevel7();
		Assert.False(target.muterKiri);
		TargetManager.instance.chanceLevel7();
		Assert.True(target.muterKiri);
		Assert.True(Turn(target) > 0);

		// With chanceActive off, two further calls must leave muterKiri set and print text
		// containing "nothing".
		target.chanceActive = false;
		TargetManager.instance.chanceLevel7();
		TargetManager.instance.chanceLevel7();
		Assert.True(target.muterKiri);
		Assert.Contains("nothing", printed.ToString());
	}
}
