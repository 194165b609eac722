/*
 * While enabled, checks every 0.5 s whether the platform's social local user is signed in and sets
 * the button label and icon to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILogoutButtonGoogle : MonoBehaviour {
	public Sprite loggedIn;
	public Sprite loggedOut;
	public Text subtitle1;
	public Image icon;
	
	void OnEnable () {
		// The first check runs at once (delay 0); OnDisable cancels the polling, so nothing runs
		// while the button is hidden, and enabling it again restarts the checks.
		InvokeRepeating("UpdateLogoutButton", 0f, 0.5f);
	}
	
	void OnDisable () {
		CancelInvoke("UpdateLogoutButton");
	}
	
	void UpdateLogoutButton () {
		Debug.Log("Updating login button");
		if (Social.localUser.authenticated == true) {
			subtitle1.text = "LOG OUT";
			icon.sprite = loggedIn;
		} else {
			subtitle1.text = "LOG IN";
			icon.sprite = loggedOut;
		}
	}
}
