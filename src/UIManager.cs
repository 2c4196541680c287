/*
 * Shows one screen at a time: each open call plays the click sound unless muted, hides every
 * screen, then shows the chosen one; credits open as an overlay on top.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
	public AudioSource SFX;
	public GameObject Title;
	public GameObject Shop;
	public GameObject Skins;
	public GameObject Powers;
	public GameObject Menu;
	public GameObject Levels;
	public GameObject Credits;

	/// <summary>
	/// Back always returns to the title screen.
	/// </summary>
	public void Back () {
		DisableAll ();
		Title.SetActive (true);
	}


	public void OpenShop () {
		DisableAll ();
		Shop.SetActive (true);
	}

	public void OpenSkins () {
		DisableAll ();
		Skins.SetActive (true);
	}

	public void OpenPowers () {
		DisableAll ();
		Powers.SetActive (true);
	}

	public void OpenMenu () {
		DisableAll ();
		Menu.SetActive (true);
	}

	public void OpenLevels () {
		DisableAll ();
		Levels.SetActive (true);
	}

	/// <summary>
	/// Credits is not hidden here, so it stays open across screen changes until CloseCredits.
	/// </summary>
	void DisableAll () {
		if ( !Game.instance.Data.disableSFX ) {
			SFX.Play ();
		}

		Title.SetActive (false);
		Shop.SetActive (false);
		Skins.SetActive (false);
		Powers.SetActive (false);
		Menu.SetActive (false);
		Levels.SetActive (false);
	}

	// CREDITS
	public void OpenCredits () {
		Credits.SetActive ( true );
	}

	public void CloseCredits () {
		Credits.SetActive ( false );
	}
}
