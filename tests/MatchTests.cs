/*
 * Plays matches through Program.Run's input lines and checks the ball, the keepers and the match
 * clock. A test reaches a match through the menus or loads its scene directly with Match, moves
 * bodies by hand with Place, runs frames, then asserts on positions, on the sound lines in the
 * printed output, on PlayerPrefs and on the loaded level. Each frame advances the clock by 0.02 s
 * at full time scale, so 50 frames are one second.
 */
using UnityEngine;
using Xunit;

public class MatchTests : Play
{
	/// <summary>
	/// Runs one frame after loading because the engine sends Start only inside a frame. Load does
	/// not reset the clock, so time goes on from the zero that Open set.
	/// </summary>
	static Balon Match(int scene)
	{
		Engine.Load(scene);
		Run("frames 1");
		return Scenes.Find<Balon>();
	}

	/// <summary>
	/// Sets position and velocity outright, so the next physics step starts from them; the body
	/// must have a Rigidbody. A y of 1.25 or 1.75 is half the ball's scale of 2.5 or 3.5, the
	/// height at which the ground step rests it.
	/// </summary>
	static void Place(GameObject body, float x, float y, float z, Vector3 velocity)
	{
		body.transform.position = new Vector3(x, y, z);
		body.rigidbody.velocity = velocity;
	}

