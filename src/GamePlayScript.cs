/*
 * Runs one gameplay scene. Start wires the pause-menu buttons and the GameGUI and dialog events to
 * this script's handlers, picks the car tagged "Cars", shows the help screen until it has been
 * dismissed once, and creates a GameTimer whose limit depends on the stored "MaxEarning" value.
 * The static isGameOver, isGamePaused and isCrashed flags are shared with other scripts, and
 * GameTimer checks isGameOver before reporting a timeout. Pausing and resuming go through
 * PauseGame and ResumeGame, which pause the timer and send "Pause" to the car's Rotation and
 * CarController. A round ends in SetGameOverWithCrash, which stores the time and result in
 * PlayerPrefs and loads the "GameOver" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlayScript : MonoBehaviour {
	public static int life = 5;
	public GameGUI gameGUI;
	private GameTimer gameTimer;
	private GameObject prefab_game_timer;
	public GameObject pausedalog;
	/// <summary>
	/// Static so other scripts can read the round state without a reference; ResetGame clears all
	/// three during Start.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;

	GUISkin skin_font;
	GameObject selectedCar;
	
	public GameObject Help_screen;
	public Camera hcamera;
	
	/// <summary>
	/// gamegui gates gameGUI.OnGUI and font gates the rupees and passengers labels; the pause,
	/// exit, help and licence paths switch them off and the resume paths switch them back on.
	/// </summary>
	public bool gamegui=true;
	public bool font=true;
	/// <summary>
	/// Start wires the pause-menu buttons only while this is true; leaving the pause menu for a
	/// dialog sets it false, and the dialogs' No handlers set it back to true.
	/// </summary>
	bool dialoguecheck=true;
	int totalcash;
	int totalcoins;

	int highscore;
	
	int totalCars=5;
	int level;
	
	bool isGameStarted = false;
	GameOverDialog gameOverDialog;
	ConfirmationExitDialog exitDialog;
	ConfirmationRestartDialog restartDialog;
	control_help help;
	Dailogesbutton pausedalogscript;
		
    Rotation rotate;	
	public Sprite permannet;
	SpritesheetAnimation lifebar;
	
	Texture2D bg_transparent;
	public GameObject loading;
	public GameObject Licence;
	public GameObject Ok;
	RaycastHit hit;
	private int count;

	//sound
	AudioClip sound_ignition;
	AudioClip sound_win;
	AudioClip sound_fail;
	AudioClip sound_star;
	AudioClip sound_touch;
	AudioClip sound_crash;
	AudioClip sound_coinMixer;
	
	int formula;
	int [] Level_BestTime;
	int[] Level_WorstTime;
	int[] CoinDelay_Array;
	Texture2D levelName;
	private GameObject coin;
	private CoinScript coinScript;
	private GameObject label;
	public GameObject resume;
	public GameObject mainmenu;
	public GameObject restart;
	public GameObject MapCamera;
	
	int showUnlockDialog;
	bool showHintDialog;
	
	Texture2D texture_dialog_carUnlock;
	Texture2D texture_dialog_carHint;
	Texture2D texture_Bike;
	Texture2D texture_dialog_sureUnlock;
	Texture2D texture_dialog_useit;
	GUISkin button_Ok;
	GUISkin button_Dismiss;
	GUISkin button_UnlockIt;
	GUISkin button_GetIt;
	GUISkin button_UseIt;
	GUISkin button_Later;
	
	GUISkin skin_font_hint;
	
	int unlockedCash;
	int unlockedCoins;
	string unlockedName;
	UnlockCarDialog unlockCarDialog;
	
	void OnApplicationFocus(bool focusStatus) {
		if(Application.platform==RuntimePlatform.Android) {
			
		}
	}
	
	/// <summary>
	/// Reads "cash" into totalcash, replacing the "score" value Start loaded just before. Resume
	/// runs on a timer that was never paused, so paused_seconds grows by the whole scene time so
	/// far; the StartTime call at the end of Start resets it to 0.
	/// </summary>
	void ResetGame() {
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		totalcash=PlayerPrefs.GetInt("cash",0); 
		gameTimer.Resume();
		isGameStarted = false;
	}
	
	IEnumerator Helpwait()
	{
		yield return new WaitForSeconds(2f);
	}
	void Start ()
	{
		// The same pausedalogscript field is reused for each of the three pause-menu buttons, so
		// after this block it refers to the restart button's component.
		if(dialoguecheck==true)
		{
			pausedalogscript   =resume.GetComponent<Dailogesbutton>( );
        	pausedalogscript.Touch_down_click+=Button_Resume_OnClick;
			pausedalogscript   =mainmenu.GetComponent<Dailogesbutton>( );
        	pausedalogscript.Touch_down_click+=Button_MainMenu_OnClick;
			pausedalogscript   =restart.GetComponent<Dailogesbutton>( );
        	pausedalogscript.Touch_down_click+=Button_Restart_OnClick;
		}
		// Looks for a camera named "hcamera", because Update casts its tap rays from it; if none
		// has that name, the field keeps whatever was assigned in the Inspector.
		for(int i=0;i<Camera.allCameras.Length;i++)
		{
			if(Camera.allCameras[i].name=="hcamera")
			{
				hcamera=Camera.allCameras[i];

			}
		}
		level = Application.loadedLevel;
		Level_BestTime=new int[]{17,19,24,23,18,25,25,20,26,35,32,40,30,40,50,43,35,28,54,36};
		Level_WorstTime=new int[]{30,30,30,120,60,30,50,50,55,35,50,50,60,120,120,120,60,60,120,120};
		CoinDelay_Array=new int[]{10,10,10,10,10,17,20,17,18,15,23,21,20,21,30,35,18,20,27,27};
		// Name textures are offset by three scenes: scene index 5 loads "Names/l2".
		levelName=(Texture2D)Resources.Load("Names/l"+ (level-3));
		
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		
		PlayerPrefs.SetFloat("gametime",2000f);
		
		//sound
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1");
		sound_win = (AudioClip)Resources.Load("Sounds/win");
		sound_fail = (AudioClip)Resources.Load("Sounds/fail");
		sound_star = (AudioClip)Resources.Load("Sounds/star");
		sound_touch = (AudioClip)Resources.Load("Sounds/click");
		sound_crash = (AudioClip)Resources.Load("Sounds/crash");
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5");
		selectedCar=GameObject.FindGameObjectWithTag("Cars");
        selectedCar.SetActive(true);
        rotate=selectedCar.GetComponent<Rotation>();
		// The help screen shows only while the "help" pref is still 0; Update increments it when
		// the screen is tapped, so it appears once. Until then, steering is blocked and the map
		// camera and timer counter are hidden.
		if(Help_screen && PlayerPrefs.GetInt("help")==0)
		{
			if(MapCamera)
			MapCamera.SetActive(false);
			rotate.stopsteer=false;
			Help_screen.SetActive(true);
			font=false;
			GameTimer.HideCounter=true;
		}
		// Provides the AudioSource that every audio.PlayOneShot call in this script uses.
		this.gameObject.AddComponent(typeof(AudioSource));
		
		totalcash=PlayerPrefs.GetInt("score",0);
		
		PlayerPrefs.SetInt("car1",1);
		
		// Template object carrying a GameTimer. CreateGameTimer clones it, and the template is
		// then deactivated so only the clone draws the counter and checks for timeouts.
		prefab_game_timer = new GameObject("GameTimer"); 
		prefab_game_timer.AddComponent("GameTimer");
		// MaxEarning 1 gives a 90-second limit and sets Mode 1, which makes GameTimer show "/90";
		// 2 gives 800 and 0 gives 500. Any other value leaves gameTimer unassigned.
		if(PlayerPrefs.GetInt("MaxEarning")==1)
		{
			gameTimer=CreateGameTimer(90);
			PlayerPrefs.SetInt("Mode",1);
		}
		if(PlayerPrefs.GetInt("MaxEarning")==2)
		{
			gameTimer=CreateGameTimer(800);
		}
		if(PlayerPrefs.GetInt("MaxEarning")==0)
		{
			gameTimer=CreateGameTimer(500);
		}
		prefab_game_timer.SetActive(false);
		
		gameGUI = new GameGUI();
		help=new control_help();
		help.button_k+=button_k;
		
		gameGUI.MainMenu_Button_Pause_OnClick += MainMenu_Button_Pause_OnClick;
		
		gameOverDialog = new GameOverDialog();
		gameOverDialog.Button_Restart_OnClick += Button_Restart_OnClick;
		gameOverDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
		gameOverDialog.Button_Next_OnClick += Button_Next_OnClick;
		
		exitDialog = new ConfirmationExitDialog();
		exitDialog.Exit_Button_Yes_OnClick += Exit_Button_Yes_OnClick;
		exitDialog.Exit_Button_No_OnClick += Exit_Button_No_OnClick;
		
		restartDialog = new ConfirmationRestartDialog();
		restartDialog.Restart_Button_Yes_OnClick  += Restart_Button_Yes_OnClick;
		restartDialog.Restart_Button_No_OnClick   += Restart_Button_No_OnClick;
		bg_transparent = (Texture2D)Resources.Load("bg_transparent");
		skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu");
		// Must run after the timer exists, since it calls gameTimer.Resume.
		ResetGame();		
		transform.tag = "GamePlay";
		LoadHintDialog();
		
		skin_font.label.fontSize = (int)Utils.getY(20);
		
		// Scales the loading object's x by the screen aspect relative to 800x480: at 1280x720, an
		// x of 100 becomes 100*480/800*1280/720, about 106.7.
		float moversize=loading.transform.localPosition.x*480f/800f*Screen.width/Screen.height;
		loading.transform.localPosition=new Vector3(moversize,loading.transform.localPosition.y,loading.transform.localPosition.z);
		
		// The timer starts last, and only then does the car's controller learn that the game has
		// started.
		gameTimer.StartTime();
		isGameStarted = true;
		selectedCar.GetComponent<CarController>().isGameStarted(isGameStarted);
	}
	void button_k(){
		
	}
	/// <summary>
	/// In scene index 4, the licence object is shown and the HUD and steering are switched off;
	/// Update then loads scene 5 when the Ok object is tapped.
	/// </summary>
	void Button_Next_OnClick() {
		loading.SetActive(true);
		Play_ButtonClickSound();
		gameOverDialog.Hide();
		if(Application.loadedLevel==4)
		{
			Licence.SetActive(true);
			gamegui=false;
			font=false;
			rotate.stopsteer=false;
		}
		else
		{
			loadCarUnlockDialog();	
		}
		
	}
	/// <summary>
	/// After game over, the timer is paused and the car unpaused before the reload. From the pause
	/// menu, the menu is closed and the scene reloads directly, without the restart confirmation.
	/// </summary>
	void Button_Restart_OnClick() {
		Play_ButtonClickSound();
		if(isGameOver)
		{
			gameOverDialog.Hide();
			gameTimer.Pause();
			StopGameObjects(false);
			Application.LoadLevel(Application.loadedLevel);
		}
		else{
			dialoguecheck=false;
			pausedalog.SetActive(false);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	/// <summary>
	/// Restores the HUD flags and steering before reloading the current scene.
	/// </summary>
	void Restart_Button_Yes_OnClick() {
		loading.SetActive(true);
		gamegui=true;
		font=true;
		rotate.stopsteer=true;
		Play_ButtonClickSound();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Closing the confirmation returns to the pause menu, which stays paused.
	/// </summary>
	void Restart_Button_No_OnClick() {
		Play_ButtonClickSound();
		restartDialog.Hide();
		dialoguecheck=true;
		pausedalog.SetActive(true);
	}
	
	/// <summary>
	/// After game over, this goes straight to scene 0. It adds one to "rateus" unless that value is
	/// -1, sets "ad_flag" to 2 and saves. Otherwise it opens the exit confirmation, whose Yes
	/// handler does the same bookkeeping.
	/// </summary>
	void Button_MainMenu_OnClick() {
		Play_ButtonClickSound();	
		if(isGameOver)
		{
			loading.SetActive(true);
			if(PlayerPrefs.GetInt("rateus",0)!=-1)
		    {
			   PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus",0)+1);
		    }
		    PlayerPrefs.SetInt("ad_flag",2);

			PlayerPrefs.Save();
			Application.LoadLevel(0);
		}
		else
		{   
			dialoguecheck=false;
			exitDialog.Show();
			gamegui=false;
			pausedalog.SetActive(false);
						
		}
	}
	
	
	void Button_Resume_OnClick() {
		rotate.stopsteer=true;
		gamegui=true;
		font=true;
		Play_ButtonClickSound();
		pausedalog.SetActive(false);
		isGamePaused = false;
		ResumeGame();
	}
	
	/// <summary>
	/// Also reached from Escape in Update. On Android the interstitial is requested even when the
	/// pause itself is skipped because isGameStarted is still false.
	/// </summary>
	void MainMenu_Button_Pause_OnClick() {
		if(Application.platform==RuntimePlatform.Android) {
			AdMediator.showInterstitial();
		}
		if(isGameStarted)
		{
			gamegui=false;
			font=false;
			 Play_ButtonClickSound();
			 rotate.stopsteer=false;
	        pausedalog.SetActive(true);
			isGamePaused = true;
			PauseGame();
		}
	}
	
	void Exit_Button_Yes_OnClick() {
		loading.SetActive(true);
		if(Application.platform==RuntimePlatform.Android && !Application.isEditor) {
			Play_ButtonClickSound();
		}
		if(PlayerPrefs.GetInt("rateus",0)!=-1)
		{
			PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus",0)+1);
		}
		PlayerPrefs.SetInt("ad_flag",2);
		PlayerPrefs.Save();
		Application.LoadLevel(0);
	}
	
	void Exit_Button_No_OnClick() {
		dialoguecheck=true;
		Play_ButtonClickSound();
		exitDialog.Hide();
		pausedalog.SetActive(true);
	}
	
	private void PauseGame() {
		gameTimer.Pause();
		
		StopGameObjects(true);
		
		if(Application.platform == RuntimePlatform.Android) {
			Debug.Log("*** ExchangerPluginAndroid Interstitial() Called  ");
		}
	}
	
	private void ResumeGame() 
	{
		gameTimer.Resume();
		StopGameObjects(false);
	}

	/// <summary>
	/// Works through component names, so the car needs Rotation and CarController components that
	/// handle a "Pause" message; true pauses them and false resumes them.
	/// </summary>
	public void StopGameObjects(bool stop) {
		selectedCar.GetComponent("Rotation").SendMessage("Pause", stop);
		selectedCar.GetComponent("CarController").SendMessage("Pause", stop);
	}
	
	private void RateUs_Button_Sure_OnClick() {
		Play_ButtonClickSound();
	}
	
	private void Button_Continue_OnClick() {
		Play_ButtonClickSound();
	}
	
	/// <summary>
	/// reset clears the pause totals and the elapsed origin, and StartTime restarts counting from
	/// now, so the full time limit applies again.
	/// </summary>
	public void RestartPassengerTime() {
		gameTimer.reset();
		gameTimer.StartTime();
	}
	
	/// <summary>
	/// GameTimer calls this through SendMessage on the object tagged "GamePlay" (Start sets that
	/// tag), passing 2 on timeout; 1 marks a completed level. The time is stored as text and as
	/// minutes and seconds: 135 gives "135 sec", mm 2 and ss 15. Any other val only stores the
	/// time, vibrates and saves.
	/// </summary>
	public void SetGameOverWithCrash(int val) {
		int time = gameTimer.GetElapsedTime();
		PlayerPrefs.SetString("time",time + " sec");
		PlayerPrefs.SetInt("mm",(time/60));
		PlayerPrefs.SetInt("ss",(time%60));
		
		// VIBRATE
		Handheld.Vibrate();
		
		bool showInterstitial = false;
		
		if(val == 1) {
			Debug.Log("here");
			StopGameObjects(true);
			
			// NextLevel holds the current scene index for the GameOver scene; LevelcompleteMode is
			// 1 on success and 3 on failure.
			PlayerPrefs.SetInt("NextLevel",Application.loadedLevel);
		
			PlayerPrefs.SetInt("LevelcompleteMode",1);
			
			PlayerPrefs.SetInt("NextLevel",Application.loadedLevel);
			
			gameTimer.Pause();
			audio.PlayOneShot(sound_win);
			
			isGameOver = true;
			isCrashed = false;
			
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			
			Application.LoadLevel("GameOver");
		} else if(val == 2) {
			PlayerPrefs.SetInt("LevelcompleteMode",3);
			
			PlayerPrefs.SetInt("NextLevel",Application.loadedLevel);

			isCrashed = true;
			isGameOver = true;
			
			gameTimer.Pause();
			audio.PlayOneShot(sound_fail);
			
			StopGameObjects(true);
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			
			Application.LoadLevel("GameOver");
		}
		
		// INTERSTITIAL ADS
		if(showInterstitial && Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		PlayerPrefs.Save();
	}
	
	void Update() {
		// Escape opens the pause menu only while the game-over dialog is closed and the round is not
		// over.
		if(!gameOverDialog.isShown && !isGameOver) {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				MainMenu_Button_Pause_OnClick();
			}
		}
		
		
		// GAMEPLAY FRAME UPDATE FUNCTIONS
		Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
  		if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0)){
			if(hit.collider.gameObject==Help_screen)
			{
				Help_screen.SetActive(false);
				rotate.stopsteer=true;
				PlayerPrefs.SetInt("help",PlayerPrefs.GetInt("help")+1);
	       	 	if(MapCamera)
				MapCamera.SetActive(true);
				GameTimer.HideCounter=false;
				font=true;
			}
			// The Ok object only works in scene 4, where it advances to scene 5.
			if(hit.collider.gameObject==Ok && Application.loadedLevel==4)
			{
				Play_ButtonClickSound();
				Application.LoadLevel(Application.loadedLevel+1);
			}
			else
			{
				
			}
		}
	}
	
	/// <summary>
	/// Clones the template at the origin. SetTimeDuration reads the bar texture, which the clone's
	/// Awake has already loaded during Instantiate.
	/// </summary>
	private GameTimer CreateGameTimer(int duration) {
		GameObject game_timer_go;
		GameTimer game_timer;
		game_timer_go=(GameObject)Instantiate(prefab_game_timer,Vector3.zero,Quaternion.identity);
		game_timer=(GameTimer)game_timer_go.GetComponent("GameTimer");
        game_timer.SetTimeDuration(duration);
		return game_timer;
	}

	/// <summary>
	/// The rupees and passengers labels are read from PlayerPrefs every frame. Each open dialog is
	/// drawn over a full-screen bg_transparent texture after the HUD.
	/// </summary>
	void OnGUI ()
	{
		if(gamegui)
		{
			gameGUI.OnGUI();
		}
		GUI.skin=skin_font;
		
		if(font==true)
		{
		GUI.Label(new Rect(Utils.getX(110),Utils.getY(140),200,100)  ,""+PlayerPrefs.GetInt("rupees"));
		GUI.Label(new Rect(Utils.getX(110),Utils.getY(170),200,100)  ,""+PlayerPrefs.GetInt("passengers"));
		}
		// Depth 1 is lower than the 2 that GameTimer uses, so these dialogs draw over the timer's
		// GUI.
		GUI.depth=1;
		if(gameOverDialog.isShown) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			gameOverDialog.OnGUI();
		}
		
		if(exitDialog.isShown) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			exitDialog.OnGUI();
		}
		
		if(restartDialog.isShown) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			restartDialog.OnGUI();
		}
	}

	void LoadHintDialog() {
	}
	
	void loadCarUnlockDialog() {
	}
	
	public void UnlockCar_Yes_OnClick() {
	}
	
	public void UnlockCar_No_OnClick() {
		unlockCarDialog.Hide();
		Play_ButtonClickSound();	
	}
	
	void GUI_CarUnlock() {
	}
	
	private void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
}
