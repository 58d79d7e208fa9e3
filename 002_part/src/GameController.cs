/*
 * Runs one level scene: it starts a countdown timer, enables the saved car, hides and restores
 * on-screen driving controls, and turns game-over codes into cash rewards, result dialogs and
 * interstitial ads. Start prepares everything; in racing mode a coroutine counts down before
 * handing controls to the player. GameOverMessage sets the static isGameover flag first, then a
 * delayed coroutine fills the result dialog. Level progress, cash, car value and sold-car flags
 * all live in PlayerPrefs, and the button handlers read them to decide between the next scene, a
 * car-purchase prompt, a repair dialog or a restart.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Static, so other scripts can read pause and game-over state without a reference; Start
	/// resets isGameover on each scene load, but isPaused is not reset there.
	/// </summary>
	public static bool isPaused = false;
	public static bool isGameover = false;
	public static int[] timePerLevel;
	public int missionDialogueNo; 
	public GameObject[] cars;
	public GameObject Pausebutton = null;
	public GameObject PauseDialoge = null;
	public GameObject Gamedialoge = null;
	public GameObject ResumeButton = null;
	public GameObject MainMenu = null;
	public GameObject Restart = null;
	public GameObject Nextbutton = null;
	public GameObject watchVideoButton=null;
	public GameObject RestartGameDailog = null;
	public GameObject Mainmenudialog = null;
	public GameObject missionDialoug = null;
	public GameObject missionOkBtn = null;
	private bool insidecam = false;
	public Sprite timesUp = null;
	public Sprite gameOver = null;
	public Sprite levelComplete = null;
	public Text MoneyScore;
	public Text TimeScore;
	public Text carValue;
	public GameObject failedStamp;
	public GameObject successStamp;
	//Audio

	public AudioClip TouchSound;
	public AudioClip Fail;
	public AudioClip Win;

	Timer timer;
	bool showads;
	AudioListener audioListener;
	SpriteRenderer Sp;

	public Sprite[] missions;

	[Space(height:10)]
	public GameObject race;
	public GameObject reverse;
	public GameObject leftSteer;
	public GameObject rightSteer;
	public GameObject resetButton;
	public GameObject mapCamera;

	[Space(height:10)]
	public GameObject repair;
	[Space(height:10)]
	public GameObject nitro;
	[Space(height:10)]
	public GameObject armor;
	/// <summary>
	/// Record which boost buttons were visible when disableCarControl hid them, so enableCarControl
	/// can show exactly those again.
	/// </summary>
	private bool isRepairActive = false;
	private bool isNitroActive = false;
	private bool isArmorActive = false;

	public GameObject speechBubbleDialgue;
	public Text starterCounterText;

	public bool isRacingMode=false;


	public Text levelno;
	private bool isWatchVideo = false;


	public GameObject sell_dialgoue;
	public Text dialogueText;
	public GameObject sell_button;
	public GameObject speechCotinueButton;
	public GameObject explicit_repair_dialogue;

	void Awake(){			

	}

	/// <summary>
	/// Restores each boost button only if its flag is set, then clears the flag so a second call
	/// does not show a boost that was already used up or hidden since.
	/// </summary>
	public void enableCarControl(){
		race.SetActive (true);
		reverse.SetActive (true);
		leftSteer.SetActive (true);
		rightSteer.SetActive (true);
		resetButton.SetActive (true);
		mapCamera.SetActive (true);


		if (isRepairActive) {
			repair.SetActive (true);
			isRepairActive = false;
		} 
		if (isNitroActive) {
			nitro.SetActive (true);
			isNitroActive = false;
		}

		if (isArmorActive) {
			armor.SetActive (true);
			isArmorActive = false;
		}

	}

	/// <summary>
	/// Hides steering, pedals, reset and map; a boost button's flag is set only if that button was
	/// active, so hidden boosts stay hidden after the next enableCarControl.
	/// </summary>
	public void disableCarControl(){
		leftSteer.SetActive (false);
		rightSteer.SetActive (false);
		race.SetActive (false);
		reverse.SetActive (false);
		resetButton.SetActive (false);
		mapCamera.SetActive (false);

		if (repair.activeSelf) {
			repair.SetActive (false);
			isRepairActive = true;
		} 
		if (nitro.activeSelf) {
			nitro.SetActive (false);
			isNitroActive = true;
		}

		if (armor.activeSelf) {
			armor.SetActive (false);
			isArmorActive=true;
		}
	}

	void Start(){
		
		MoPubAds.hideBanner(true);
		// Preloads the game-over and both pause interstitials so they are ready when the matching
		// buttons are pressed.
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		MoPubAds.loadAd(MoPubAds._interstitialOnPause,MoPubAds._locGamePauseRestart);
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn,MoPubAds._locGamePauseReturn);
		insidecam = true;
		showads = false;
		Time.timeScale = 1;
		// Scene indices are offset by two from level numbers, so scene 3 shows "Level 1".
		levelno.text = "Level "+(Application.loadedLevel - 2).ToString();
		isGameover = false;
		// Eleven entries, one per level; CreateTimer indexes them with loadedLevel-2, so only
		// scene indices 2 through 12 stay in range.
		timePerLevel= new int[]{700,700,700,700,700,700,700,700,700,700,700};
		CreateTimer ();
		// Only the car whose index equals the saved activeCar is switched on; if no index matches,
		// no car is activated.
		int activeCar = PlayerPrefs.GetInt("activeCar");
		for(int i=0;i<cars.Length;i++){
			if (activeCar == i) {
				cars [i].SetActive (true);
				break;
			} 
		}
		audioListener = GameObject.Find ("Main Camera").GetComponent<AudioListener> ();

		// Boosts chosen earlier are switched on and then immediately hidden by disableCarControl,
		// which records them so the countdown's enableCarControl reveals them together with the
		// driving controls.
		if (isRacingMode) {

			StartCoroutine (showControlsNow ());
			if (boostSelection.isArmor) {
				 armor.SetActive (true);
			}

			if (boostSelection.isRepair) {
				 repair.SetActive (true);
			}

			if (boostSelection.isNitro) {
				 nitro.SetActive (true);
			}

			disableCarControl ();
		}
		Heyzap.HZIncentivizedAd.Fetch();

		// Pays 500 cash only when a rewarded video completes after watchVideoButtonClick set
		// isWatchVideo; an incomplete result clears the flag so a later completion pays nothing.
		Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if ( adState.Equals("incentivized_result_complete") && isWatchVideo)
			{
				//Reward
				int videoAdBonus = PlayerPrefs.GetInt("currentCash");
				videoAdBonus+=500;
				PlayerPrefs.SetInt("currentCash",videoAdBonus);
				MoneyScore.text = PlayerPrefs.GetInt("currentCash").ToString();

			}
			if ( adState.Equals("incentivized_result_incomplete") )
			{
				isWatchVideo = false;
			}
		};
		Heyzap.HZIncentivizedAd.SetDisplayListener(listener);

	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so this countdown stalls while Time.timeScale is 0, for
	/// example while a mission dialog is open.
	/// </summary>
	IEnumerator showControlsNow(){
		yield return new WaitForSeconds (1f);
		starterCounterText.text = 3.ToString();
		yield return new WaitForSeconds (1f);
		starterCounterText.text = 2.ToString();
		yield return new WaitForSeconds (1f);
		starterCounterText.text = 1.ToString();
		yield return new WaitForSeconds (0.5f);
		starterCounterText.text = "GO";
		yield return new WaitForSeconds (0.5f);
		starterCounterText.enabled = false;
		enableCarControl ();
	}

	void OnApplicationQuit(){}

	/// <summary>
	/// Loads the sprite at "Names/l" plus scene index minus one, so scene 3 loads "Names/l2".
	/// </summary>
	void MoveTheLevelNumber(){
		Sprite levelName = (Sprite)Resources.Load ("Names/l" + ((Application.loadedLevel-1)), typeof(Sprite));
		Sp.sprite = levelName;
	}

	void MoveBack(){

	}

	void Update(){
		// Re-enables the listener every frame until game over, which is why the result coroutines
		// can keep audio muted only after GameOverMessage has set isGameover.
		if (!isGameover) audioListener.enabled = true;
	}

	void CreateTimer(){
		GameObject timerGame = new GameObject ("TimerGame");
		timer = timerGame.AddComponent<Timer> ();
		timer.SetTimeDuration(timePerLevel[Application.loadedLevel-2]);
		timer.Start();
		
	}

	/// <summary>
	/// Freezing timeScale stops physics and scaled-time coroutines; ResumeGame undoes both the
	/// dialog and the flag.
	/// </summary>
	void GamePause(){
		PauseDialoge.SetActive (true);
		StopSteer ();
		Time.timeScale = 0;
		isPaused = true;
	}

	void StopSteer(){
	

	}

	/// <summary>
	/// Calls Pause(true) on every CarController found in the scene, not only the player's.
	/// </summary>
	void BrakesTheCar(){
		CarController[] cars = GameObject.FindObjectsOfType (typeof(CarController)) as CarController[];
		foreach (CarController c in cars) {
			c.Pause (true);
		}
	}

	/// <summary>
	/// The rateus counter stops rising at 2; ad_flag is set to 2 on each call.
	/// </summary>
	void RateUS(){
		if (PlayerPrefs.GetInt ("rateus") < 2) {
			PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus") + 1);
			
		}
		PlayerPrefs.SetInt ("ad_flag", 2);
	}

	void NextButton(){
		Application.LoadLevel(Application.loadedLevel+1);
	}
	void MainMenuDialoge(){
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	void ResumeGame(){
		PauseDialoge.SetActive (false);
		Time.timeScale = 1;
		isPaused = false;
	}

	void RestartGame(){
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);

	}
	/// <summary>
	/// Message codes: 1 means time is up, 2 means level complete, 3 means level failed. Each sets
	/// isGameover, pauses the timer and starts a delayed result coroutine.
	/// </summary>
	public void GameOverMessage(int message){
		Pausebutton.SetActive (false);
		disableCarControl ();
		int CurrentCash = PlayerPrefs.GetInt ("currentCash");
		GetComponent<AudioSource> ().Stop ();
		if (message == 1) {
			StartCoroutine (TimesUp ());
			isGameover = true;
			showads = true;
			timer.pause();
			GetComponent<AudioSource> ().PlayOneShot (Fail);
		} 

		if (message == 2) {			
			StartCoroutine (GameComplete ());
			isGameover = true;
			showads = true;
			timer.pause ();
			// Reward depends on the saved car: car 0 earns 5000 plus its stored carValue, car 1
			// earns 8000, and cars 2 and 3 earn 25000. With 1000 cash and a carValue of 1200, car
			// 0 ends at 7200.
			if(PlayerPrefs.GetInt("activeCar")==0){
				Debug.Log("in car 1");
				CurrentCash = (CurrentCash+5000+PlayerPrefs.GetInt("carValue"));
				PlayerPrefs.SetInt("currentCash",CurrentCash);
			}

			if(PlayerPrefs.GetInt("activeCar")==1){
				Debug.Log("in car 1");
				CurrentCash = (CurrentCash+8000);
				PlayerPrefs.SetInt("currentCash",CurrentCash);
			}

			if(PlayerPrefs.GetInt("activeCar")==2){
				Debug.Log("in car 1");
				CurrentCash = (CurrentCash+25000);
				PlayerPrefs.SetInt("currentCash",CurrentCash);
			}
			if(PlayerPrefs.GetInt("activeCar")==3){
				Debug.Log("in car 1");
				CurrentCash = (CurrentCash+25000);
				PlayerPrefs.SetInt("currentCash",CurrentCash);
			}

			GetComponent<AudioSource> ().PlayOneShot (Win);
		} 
		if(message == 3)
		{
			// A failed level still pays 300; continueButtonClick takes 300 back when the player
			// continues.
			CurrentCash = (CurrentCash+300);
			PlayerPrefs.SetInt("currentCash",CurrentCash);
			// Setting playerCarCollision.isLevelFail changes what restartButtonClickTaskComplete
			// does later.
			StartCoroutine (gameFailed ());
			playerCarCollision.isLevelFail = true;
			isGameover = true;
			showads = true;
			timer.pause ();
			GetComponent<AudioSource> ().PlayOneShot (Fail);
		}
	}

	IEnumerator TimesUp(){
		yield return new WaitForSeconds (1);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		Gamedialoge.SetActive (true);
		Gamedialoge.GetComponent<Image> ().sprite = timesUp;
		Nextbutton.SetActive (false);
		TimeScore.gameObject.SetActive (true);
		TimeScore.text = PlayerPrefs.GetInt ("time")+" Sec";
		MoneyScore.gameObject.SetActive (true);
		MoneyScore.text = PlayerPrefs.GetInt ("Score").ToString ();
		// Freezes the game only after the dialog is shown, because WaitForSeconds above would
		// never finish under timeScale 0.
		Time.timeScale = 0;
	}

	IEnumerator GameComplete(){
		yield return new WaitForSeconds (1.5f);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		Gamedialoge.SetActive (true);
		Gamedialoge.GetComponent<Image> ().sprite = levelComplete;
		timer.pause ();
		successStamp.SetActive (true);
		carValue.gameObject.SetActive (true);
		int carVal = PlayerPrefs.GetInt ("carValue");
		Debug.Log ("car val form controller = " + carVal);
		// Clamps a negative stored car value to 0 before it is displayed.
		if (carVal < 0) {
			PlayerPrefs.SetInt ("carValue", 0);
		}
		carValue.text = PlayerPrefs.GetInt ("carValue").ToString ();
		MoneyScore.gameObject.SetActive (true);
		MoneyScore.text = PlayerPrefs.GetInt ("currentCash").ToString ();
		audioListener.enabled = false;
	}

	IEnumerator gameFailed(){
		yield return new WaitForSeconds (1f);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		timer.pause ();
		Gamedialoge.SetActive (true);
		Gamedialoge.GetComponent<Image> ().sprite = gameOver;
		Nextbutton.SetActive (false);
		watchVideoButton.SetActive (true);
		carValue.gameObject.SetActive (true);
		failedStamp.SetActive (true);
		carValue.text = PlayerPrefs.GetInt ("carValue").ToString ();
		MoneyScore.gameObject.SetActive (true);
		MoneyScore.text = PlayerPrefs.GetInt ("currentCash").ToString () ;
		// Car value is shown first and then zeroed, so a failed run forfeits it.
		PlayerPrefs.SetInt ("carValue", 0);
		audioListener.enabled = false;
	}

	void calcScore(int n){
		Debug.Log ("n = " + n);
	}

	/// <summary>
	/// Same result layout as TimesUp but with no sprite swap and with audio muted.
	/// </summary>
	IEnumerator civilianHit(){
		yield return new WaitForSeconds (0.5f);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		timer.pause ();
		Gamedialoge.SetActive (true);
		Nextbutton.SetActive (false);
		TimeScore.gameObject.SetActive (true);
		TimeScore.text = PlayerPrefs.GetInt ("time")+" Sec";
		MoneyScore.gameObject.SetActive (true);
		MoneyScore.text = PlayerPrefs.GetInt ("Score").ToString ();
		audioListener.enabled = false;
		Time.timeScale = 0;
	}

	/// <summary>
	/// Adds 1000 to the stored Score: 0 becomes 1000, 2500 becomes 3500.
	/// </summary>
	int ScoreCalculate(){
		int score;
		if (PlayerPrefs.GetInt ("Score") == 0) {
			score = 1000;
		} else {
			score = (1000 + PlayerPrefs.GetInt ("Score"));
		}
		PlayerPrefs.SetInt ("Score", score);
		return score;
	}
	

	/// <summary>
	/// Mission numbers 1 to 8 select missions[0] to missions[7] and freeze time. Any other number
	/// still sets isPaused and hides the pause button but shows no dialog.
	/// </summary>
	public void ShowDialoge(int missionNumber){


		GetComponent<AudioSource> ().Stop ();
		isPaused = true;
		Pausebutton.SetActive (false);

		switch(missionNumber){
		case 1:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions[0];
			Time.timeScale = 0;
			break;
		case 2:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions [1];
			Time.timeScale = 0;
			break;
		case 3:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions [2];
			Time.timeScale = 0;
			break;
		case 4:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions [3];
			Time.timeScale = 0;
			break;
		case 5:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions [4];
			Time.timeScale = 0;
			break;
		case 6:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions [5];
			Time.timeScale = 0;
			break;
		case 7:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions [6];
			Time.timeScale = 0;
			break;
		case 8:
			missionDialoug.SetActive (true);
			missionDialoug.GetComponent<Image> ().sprite = missions [7];
			Time.timeScale = 0;
			break;
		}
	}

	public void nextClickTaskComplete(){
		// Progress advances only when the stored count has not passed the current level, so
		// replaying an earlier level does not raise it. For example, finishing scene 4 with levels
		// at 2 stores 3.
		if (PlayerPrefs.GetInt ("levels") <= (Application.loadedLevel - 2)) {
			PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt("levels")+1);
		}
		// Hides the next button from scene index 12 on.
		if(Application.loadedLevel<12){
			Nextbutton.SetActive (true);
		}
		else{
			Nextbutton.SetActive (false);
		}
		GetComponent<AudioSource> ().PlayOneShot (TouchSound);
		int levelCountCAr = PlayerPrefs.GetInt("levels");
		Debug.Log("current Level next button = "+levelCountCAr);
		// Progress counts 2, 5 and 8 require the matching earlier car to have been sold before
		// moving on; counts 3, 4, 6, 7, 9 and 10 show the repair dialog; any other count loads the
		// next scene.
		if(levelCountCAr == 2){
			if (PlayerPrefs.GetInt ("car0Sold") == 0) {
				Gamedialoge.SetActive (false);
				sell_dialgoue.SetActive (true);
				dialogueText.text = "You have to purchase 2nd car to play next level";
			} else {
				NextButton ();
			}
		}else if(levelCountCAr == 3 || levelCountCAr == 4 || levelCountCAr == 6 || levelCountCAr == 7|| levelCountCAr == 9 || levelCountCAr == 10){
			Gamedialoge.SetActive (false);
			watchVideoButton.SetActive (false);
			failedStamp.SetActive (false);
			successStamp.SetActive (false);
			explicit_repair_dialogue.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (TouchSound);
		}else if(levelCountCAr == 5){
			if (PlayerPrefs.GetInt ("car1Sold") == 0) {
				Gamedialoge.SetActive (false);
				sell_dialgoue.SetActive (true);
				dialogueText.text = "You have to purchase 3rd car to play next level";
			} else {
				NextButton ();
			}
		}else if(levelCountCAr == 8){
			if (PlayerPrefs.GetInt ("car2Sold") == 0) {
				Gamedialoge.SetActive (false);
				sell_dialgoue.SetActive (true);
				dialogueText.text = "You have to purchase 4th car to play next level";
			} else {
				NextButton ();
			}
		}else{
				NextButton ();
			}
		}

	public void explicitRepairButton(){
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void purchaseButtonClick(){
		Debug.Log ("PurchaseButtonClick");
		dialogueText.text = "You have to sell previous car to buy new car";
		sell_button.SetActive (true);
	}

	/// <summary>
	/// Marks the car for the current progress gate as sold, then loads scene 1 with time running.
	/// At any other progress count nothing is marked.
	/// </summary>
	public void sellButtonClick(){
		if (PlayerPrefs.GetInt ("levels") == 2) {
			PlayerPrefs.SetInt ("car0Sold", 1);
		} else if (PlayerPrefs.GetInt ("levels") == 5) {
			PlayerPrefs.SetInt ("car1Sold", 1);
		} else if (PlayerPrefs.GetInt ("levels") == 8) {
			PlayerPrefs.SetInt ("car2Sold", 1);
		} else {

		}
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}

	public void restartButtonClickTaskComplete(){
		// After a failed level, restart shows the speech bubble instead of reloading; the continue
		// path is handled by continueButtonClick.
		if (playerCarCollision.isLevelFail) {
			playerCarCollision.isLevelFail = true;
			Gamedialoge.SetActive (false);
			watchVideoButton.SetActive (false);
			failedStamp.SetActive (false);
			successStamp.SetActive (false);
			speechBubbleDialgue.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (TouchSound);
		} else {
			GetComponent<AudioSource> ().PlayOneShot (TouchSound);
			RestartGame ();
		}
	}

	/// <summary>
	/// Unpausing in MainMenuDialoge is needed because a result dialog may have left timeScale at 0.
	/// </summary>
	public void menuButtonTaskComplete(){
		Constants.gamepause = true;
		GetComponent<AudioSource>().PlayOneShot (TouchSound);
		RateUS ();
		MainMenuDialoge ();
	}

	public void restartButtonPause(){
		MoPubAds.loadAd (MoPubAds._interstitialOnPause, MoPubAds._locGamePauseRestart);
		MoPubAds.showAd (MoPubAds._interstitialOnPause, MoPubAds._locGamePauseRestart);
		RestartGame ();
		GetComponent<AudioSource>().PlayOneShot (TouchSound);
	}

	/// <summary>
	/// Pairs with pauseButtonClick: it re-enables the audio listener and restores the controls and
	/// boosts that were hidden.
	/// </summary>
	public void resumeButton(){
		audioListener.enabled = true;
		ResumeGame ();
		Pausebutton.SetActive (true);
		enableCarControl ();
		GetComponent<AudioSource>().PlayOneShot (TouchSound);
	}

	public void menuPauseDialogue(){
		MoPubAds.loadAd (MoPubAds._interstitialOnPauseReturn, MoPubAds._locGamePauseReturn);
		MoPubAds.showAd (MoPubAds._interstitialOnPauseReturn, MoPubAds._locGamePauseReturn);
		RateUS ();
		MainMenuDialoge ();
		GetComponent<AudioSource>().PlayOneShot (TouchSound);
	}

	public void pauseButtonClick(){
		Debug.Log ("pause button");
		Pausebutton.SetActive (false);
		disableCarControl ();
		GamePause ();
		GetComponent<AudioSource>().PlayOneShot (TouchSound);
	}

	/// <summary>
	/// Restarts the looping audio that ShowDialoge stopped, then unfreezes time.
	/// </summary>
	public void missionOkButton(){
		GetComponent<AudioSource> ().Play ();
		Pausebutton.SetActive (true);
		Time.timeScale = 1;
		missionDialoug.SetActive (false);
		isPaused = false;

		GetComponent<AudioSource>().PlayOneShot (TouchSound);

	}

	/// <summary>
	/// If no video is available, nothing is shown and the flag stays false, so the reward listener
	/// pays nothing.
	/// </summary>
	public void watchVideoButtonClick(){
		if (Heyzap.HZIncentivizedAd.IsAvailable ()) {
			isWatchVideo = true;
			Heyzap.HZIncentivizedAd.Show ();
		} else {
			isWatchVideo = false;
		}

	}

	/// <summary>
	/// Deducts the 300 paid on failure; cash can drop below zero because no check is made.
	/// </summary>
	public void continueButtonClick(){
		int continueVideoCash = PlayerPrefs.GetInt ("currentCash");
		continueVideoCash -= 300;
		PlayerPrefs.SetInt ("currentCash",continueVideoCash);
		RestartGame ();
	}

}
