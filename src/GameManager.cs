/*
 * Boots the game and runs a full-screen loading overlay that scene changes share. Start prepares
 * the saves, language and fonts, then fades the overlay in. init then loads the persistant save
 * and the player save in a chain that ends in goMainMenu. show and hide fade the panel's alpha
 * with NGUI tweens and queue later steps through Invoke and EventDelegate by method name, so those
 * strings must match the private method names. Each direction keeps one pending callback, in
 * callbackShow or callbackHide, and a later show or hide replaces an earlier callback before it
 * runs; hideCallback also turns the UI camera off and clears GameConfig.blockInput.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

///<summary>
///GameManager
///</summary>  

public class GameManager : UnitySingletonPersistent<GameManager> {

	public UICamera cameraUI;
	public UIPanel panel;
	public UISprite background;
	public UILabel label;

	private System.Action callbackShow;
	private System.Action callbackHide;


	public void Start() {
		Singleton<GameSave>.Instance.init();
		TextManager.LoadLanguage(getLanguage());
		Singleton<AssetUIStore>.Instance.loadFontIngameTexture(getLanguage());
		ItemLibrary.Instance.gameObject.SetActive(true);

		// The tween waits 2 s, then raises alpha to 1 over 0.5 s, and init runs only when it
		// completes. Profile creation and save loading therefore start about 2.5 s after Start,
		// behind an opaque overlay.
		TweenParms parms = new TweenParms();
		parms.Prop("alpha", 1.0f);
		parms.Delay(2.0f);
		parms.OnComplete(init);
		HOTween.To(panel, 0.5f, parms);
	}

	private void init() {
		Singleton<GameConfig>.Instance.createProfile();


		// Chains the loads: the persistant save first, then the player save, then loadEnded. Both
		// loaders call back at once when their file is absent, and a corrupt player save is
		// deleted before calling back, so a fresh or damaged install still reaches the menu.
		Singleton<GameSave>.Instance.loadPersistant(delegate() { Singleton<GameSave>.Instance.loadPlayer(loadEnded); } );

	}
		

	/// <summary>
	/// Uses the Steam client's language name when Steam is up, otherwise the OS language, and falls
	/// back to en_EN for anything unmatched. Polish is returned only while
	/// GameConfig.ACTIVE_LANGUAGE_POLISH is set. Example: Steam reports "schinese" → "zh_CHS".
	/// </summary>
	public static string getLanguage() {
		if (SteamManager.Initialized) {
			string culture = Steamworks.SteamApps.GetCurrentGameLanguage();
			switch (culture) {
				case "english":
					return "en_EN";
				case "german":
					return "de_DE";
				case "french":
					return "fr_FR";
				case "italian":
					return "it_IT";
				case "spanish":
					return "es_ES";
				case "russian":
					return "ru_RU";
				case "polish":
					if (GameConfig.ACTIVE_LANGUAGE_POLISH) return "pl_PL";
					else return "en_EN";
				case "koreana":
					return "ko_KR";
				case "japanese":
					return "ja_JP";
				case "schinese":
					return "zh_CHS";
				case "tchinese":
					return "zh_CHT";
				default :
					return "en_EN";
			}
		}
		else {
			if (Application.systemLanguage == SystemLanguage.French) {
				return "fr_FR";
			}
			else if (Application.systemLanguage == SystemLanguage.German) {
				return "de_DE";
			}
			else if (Application.systemLanguage == SystemLanguage.Italian) {
				return "it_IT";
			}
			else if (Application.systemLanguage == SystemLanguage.Spanish) {
				return "es_ES";
			}
			else if (Application.systemLanguage == SystemLanguage.Russian) {
				return "ru_RU";
			}
			else if (Application.systemLanguage == SystemLanguage.Polish) {
				if (GameConfig.ACTIVE_LANGUAGE_POLISH)
					return "pl_PL";
				else return "en_EN";

			}
			else if (Application.systemLanguage == SystemLanguage.Korean) {
				return "ko_KR";
			}
			else if (Application.systemLanguage == SystemLanguage.Japanese) {
				return "ja_JP";
			}
			else {
				string chineseLanguage = GameManager.getChineseLanguage();
				if (chineseLanguage == null) return "en_EN";
				else return chineseLanguage;
			}
		}
	}

	/// <summary>
	/// Splits Chinese into traditional or simplified through java.util.Locale. Example: a default
	/// locale of "zh_HK" gives "zh_CHT", and "zh_CN" gives "zh_CHS". A locale whose language is not
	/// zh returns null; an exception from the Java calls is logged and yields zh_CHS.
	/// </summary>
	private static string getChineseLanguage() {
		if (Application.systemLanguage != SystemLanguage.Chinese)
			return null;
		try {
			AndroidJavaClass localeClass = new AndroidJavaClass("java.util.Locale");
			AndroidJavaObject localeInstance = localeClass.CallStatic<AndroidJavaObject>("getDefault");
			string language = localeInstance.Call<string>("getLanguage");
			if (language != "zh")
				return null;
			string country = localeInstance.Call<string>("toString");
			if (country == "zh_TW" || country == "zh_HK") {
				return "zh_CHT";
			}
			else {
				return "zh_CHS";
			}
		}
		catch (System.Exception ex){
			Debug.Log("Get chinese error: " + ex.Message);
			return "zh_CHS";
		}
	}






	private void loadEnded() {
		goMainMenu();
	}
	
	public void goMainMenu () {

		if (GameConfig.UNLOCK_MERCENARIES_BASE) {
			MetaGame.GetInstance().hasSpearmanA = true;
			MetaGame.GetInstance().hasBowmanA = true;
			MetaGame.GetInstance().hasPaladinA = true;
			MetaGame.GetInstance().hasCrossbowmanA = true;
			MetaGame.GetInstance().hasStandardBearerA = true;
			MetaGame.GetInstance().hasAlchemistA = true;
			MetaGame.GetInstance().hasScoutA = true;
			MetaGame.GetInstance().hasAssassinA = true;
			MetaGame.GetInstance().hasMageA = true;
		}

		// Scenes change only after the overlay is opaque. The first visit adds the game and battle
		// UI scenes on top of the menu, and clearing GameConfig.firstLoad stops later visits from
		// adding them again. Smartphones use the Wide variants.
		show(delegate() {
			if (AssetUIStorePre.isSmartphone()) {
				Application.LoadLevel("UIMenuWide");
				if (GameConfig.firstLoad) {
					Application.LoadLevelAdditive ("UIGameWide");
					Application.LoadLevelAdditive ("UIBattleWide");
					GameConfig.firstLoad = false;
				}
			} else {
				Application.LoadLevel("UIMenu");
				if (GameConfig.firstLoad) {
					Application.LoadLevelAdditive ("UIGame");
					Application.LoadLevelAdditive ("UIBattle");
					GameConfig.firstLoad = false;
				}
			}
		});

	}
	
	public void goInGame (GameConfig.QuestState state) {
		show(delegate() {
			Singleton<GameConfig>.Instance.questState = state;
			
			Application.LoadLevel("World");
		});
	}
	
	
	public void showBattle (System.Action callback) {
		label.gameObject.SetActive(false);
		callbackShow = callback;
		cameraUI.gameObject.SetActive(true);
		panel.alpha = 1.0f;
		background.fillAmount = 0;
		
		TweenParms parms = new TweenParms();
		parms.Prop("fillAmount", 1.0f);
		parms.Ease(EaseType.EaseOutSine);
		parms.OnComplete(showEndBattle);
		HOTween.To(background, 1.0f, parms);
	}
	
	public void dismissBattle (System.Action callback) {
		label.gameObject.SetActive(true);
		label.text = TextManager.GetText("ui_loading");
		callbackShow = callback;
		cameraUI.gameObject.SetActive(true);
		TweenAlpha twa = TweenAlpha.Begin(panel.gameObject, 0.25f, 1.0f);
		// TweenAlpha.Begin can return the tween already on the panel, so clearing drops finish
		// handlers added by an earlier fade, such as hideEnd, which would otherwise fire as well.
		twa.onFinished.Clear();
		twa.onFinished.Add(new EventDelegate(this, "showEndDismissBattle"));
	}
	
	private void showEndDismissBattle() {
		Invoke("showCallback", 0.25f);
	}
	
	private  void showEndBattle() {
		label.gameObject.SetActive(true);
		label.text = TextManager.GetText("ui_loading");
		Invoke("showCallback", 0.25f);
	}
	
	/// <summary>
	/// hideBattle clears callbackHide, so a callback stored by an earlier hide(callback) does not
	/// run again.
	/// </summary>
	public void hideBattle() {
		callbackHide = null;
		Invoke("hideBeginBattle", 0.25f);
	}
	
	private void hideBeginBattle() {
		TweenAlpha twa = TweenAlpha.Begin(panel.gameObject, 0.25f, 0.0f);
		twa.onFinished.Clear();
		twa.onFinished.Add(new EventDelegate(this, "hideEndBattle"));
	}
	
	private void hideEndBattle() {
		Invoke("hideCallback", 0.25f);
	}

	public void show(System.Action callback) {
		label.gameObject.SetActive(true);
		label.text = TextManager.GetText("ui_loading");
		background.fillAmount = 1;
		callbackShow = callback;
		cameraUI.gameObject.SetActive(true);

		// Drops any Invoke still pending on this component, for example a hideBegin queued by
		// hide, so the overlay is not faded out after this show starts.
		CancelInvoke();
		TweenAlpha twa = TweenAlpha.Begin(panel.gameObject, 0.25f, 1.0f);
		twa.onFinished.Clear();
		twa.onFinished.Add(new EventDelegate(this, "showEnd"));
	}

	private void showEnd() {
		Invoke("showCallback", 0.5f);
	}

	private void showCallback() {
		if (callbackShow != null) callbackShow();
	}

	public void hide() {
		hide(null);
	}
	
	public void hide(System.Action callback) {
		callbackHide = callback;
		// Waits 0.5 s, fades out over 0.25 s, then runs hideCallback 0.5 s after the fade ends,
		// about 1.25 s in total.
		Invoke("hideBegin", 0.5f);
	}
	
	private void hideBegin() {
		TweenAlpha twa  = TweenAlpha.Begin(panel.gameObject, 0.25f, 0.0f);
		// Runs after the tween starts and cancels every pending Invoke on the component, including
		// a showCallback still waiting from show.
		CancelInvoke();
		twa.onFinished.Clear();
		twa.onFinished.Add(new EventDelegate(this, "hideEnd"));
	}
	
	private void hideEnd() {
		Invoke("hideCallback", 0.5f);
	}
	
	private void hideCallback() {
		if (callbackHide != null) callbackHide();
		cameraUI.gameObject.SetActive(false);
		GameConfig.blockInput = false;
	}
}
