/*
 * Shows the main menu only after the player accepts a policy, which is stored in PlayerPrefs under
 * acceptPolicy. Start, if acceptance was already stored, or acceptPolicy, on acceptance, hides
 * textHolder, initializes ads, shows an interstitial and activates Play Games. OnGUI draws the
 * menu in a 1280 by 800 reference space, with buttons for level selection, the store page and the
 * leaderboard, which first signs in when not logged in. socialSignIn is set to 1 after a failed
 * sign-in and to 0 after a successful one.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using GooglePlayGames;
[Serializable]
public class mainMenuScript : MonoBehaviour
{
	public Texture2D mainTexture;
	public Texture2D startGameBtn;
	public Texture2D rateGameBtn;
	public Texture2D signInBtn;
	public Texture2D leaderBoardBtn;
	public GUIStyle gui;
	public GameObject textHolder;
	/// <summary>
	/// Gates all menu drawing in OnGUI until the policy is accepted.
	/// </summary>
	private bool showInterface = false;
	public float originalWidth = 1280.0f;
	public float originalHeight = 800.0f;
	private Vector3 scale;
	public bool isReady;
	public void Start()
	{
		if (PlayerPrefs.GetInt("acceptPolicy") == 1) {
			textHolder.SetActive(false);
			showInterface = true;
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
			ChartboostSDK.Chartboost.showInterstitial(CBLocation.MainMenu);
			GooglePlayGames.PlayGamesPlatform.Activate();
		}
	}

	public void acceptPolicy()
	{
		PlayerPrefs.SetInt("acceptPolicy", 1);
		textHolder.SetActive(false);
		showInterface = true;
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		ChartboostSDK.Chartboost.showInterstitial(CBLocation.MainMenu);
		GooglePlayGames.PlayGamesPlatform.Activate();
		// GetInt returns 0 for a key never saved, so a first acceptance always attempts sign-in.
		if (PlayerPrefs.GetInt("socialSignIn")==0)
			Social.localUser.Authenticate (OnAutoFirstTime);
	}
	public void leanMorePolicy()
	{
		Application.OpenURL("http://www.rentavia.com/privacy-policy.html");
	}
	public void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if (showInterface) {
			GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), mainTexture);
			// The right edge sits 20 units left of the 640 centre, mirroring the rate button that
			// starts at 660.
			if (GUI.Button (new Rect ((640-startGameBtn.width-20), 635, startGameBtn.width, startGameBtn.height), startGameBtn, gui)) {
				Application.LoadLevel("levelSelect");
			}
			if (GUI.Button (new Rect (660, 635, rateGameBtn.width, rateGameBtn.height), rateGameBtn, gui)) {
				Application.OpenURL ("market://details?id=" + "com.zalmeren.tractorparkingsimulator3d");
			}
			if (GUI.Button (new Rect (10, 10, leaderBoardBtn.width, leaderBoardBtn.height), leaderBoardBtn, gui)) {
				if (!GameVars.isLoggedIn)
					Social.localUser.Authenticate(OnAuthCB);
				else
				   Social.ShowLeaderboardUI ();
			}
		}
		// Restores the saved matrix so GUI drawn elsewhere is not scaled.
		GUI.matrix = svMat;
	}
		
	public void OnAuthCB(bool result) {
		if (result)
		{
			GameVars.isLoggedIn = true;
			PlayerPrefs.SetInt("socialSignIn", 0);
		}
		else
		{
			GameVars.isLoggedIn = false;
			PlayerPrefs.SetInt("socialSignIn", 1);
		}
	}
	/// <summary>
	/// Unlike OnAuthCB, a failure here leaves GameVars.isLoggedIn unchanged.
	/// </summary>
	public void OnAutoFirstTime(bool result) {
		if (result)
		{
			GameVars.isLoggedIn = true;
			PlayerPrefs.SetInt("socialSignIn", 0);
		}
		else PlayerPrefs.SetInt("socialSignIn", 1);
	}
	

}
