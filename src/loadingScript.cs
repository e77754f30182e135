/*
 * Starts loading the level named by Game.level_name in the background and, on each GUI pass, draws
 * a full-screen image plus a progress bar that widens with load progress.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
[Serializable]
public class loadingScript : MonoBehaviour
{
	public Texture2D mainTexture;
	public float originalWidth = 800.0f;
	public float originalHeight = 1280.0f;
	private Vector3 scale;
	public Texture2D progressBar;
	private AsyncOperation async = null;
	private float progress = 0.0f;
	public void Start()
	{
		async = Application.LoadLevelAsync(Game.level_name);
	}
	public void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainTexture);
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		// Later GUI coordinates use an 800 by 1280 reference space stretched to the screen, so y
		// 1230 sits near the bottom.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if (async != null)
		{
			progress = async.progress;
			// At progress 0.5 the bar is 400 reference units wide.
			GUI.DrawTexture(new Rect(0, 1230, originalWidth * Mathf.Clamp01(progress), 50), progressBar);
		}
	}
}
