/*
 * Keeps a shadow under the ball by copying the ball's x and z and pinning its own y at 0.1. It
 * also widens the shadow on x and z as the ball rises.
 */
using System;
using UnityEngine;

[Serializable]
public class Sombra : MonoBehaviour
{
	public GameObject balon;

	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.x = balon.transform.position.x;
		transform.position = position;
		Vector3 position2 = transform.position;
		position2.z = balon.transform.position.z;
		transform.position = position2;
		Vector3 position3 = transform.position;
		position3.y = 0.1f;
		transform.position = position3;
		Vector3 localScale = transform.localScale;
		// Scale grows linearly with ball height: at y 0 it is 0.3, and at y 22 it is 1.3.
		localScale.z = 0.3f + balon.transform.position.y / 22f;
		transform.localScale = localScale;
		Vector3 localScale2 = transform.localScale;
		localScale2.x = 0.3f + balon.transform.position.y / 22f;
		transform.localScale = localScale2;
	}
}