	[Fact]
	public void OnePlayerMatchPlaysTheShopBallAndTheKeeperDragsAndKicks()
	{
		PlayerPrefs.SetInt("dinero", 60);
		OpenShop();
		Run("touch 1 610,320,ended", "touch 1 400,240,ended", "frames 1");
		Balon ball = Scenes.Find<Balon>();
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal("ball 3", ball.renderer.material.mainTexture.name);
		Assert.Equal((0.12f, 3.5f), (ball.rigidbody.mass, ball.transform.localScale.x));
		Assert.Contains("sound whistle", Run("frames 100"));
		// Frame adds dx times the frame number to the start, so this finger goes from 540 down to
		// -600 over the 20 frames, each reporting a delta of -60.
		Run("touch 20 600,240,moved,-60,0");
		// held to vel = 20 before each step's push: without it the keeper would cross the field
		Assert.InRange(ball.por1.transform.position.x, 14, 30);
		Place(ball.gameObject, ball.por1.transform.position.x - 4, 1.75f, 0, Vector3.zero);
		Assert.Contains("sound kick", Run("touch 1 500,240,ended", "frames 1"));
		Assert.True(ball.rigidbody.velocity.x < -20);
		Run("escape");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2, 0, "CPU Wins", 0, 0)]
	[InlineData(1, 3, "Player Wins", 2, 30)]
	[InlineData(1, 1, "Draw", 0, 10)]
	public void OnePlayerMatchEndsAfterNinetySecondsWithItsResult(int cpu, int player, string result, int level, int money)
	{
		// Match's frame plus these 4490 make 4491 frames, 89.82 s, and the clock already reads 90;
		// the next 15 frames carry it past 90 s.
		Balon ball = Match(5);
		Run("frames 4490");
		Assert.Equal("90", Text("tiempo"));
		Place(ball.gameObject, 0, 1.25f, 0, Vector3.zero);
		// cpu goes into m1 and player into m2; a win raises the stored level to 2 and the money to
		// 30, a draw gives 10, and a loss leaves both at the fresh prefs' 0.
		Balon.m1 = cpu;
		Balon.m2 = player;
		Run("frames 15");
		Assert.Equal(result, Text("tiempo"));
		Assert.Equal((level, money), (PlayerPrefs.GetInt("nivel"), PlayerPrefs.GetInt("dinero")));
		Run("frames 150");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(800)]
	[InlineData(600)]
	public void TwoPlayerMatchDrivesEachHalfsKeeperAndPausesOnOneHalf(int width)
	{
		Screen.width = width;
		Menu();
		Run("touch 1 570,285,ended");
		Balon ball = Scenes.Find<Balon>();
		Assert.DoesNotContain("whistle", Run("frames 199"));
		Assert.Contains("sound whistle", Run("frames 2"));
		Run("touch 20 100,240,moved,10,0 700,240,moved,-10,0");
		Assert.True(ball.por1.transform.position.x > -31);
		Assert.True(ball.por2.transform.position.x < 31);
		Place(ball.gameObject, ball.por2.transform.position.x - 4, 1.25f, 0, Vector3.zero);
		Assert.Contains("sound kick", Run("touch 1 700,240,ended", "frames 1"));
		Assert.True(ball.rigidbody.velocity.x < -20);
		// Both fingers rest right of the screen's middle at either width, which pauses the match:
		// Time.time stays fixed because the engine adds step times a time scale of zero, and two
		// frames without touches start it again.
		Run("touch 1 500,240,stationary 700,240,stationary");
		float paused = Time.time;
		Run("touch 10 500,240,stationary 700,240,stationary");
		Assert.Equal(paused, Time.time);
		Run("frames 2");
		Assert.True(Time.time > paused);
		Run("escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(4, 20, 34.1f, "1 : 0")]
	[InlineData(5, -20, -34.1f, "0 : 1")]
	public void GoalInPort2CountsDropsTheBallOnItsSideAndPutsKeepersBack(int scene, float side, float por2, string board)
	{
		Balon ball = Match(scene);
		Place(ball.por1, 0, 2.35f, 5, Vector3.zero);
		Place(ball.por2, 0, 2.35f, -5, Vector3.zero);
		Place(ball.gameObject, side * 1.7f, 1.25f, 0, new Vector3(side * 1.5f, 0, 0));
		Assert.Contains("sound goal", Run("frames 5"));
		Assert.Equal(side, ball.transform.position.x);
		Assert.True(ball.transform.position.y > 18);
		// Scene 5 mirrors scene 4: por2 goes back to -34.1 there and the same goal counts on the
		// other side of the board.
		Assert.Equal((por2, -por2), (ball.por2.transform.position.x, ball.por1.transform.position.x));
		Assert.Equal(0, ball.por2.transform.position.z);
		Assert.Equal(board, ball.marc.text);
	}

	[Fact]
	public void BallLostFromViewComesBackToTheCentre()
	{
		// Fifty frames away followed by one at the centre do not return the ball, so the count
		// starts over; only the 81st straight frame at x = 60 puts it at (0, 20).
		Balon ball = Match(4);
		Place(ball.gameObject, 60, 1.25f, 0, Vector3.zero);
		Run("frames 50");
		Place(ball.gameObject, 0, 1.25f, 0, Vector3.zero);
		Run("frames 1");
		Place(ball.gameObject, 60, 1.25f, 0, Vector3.zero);
		Run("frames 80");
		Assert.Equal(60, ball.transform.position.x);
		Run("frames 1");
		Assert.Equal((0f, 20f), (ball.transform.position.x, ball.transform.position.y));
	}

	[Theory]
	[InlineData(10, false, 0, 0)]
	[InlineData(30, true, 0, 1)]
	[InlineData(50, true, 1, 0.92f)]
	[InlineData(70, true, 1, 0)]
	public void ParticlesShowOverSpeed25GreenThenYellowThenRed(float speed, bool shown, float red, float green)
	{
		Balon ball = Match(4);
		Place(ball.gameObject, 0, 1.25f, 0, new Vector3(speed, 0, 0));
		Run("frames 1");
		Assert.Equal(shown, ball.parti.enableEmission);
		if (shown)
			Assert.Equal((red, green), (ball.parti.startColor.r, ball.parti.startColor.g));
	}

	[Theory]
	[InlineData(0, -25, true)]
	[InlineData(1, -25, false)]
	[InlineData(0, -15, false)]
	public void HardLandingBouncesWithSoundWhileMusicIsOn(int music, float fall, bool sound)
	{
		Balon ball = Match(4);
		SeleccionModo.music = music;
		Place(ball.gameObject, 0, 2, 0, new Vector3(0, fall, 0));
		Assert.Equal(sound, Run("frames 2").Contains("sound bounce"));
	}

	[Fact]
	public void ShadowFollowsTheBallOnTheGroundAndGrowsWithItsHeight()
	{
		// The ball falls a little during the frame, so the expected values use its position
		// afterwards; at height 12 the scale would be 0.3 + 12 / 22, about 0.85.
		Balon ball = Match(4);
		Place(ball.gameObject, 10, 12, 5, Vector3.zero);
		Run("frames 1");
		Transform shadow = Scenes.Find<Sombra>().transform;
		Vector3 at = ball.transform.position;
		Assert.Equal((at.x, 0.1f, at.z), (shadow.position.x, shadow.position.y, shadow.position.z));
		Assert.Equal(0.3f + at.y / 22f, shadow.localScale.x);
		Assert.Equal(0.3f + at.y / 22f, shadow.localScale.z);
	}

	[Theory]
	[InlineData(34.1f, 2.5f)]
	[InlineData(26, 1.75f)]
	[InlineData(20, 1)]
	public void KeepersHandsWidenNearTheirGoal(float x, float width)
	{
		Balon ball = Match(5);
		Place(ball.por1, x, 2.35f, 0, Vector3.zero);
		Run("frames 1");
		Assert.Equal(width, ball.por1.transform.localScale.z, 2);
	}

	[Theory]
	[InlineData(800, 127.5f)]
	[InlineData(640, 145)]
	public void CameraHeightFollowsTheScreenWidth(int width, float height)
	{
		Screen.width = width;
		Match(4);
		Assert.Equal(height, Scenes.Find<Cam>().transform.position.y);
	}
}
