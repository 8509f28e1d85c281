using System;
using UnityEngine;

[Serializable]
public class Sombra : MonoBehaviour
{
	public GameObject balon;

	public virtual void Update()
	{
		float x = balon.transform.position.x;
		Vector3 position = transform.position;
		float num;
		position.x = (num = x);
		transform.position = position;
		float z = balon.transform.position.z;
		Vector3 position2 = transform.position;
		float num2;
		position2.z = (num2 = z);
		transform.position = position2;
		float y = 0.1f;
		Vector3 position3 = transform.position;
		float num3;
		position3.y = (num3 = y);
		transform.position = position3;
		float num4 = 0.3f + balon.transform.position.y / 22f;
		Vector3 localScale = transform.localScale;
		float num5;
		localScale.z = (num5 = num4);
		transform.localScale = localScale;
		float num6 = 0.3f + balon.transform.position.y / 22f;
		Vector3 localScale2 = transform.localScale;
		float num7;
		localScale2.x = (num7 = num6);
		transform.localScale = localScale2;
	}
}
