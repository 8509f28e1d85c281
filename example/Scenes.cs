// The start's scenes: each scene's objects built in code, filled in as Unity's inspector would.
// Buttons are GUITextures laid out on the 800 x 480 screen (y counts up from the bottom);
// textures and clips are blank placeholders named after what they show.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Fills Scenes.objects with the loaded scene's objects. Program hooks Build into Engine.build, so
/// it runs each time Engine.Load has cleared GameObject.all.
/// </summary>
public static class Scenes
{
	// the loaded scene's objects, in the order they were made
	public static readonly List<GameObject> objects = new List<GameObject>();

	public static void Build(int n)
	{
		// objects is static and outlives a scene. Without clearing it, All and Find would still
		// list the last scene's buttons and ball.
		objects.Clear();
		// Scenes 0 to 3 are menus. Any other n up to 14 builds a match, and a larger n leaves the
		// scene empty.
		if (n == 0)
			Add<Pasar>("Splash").gui = Button("gui", 0, 0, 400, 240, "splash");
		else if (n == 1)
		{
			SeleccionModo menu = Add<SeleccionModo>("Menu");
			menu.gui = Button("gui", 0, 0, 800, 480, "menu background");
			menu.g1p = Button("g1p", 90, 200, 280, 170, "1 player");
			menu.g2p = Button("g2p", 430, 200, 280, 170, "2 players");
			menu.exi = Button("exi", 700, 400, 80, 60, "exit");
			menu.sens = Button("sens", 60, 60, 410, 40, "sensitivity");
			menu.boli = Button("boli", 230, 50, 60, 60, "knob");
			menu.mus = Button("mus", 620, 50, 100, 80, "music");
		}
		else if (n == 2)
		{
			Seleccion1P championship = Add<Seleccion1P>("Championship");
			championship.gui = Button("gui", 0, 0, 800, 480, "championship background");
			// pais and niv start with no texture, so Program.Show skips them until a script gives
			// them one from banderas or niveles.
			championship.pais = Button("pais", 300, 170, 200, 150, null);
			championship.niv = Button("niv", 300, 340, 200, 60, null);
			championship.sho = Button("sho", 600, 170, 140, 140, "shop");
			championship.res = Button("res", 60, 170, 140, 140, "restart");
			championship.bac = Button("bac", 20, 20, 100, 70, "back");
			championship.banderas = new Texture[10];
			championship.niveles = new Texture[10];
			for (int i = 0; i < 10; i++)
			{
				// Entry i is named after i + 1, so banderas[0] is "flag 1" and banderas[9] is
				// "flag 10".
				championship.banderas[i] = new Texture { name = "flag " + (i + 1) };
				championship.niveles[i] = new Texture { name = "level " + (i + 1) };
			}
			championship.GuiDinero = Add<GUIText>("GuiDinero");
		}
		else if (n == 3)
		{
			Shop shop = Add<Shop>("Shop");
			shop.bac = Button("bac", 20, 20, 100, 70, "back");
			shop.GuiDinero = Add<GUIText>("GuiDinero");
			shop.balones = new GUITexture[6];
			shop.balonesPos = new bool[6];
			for (int i = 0; i < 6; i++)
				shop.balones[i] = Button("b" + (i + 1), 150 + i % 3 * 200, 260 - i / 3 * 160, 120, 120, "ball " + (i + 1));
		}
		else if (n <= 14)
			Match(n);
	}

