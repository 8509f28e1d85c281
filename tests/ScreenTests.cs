/*
 * Walks the splash, menu, championship and shop screens by tapping at fixed pixel positions
 * through Program.Run, then checks the loaded level, the scripts' statics, PlayerPrefs and the
 * buttons' textures, colours and insets. Scene 0 is the splash, 1 the menu, 2 the championship and
 * 3 the shop; the menu's two play buttons lead to 2 and 4.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
	[Fact]
	public void SplashSetsLevelOneFillsTheScreenAndOpensTheMenuAfterOneSecond()
	{
		// Set before any frame, so the splash's own first frame must bring it back to 1.
		Seleccion1P.nivel = 6;
		Run("frames 49");
		Assert.Equal(1, Seleccion1P.nivel);
		Assert.Equal((800f, 480f), (Button("gui").pixelInset.width, Button("gui").pixelInset.height));
		Assert.Equal(0, Application.loadedLevel);
		Run("frames 2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuSliderStaysInRangeMusicFlipsAndExitQuits()
	{
		Menu();
		Run("touch 3 440,80,moved,20,0");
		Assert.Equal(404, Button("boli").pixelInset.x);
		// The knob's x of 404 maps to a sensitivity value of (404 - 30) / 120, about 3.12.
		Assert.Equal((404 - 30) / 120f, SeleccionModo.valor);
		Run("touch 1 70,80,began");
		Assert.Equal(51, Button("boli").pixelInset.x);
		Run("touch 1 650,90,ended");
		Assert.Equal(1, SeleccionModo.music);
		Run("touch 1 650,90,ended");
		Assert.Equal(0, SeleccionModo.music);
		Run("touch 1 740,430,ended");
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("touch 1 230,285,ended", 2, false)]
	[InlineData("touch 1 570,285,ended", 4, false)]
	[InlineData("escape", 1, true)]
	[InlineData("touch 1 740,430,ended", 1, true)]
	public void MenuChoicesSaveSensitivityAndMusic(string line, int scene, bool quits)
	{
		Menu();
		Run("touch 1 150,80,moved", "touch 1 650,90,ended", line);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(quits, Engine.quit);
		// The slider and music settings are saved whichever way the menu is left, escape and exit
		// included.
		Assert.Equal(120, PlayerPrefs.GetInt("sensib"));
		Assert.Equal(1, PlayerPrefs.GetInt("musica"));
	}

	[Theory]
	[InlineData("touch 1 400,240,ended", 7)]
	[InlineData("touch 1 670,240,ended", 3)]
	[InlineData("touch 1 60,50,ended", 1)]
	[InlineData("escape", 1)]
	public void ChampionshipShowsTheHigherLevelAndMoneyAndLeaves(string line, int scene)
	{
		// Play leaves the static level at 1, so the level 3 shown comes from these prefs.
		PlayerPrefs.SetInt("nivel", 3);
		PlayerPrefs.SetInt("dinero", 70);
		Championship();
		Run("frames 1");
		Assert.Equal("70", Text("GuiDinero"));
		Assert.Equal("flag 3", Button("pais").texture.name);
		Assert.Equal("level 3", Button("niv").texture.name);
		Run(line);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void ChampionshipRestartGoesBackToLevelOne()
	{
		PlayerPrefs.SetInt("nivel", 3);
		Championship();
		Run("touch 1 130,240,ended", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("flag 1", Button("pais").texture.name);
	}

	[Fact]
	public void ShopBuysAnAffordableBallAndMakesItTheMatchBall()
	{
		PlayerPrefs.SetInt("dinero", 60);
		OpenShop();
		Run("touch 1 610,160,ended");
		Assert.Equal(2, Application.loadedLevel);
		// Ball 6 costs 50 here: 60 - 50 = 10.
		Assert.Equal(10, PlayerPrefs.GetInt("dinero"));
		Assert.Equal(1, PlayerPrefs.GetInt("b6"));
		Assert.Equal((0.2f, 1.5f), (PlayerPrefs.GetFloat("balonmass"), PlayerPrefs.GetFloat("balontam")));
		Assert.Equal("ball 6", Shop.baloneti.name);
	}

	[Fact]
	public void ShopWithoutMoneyLeavesABallUnboughtButGivesAnOwnedOne()
	{
		PlayerPrefs.SetInt("dinero", 40);
		PlayerPrefs.SetInt("b2", 1);
		OpenShop();
		Run("frames 1");
		Assert.Equal(0.2f, Button("b3").color.a);
		Assert.Equal(0.5f, Button("b2").color.a);
		// The 60 money in MatchTests buys ball 3 at this spot, so its price lies between 41 and
		// 60; with 40 nothing changes and the shop stays open.
		Run("touch 1 610,320,ended");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(40, Shop.dinero);
		Assert.Equal(0, Shop.b3);
		Run("touch 1 410,320,ended");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(40, PlayerPrefs.GetInt("dinero"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("balonmass"));
	}

	[Fact]
	public void ShopBackSavesMoneyAndBallsAndTheMatchKeepsTheFirstBall()
	{
		PlayerPrefs.SetInt("dinero", 40);
		OpenShop();
		Run("touch 1 60,50,ended");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(40, PlayerPrefs.GetInt("dinero"));
		Assert.Equal(1, PlayerPrefs.GetInt("b1"));
		Run("touch 1 400,240,ended", "frames 1");
		Balon ball = Scenes.Find<Balon>();
		// Without a bought ball the match uses mass 0.3 and size 2.5.
		Assert.Equal((0.3f, 2.5f), (ball.rigidbody.mass, ball.transform.localScale.x));
	}
}
