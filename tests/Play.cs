using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state and the scripts' statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test opens the game afresh through the start and plays it with the start's own lines.
public abstract class Play
{
	/// <summary>
	/// Statics outlive a test, so they are reset before Program.Open starts the game on them.
	/// </summary>
	protected Play()
	{
		Shop.baloneti = null;
		Shop.dinero = 0;
		Seleccion1P.nivel = 1;
		SeleccionModo.valor = 0;
		SeleccionModo.music = 0;
		Program.Open();
	}

	protected static string Run(params string[] lines)
	{
		return string.Concat(lines.Select(Program.Run));
	}

	protected static void Menu()
	{
		// 51 frames passes the one-second splash, where 49 frames do not.
		Run("frames 51");
	}

	protected static void Championship()
	{
		Menu();
		Run("touch 1 230,285,ended");
	}

	protected static void OpenShop()
	{
		Championship();
		Run("touch 1 670,240,ended");
	}

	protected static GUITexture Button(string name)
	{
		return Scenes.All<GUITexture>().First(button => button.name == name);
	}

	protected static string Text(string name)
	{
		return Scenes.All<GUIText>().First(text => text.name == name).text;
	}
}
