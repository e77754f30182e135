/*
 * Moves this object to a fixed world position when it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class setPos : MonoBehaviour
{
	public void Start()
	{
		transform.position = new Vector3(36.57207f, 2.837535f, 71.35246f);
	}
}
