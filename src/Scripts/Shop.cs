/*
 * Runs the ball shop screen. Start reads which of six balls are owned from PlayerPrefs into
 * balonesPos and sets each icon's transparency from ownership and the money in dinero. Update then
 * watches a single touch. Releasing on a ball buys it for 50 if it isn't owned yet, or simply
 * selects it. The choice goes into the static balonmass, balontam and baloneti, which
 * Touch1Player.Start reads after scene 2 loads. Releasing on bac saves money and ownership and
 * leaves the same way.
 */
using System;
using UnityEngine;

[Serializable]
public class Shop : MonoBehaviour
{
	/// <summary>
	/// Back button: its alpha is 0.4 at rest, 0.7 while a touch is held on it, and 0.5 when the
	/// touch is released.
	/// </summary>
	public GUITexture bac;

	[NonSerialized]
	public static int dinero;

	public GUIText GuiDinero;

	/// <summary>
	/// Indexed 0 to 5 in parallel with balonesPos, so both arrays need at least six elements for
	/// Start and Update to work.
	/// </summary>
	public GUITexture[] balones;

	public bool[] balonesPos;

	/// <summary>
	/// b1 to b6 are 1 when that ball is owned and are saved under the keys "b1" to "b6". GetInt
	/// gives 0 for a missing key, which reads as not owned.
	/// </summary>
	[NonSerialized]
	public static int b1;

	[NonSerialized]
	public static int b2;

	[NonSerialized]
	public static int b3;

	[NonSerialized]
	public static int b4;

	[NonSerialized]
	public static int b5;

	[NonSerialized]
	public static int b6;

	/// <summary>
	/// Touch1Player applies balonmass as the ball's rigidbody mass and balontam as its uniform
	/// scale.
	/// </summary>
	[NonSerialized]
	public static float balonmass;

	[NonSerialized]
	public static float balontam;

	[NonSerialized]
	public static Texture baloneti;

	public virtual void Start()
	{
		// The first ball counts as owned whatever was stored.
		b1 = 1;
		b2 = PlayerPrefs.GetInt("b2");
		b3 = PlayerPrefs.GetInt("b3");
		b4 = PlayerPrefs.GetInt("b4");
		b5 = PlayerPrefs.GetInt("b5");
		b6 = PlayerPrefs.GetInt("b6");
		if (b1 == 1)
		{
			balonesPos[0] = true;
		}
		else
		{
			balonesPos[0] = false;
		}
		if (b2 == 1)
		{
			balonesPos[1] = true;
		}
		else
		{
			balonesPos[1] = false;
		}
		if (b3 == 1)
		{
			balonesPos[2] = true;
		}
		else
		{
			balonesPos[2] = false;
		}
		if (b4 == 1)
		{
			balonesPos[3] = true;
		}
		else
		{
			balonesPos[3] = false;
		}
		if (b5 == 1)
		{
			balonesPos[4] = true;
		}
		else
		{
			balonesPos[4] = false;
		}
		if (b6 == 1)
		{
			balonesPos[5] = true;
		}
		else
		{
			balonesPos[5] = false;
		}
		int num = 0;
		Color color = bac.color;
		color.a = 0.4f;
		bac.color = color;
		// Each icon is first dimmed to 0.2, then raised to 0.5 if it is owned or affordable. For
		// example, with dinero 40 an unowned ball stays at 0.2.
		for (num = 0; num < 6; num++)
		{
			Color color2 = balones[num].color;
			color2.a = 0.2f;
			balones[num].color = color2;
			if (!balonesPos[num] && dinero < 50)
			{
				continue;
			}
			Color color3 = balones[num].color;
			color3.a = 0.5f;
			balones[num].color = color3;
		}
		// Defaults the selection to ball 0 with mass 0.3. balontam keeps whatever value it already
		// had.
		baloneti = balones[0].texture;
		balonmass = 0.3f;
	}

	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel(2);
		}
		else if (Input.touchCount > 0)
		{
			if (bac.HitTest(Input.GetTouch(0).position) && (Input.touches[0].phase == TouchPhase.Stationary || Input.touches[0].phase == TouchPhase.Moved))
			{
				Color color = bac.color;
				color.a = 0.7f;
				bac.color = color;
			}
			if (bac.HitTest(Input.GetTouch(0).position) && Input.touches[0].phase == TouchPhase.Ended)
			{
				Color color2 = bac.color;
				color2.a = 0.5f;
				bac.color = color2;
				PlayerPrefs.SetInt("dinero", dinero);
				Application.LoadLevel(2);
				PlayerPrefs.SetInt("b1", b1);
				PlayerPrefs.SetInt("b2", b2);
				PlayerPrefs.SetInt("b3", b3);
				PlayerPrefs.SetInt("b4", b4);
				PlayerPrefs.SetInt("b5", b5);
				PlayerPrefs.SetInt("b6", b6);
			}
			int num = 0;
			for (num = 0; num < 6; num++)
			{
				// Skips this icon unless the touch ended on it and the ball is either owned or
				// affordable. Example: dinero 60 and unowned ball 2 leaves dinero at 10 and marks
				// the ball owned.
				if (!balones[num].HitTest(Input.GetTouch(0).position) || Input.touches[0].phase != TouchPhase.Ended || (dinero < 50 && !balonesPos[num]))
				{
					continue;
				}
				if (!balonesPos[num])
				{
					dinero -= 50;
					balonesPos[num] = true;
				}
				// Per-ball mass and size table. Ball 4 is the heaviest at mass 2, and ball 2 is
				// the largest at size 3.5.
				if (num == 0)
				{
					b1 = 1;
					balonmass = 0.3f;
					balontam = 2.5f;
				}
				else if (num == 1)
				{
					b2 = 1;
					balonmass = 0.5f;
					balontam = 2.2f;
				}
				else if (num == 2)
				{
					b3 = 1;
					balonmass = 0.12f;
					balontam = 3.5f;
				}
				else if (num == 3)
				{
					b4 = 1;
					balontam = 2.5f;
					balonmass = 0.3f;
				}
				else if (num == 4)
				{
					b5 = 1;
					balonmass = 2f;
					balontam = 2.3f;
				}
				else if (num == 5)
				{
					b6 = 1;
					balonmass = 0.2f;
					balontam = 1.5f;
				}
				// The texture lives only in the static field, while mass and size are also written
				// to PlayerPrefs.
				baloneti = balones[num].texture;
				Application.LoadLevel(2);
				PlayerPrefs.SetInt("b1", b1);
				PlayerPrefs.SetInt("b2", b2);
				PlayerPrefs.SetInt("b3", b3);
				PlayerPrefs.SetInt("b4", b4);
				PlayerPrefs.SetInt("b5", b5);
				PlayerPrefs.SetInt("b6", b6);
				PlayerPrefs.SetInt("dinero", dinero);
				PlayerPrefs.SetFloat("balonmass", balonmass);
				PlayerPrefs.SetFloat("balontam", balontam);
			}
		}
		// Refreshes the money display every frame.
		GuiDinero.text = dinero.ToString();
	}
}