	// Scene 4: two players; scenes 5 to 14: levels 1 to 10 against the CPU, the player on the right.
	static void Match(int n)
	{
		// The ground rectangle runs x -48 to 48 and z -28 to 28. Renderer.isVisible tests a body's
		// x and z against it.
		Engine.view = new Rect(-48, -28, 96, 56);
		// In scene 4, right is -1, which puts por1 at x -34.1 and Port1 at x -38.
		float right = n == 4 ? -1 : 1; // 1: por1 and Port1 on the right
		// The ball is a 2.5 cube, so Body rests it at y 1.25.
		GameObject ball = Body("Balon", 0, 2.5f, 0.3f, 0.3f);
		ball.renderer.material.mainTexture = new Texture { name = "ball 1" };
		Balon balon = ball.AddComponent<Balon>();
		// The audio shortcut looks up this AudioSource. Without it, the ball's sounds have no
		// source to play through.
		ball.AddComponent<AudioSource>();
		balon.audios = Clips("goal", "bounce");
		balon.parti = Add<ParticleSystem>("Particles");
		balon.partiObject = balon.parti.gameObject;
		balon.marc = Add<GUIText>("marc");
		// Each keeper stands 3.9 in front of its own goal (38 - 34.1).
		GameObject por1 = balon.por1 = Keeper("por1", 34.1f * right);
		GameObject por2 = balon.por2 = Keeper("por2", -34.1f * right);
		GameObject port1 = Goal("Port1", 38 * right);
		GameObject port2 = Goal("Port2", -38 * right);
		Add<Sombra>("Sombra").balon = ball;
		GameObject cam = Add<Cam>("Cam").gameObject;
		cam.transform.position = new Vector3(0, 100, 0);
		// Touches and Touch1Player name the same fields, as the inspector fills them
		MonoBehaviour controller = n == 4 ? Add<Touches>("Controller") : Add<Touch1Player>("Controller");
		controller.gameObject.AddComponent<AudioSource>();
		// With dynamic, the same assignments reach either controller type. A field that either
		// type lacks fails only at run time, with a binder exception.
		dynamic fields = controller;
		fields.portero1 = por1;
		fields.portero2 = por2;
		fields.balon = ball;
		fields.vel = 20;
		fields.audios = Clips("kick", "whistle");
		fields.cam = cam;
		fields.indTiro1 = Button("indTiro1", 20, 400, 60, 60, "shot indicator");
		if (n == 4)
		{
			fields.indTiro2 = Button("indTiro2", 720, 400, 60, 60, "shot indicator");
			return;
		}
		// Scene 5 is level 1 and scene 14 is level 10. At level 3, vel2 = 11, fuerza2 = 55,
		// rangofallo = 0.8 and rangofuerza = 7.
		int level = n - 4;
		Touch1Player player = (Touch1Player)controller;
		player.GUItiempo = Add<GUIText>("tiempo");
		player.porteria1 = port1;
		player.porteria2 = port2;
		player.vel2 = 8 + level;
		player.fuerza2 = 40 + 5 * level;
		player.rangofallo = 0.5f + 0.1f * level;
		player.rangofuerza = 4 + level;
	}

	// the scene's components of that kind
	public static IEnumerable<T> All<T>() where T : Component
	{
		foreach (GameObject gameObject in objects)
		{
			// GetComponent yields only the first T of each object, in the order the objects were
			// made.
			T component = gameObject.GetComponent<T>();
			if (component != null)
				yield return component;
		}
	}

	public static T Find<T>() where T : Component
	{
		// Gives null when the scene has none, as in menu scenes, where Program.Show then prints no
		// ball line.
		return All<T>().FirstOrDefault();
	}

	static GameObject Object(string name)
	{
		GameObject gameObject = new GameObject(name);
		// The GameObject constructor also adds the object to GameObject.all, which is the list the
		// engine runs and moves.
		objects.Add(gameObject);
		return gameObject;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return Object(name).AddComponent<T>();
	}

	static GUITexture Button(string name, float x, float y, float width, float height, string texture)
	{
		GUITexture button = Add<GUITexture>(name);
		button.pixelInset = new Rect(x, y, width, height);
		// With a null texture, the button keeps none, and Show skips it.
		if (texture != null)
			button.texture = new Texture { name = texture };
		return button;
	}

	static AudioClip[] Clips(params string[] names)
	{
		AudioClip[] clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++)
			clips[i] = new AudioClip { name = names[i] };
		return clips;
	}

	// a body resting on the ground at x, a cube of the given size
	static GameObject Body(string name, float x, float size, float mass, float drag)
	{
		GameObject body = Object(name);
		// Centring at half the size puts the cube's bottom on the ground at y 0, where
		// Engine.Physics holds bodies. A 4.7 keeper sits at y 2.35.
		body.transform.position = new Vector3(x, size / 2, 0);
		body.transform.localScale = new Vector3(size, size, size);
		Rigidbody rigidbody = body.AddComponent<Rigidbody>();
		rigidbody.mass = mass;
		rigidbody.drag = drag;
		body.AddComponent<Renderer>();
		return body;
	}

	static GameObject Keeper(string name, float x)
	{
		GameObject keeper = Body(name, x, 4.7f, 1, 5);
		// origen takes the goal's x from the keeper's side: a keeper at 34.1 gets (38, 2, 0), and
		// one at -34.1 gets (-38, 2, 0).
		keeper.AddComponent<Manos>().origen = new Vector3(x > 0 ? 38 : -38, 2, 0);
		return keeper;
	}

	// a goal: a trigger box 4 deep, 12 high and 16 wide
	static GameObject Goal(string name, float x)
	{
		GameObject goal = Object(name);
		// Centred at y 6, the box spans y 0 to 12. At x 38 it spans x 36 to 40 and z -8 to 8. The
		// engine sends OnTriggerEnter when a body moves from outside to inside it.
		goal.transform.position = new Vector3(x, 6, 0);
		goal.transform.localScale = new Vector3(4, 12, 16);
		goal.AddComponent<Collider>().isTrigger = true;
		return goal;
	}
}
