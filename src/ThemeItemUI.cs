/*
 * Shows one theme with its price, buys it with coins and marks it current, saving each change; it
 * rereads ownership and selection from shared game data whenever the game signals a change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeItemUI : MonoBehaviour {
	GameData Data;
	bool HAS_THEME;
	bool IS_SELECTED;
	public Theme Theme;
	public Image Preview;
	public Text ThemeName;
	public GameObject Selected;
	public GameObject BuyButton;
	public Text Price;

	void Start () {
		Data = Game.instance.Data;
		Preview.sprite = Theme.preview;
		ThemeName.text = Theme.theme_name;
		Price.text = string.Empty + Theme.price;


		UpdateData ();
		// Unsubscribed in OnDestroy so a destroyed item is not called back.
		Game.instance.OnDataChanged += UpdateData;
	}

	void OnDestroy () {
		Game.instance.OnDataChanged -= UpdateData;
	}



	public void SelectTheme () {
		if ( HAS_THEME ) {
			IS_SELECTED = true;
			Data.current_theme = Theme.id;
			Game.instance.SaveData ();
			Game.instance.UpdateTheme ();
			UpdateUI ();
		}
	}

	public void Buy () {
		if ( Data.coins >= Theme.price ) {
			HAS_THEME = true;
			Data.got_themes.Add (Theme.id);
			Data.coins -= Theme.price;
			Game.instance.SaveData ();
			// Buying selects the theme at once; with too few coins nothing happens.
			SelectTheme ();
		}
	}

	void UpdateData () {
		HAS_THEME = Data.got_themes.Contains (Theme.id);
		IS_SELECTED = Data.current_theme == Theme.id;
		UpdateUI ();
	}

	void UpdateUI () {
		Selected.SetActive ( IS_SELECTED );
		BuyButton.SetActive ( !HAS_THEME );
	}
}
