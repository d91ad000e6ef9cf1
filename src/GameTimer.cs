/*
 * Measures how much scene time a round has used against a limit, and draws the counter. Elapsed
 * seconds are Time.timeSinceLevelLoad minus start minus the total paused time; Pause records when
 * a pause began and Resume adds its length. OnGUI polls IsTimeUp every frame and, on timeout,
 * sends SetGameOverWithCrash(2) to the object tagged "GamePlay". SetTimeDuration has to run before
 * timing starts, because while timeDelay is 0 IsTimeUp returns true at once.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	public static int UniversalTime;
	private double start;
	private double startTime;	
	double seconds;	
	bool isStarted = false;
	
	double start_paused_seconds,paused_seconds;
	public static  bool HideCounter=false;
	
	public bool isPaused=false;
	// TIME BAR VARIABLES
	private float timeDelay;
	private float offsetx;
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	private Rect timebar_rect;
	public GUISkin TimerShow;
	public bool isCounterShown=true;
	/// <summary>
	/// Loads the timer bar's textures and skin when Unity adds the component.
	/// </summary>
	void Awake() {
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock");
		texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar");
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back");
		TimerShow=(GUISkin)Resources.Load("GUISkins/Game Play/TimerSkin");
		// Both width and height are scaled with getX, so the bar keeps the texture's proportions.
		timebar_rect = new Rect(Utils.getX(522),Utils.getY(22),
				Utils.getX(texture_gameplay_timebar.width),Utils.getX(texture_gameplay_timebar.height));
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void ResetTime() {
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	
	void OnGUI() {
		GUI.depth=2;
		GUI.skin=TimerShow;
		TimerShow.label.fontSize=(int)Utils.getX(21);
		// seconds is only updated by IsTimeUp and GetElapsedTime, so this shows the value from the
		// last call.
		UniversalTime=(int)seconds;
		if(isCounterShown)
		{
		
		// Mode 1 shows "/90"; otherwise the suffix follows MaxEarning. Only the 500-second counter
		// honours HideCounter.
		if(PlayerPrefs.GetInt("Mode")==1)
		{
			GUI.Label(new Rect(Utils.getX(80),Utils.getY(202),Utils.getX(100),Utils.getY(60)),""+(int)seconds+"/90");
		}
		else 
		{if(PlayerPrefs.GetInt("MaxEarning")==2)
		{
			GUI.Label(new Rect(Utils.getX(80),Utils.getY(202),Utils.getX(110),Utils.getY(60)),""+(int)seconds+"/800");
		}
			if(PlayerPrefs.GetInt("MaxEarning")==0)
			{
				if(!GameTimer.HideCounter)
		        {
			         GUI.Label(new Rect(Utils.getX(80),Utils.getY(202),Utils.getX(100),Utils.getY(60)),""+(int)seconds+"/500");
		        }
			}
		}
		}
		
		// The first time the limit is reached, this reports a failed round (val 2).
		// isCounterShown=false hides the counter from then on.
		if(IsTimeUp()&& !GamePlayScript.isGameOver){
			isCounterShown=false;
			GameObject.FindGameObjectWithTag ("GamePlay").SendMessage ("SetGameOverWithCrash", 2);
		}
	}
	
	public void reset() {
		ResetTime();
		isStarted = false;
		isPaused = false;
		start_paused_seconds=0;
		paused_seconds		=	0;
		start = Time.timeSinceLevelLoad;
		startTime=0;
	}
	
	public void StartTime() {
		reset();
		startTime=0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	/// <summary>
	/// A second Pause keeps the first start time. While paused, the getters return seconds as it
	/// was frozen at the last update.
	/// </summary>
	public void Pause() 
	{
		if(!isPaused)
		start_paused_seconds =Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	/// <summary>
	/// Adds the time since the pause began: paused at 30 s and resumed at 42 s adds 12, so the
	/// elapsed time continues from where it stopped.
	/// </summary>
	public void Resume() 
	{
		isPaused = false;
		paused_seconds+=Time.timeSinceLevelLoad-start_paused_seconds;
	}
	
	/// <summary>
	/// offsetx is bar pixels per second: a 300-pixel bar with a 500-second limit gives 0.6.
	/// </summary>
	public void SetTimeDuration(float t) {
		timeDelay = t;
		offsetx = texture_gameplay_timebar.width/timeDelay;
	}
	
	/// <summary>
	/// Moving start later reduces the elapsed time; if that moves start past the current time,
	/// everything resets instead.
	/// </summary>
	public void Increment(float t) {
		start+=t;
		if(start > Time.timeSinceLevelLoad) {
			reset();
		}
	}
	
	public void Decrement(float t) {
		start-=t;
		if(start < 0) {
			reset();
		}
	}
	
	public int GetElapsedTime() {
		if(!isPaused)
		{
       seconds = (Time.timeSinceLevelLoad-  start-paused_seconds);
		return (int)seconds;
		}
		else 
		{ return (int)seconds;}
	}
	
	/// <summary>
	/// startTime records the elapsed value at the last timeout, so later timeouts come a full
	/// timeDelay apart: with 90, at 90 s and then at 180 s.
	/// </summary>
	public bool IsTimeUp() {
		if(!isPaused)
		{
		seconds = Time.timeSinceLevelLoad-start-paused_seconds;
		if(seconds-startTime >= timeDelay) {
			startTime = seconds;
			return true;
		}
		return false;
		}
		return false;
	}
}
