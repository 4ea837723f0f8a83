/*
 * Runs a Unity basketball game scene. It sets up the menu, starts one of several play modes, and
 * keeps score, level and shot counts in shared static fields. It also drives the timer, the hint
 * and effect panels, and grades the run when it ends. A mode starter (QucikPlay, ThreePlay,
 * BallRush, Acade) resets the counters, sets mode and calls ChangeLevel, which picks the ball
 * target and countdown for that level; scoring code then calls oneLessBall and AddScore, and
 * AddLevel moves play on. Update reads the shared state every frame, refreshes labels and tops up
 * pooled balls; once gameOver is set it starts GameOver, which tweens and ranks the results. The
 * player name, ability sliders and help flags persist in PlayerPrefs through Loading and Saving,
 * which Start calls in that order.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class startScript : MonoBehaviour {
		public GameObject playerPrefab;
		public GameObject rivalPrefab1;
		public GameObject scoredEffect;
		public GameObject levelUpEffect;
		public countDown timeLeft;
        public UILabel textLine1;
        public UILabel textLine2;
        /// <summary>
        /// Balls still to score before the next level. ChangeLevel sets it per level, and
        /// oneLessBall counts it down and calls AddLevel at zero while levelByBall holds.
        /// </summary>
        public int scoreData = 3;
        /// <summary>
        /// Longest name kept. Every path here that sets tName cuts longer input to this many
        /// characters.
        /// </summary>
        public int maxText = 20;
        public UILabel scoreText;
        public GameObject watch;
        public GameObject timeUp;
        public GameObject result;
        public UILabel titleName;
        public GameObject bgName; 
        /// <summary>
        /// Hit ratio shootScored / shootNumber, recomputed in Update. GameOver shows it times 100,
        /// rounded, as a percent.
        /// </summary>
        public float hr;
        public GameObject question;
        public UILabel questionText;
        public UILabel pointText;
        public GameObject continueResume;
        public GameObject continueControl;
        public UILabel continueText;
        /// <summary>
        /// Seconds left on the arcade continue prompt. Update counts it down after a game over, and
        /// Start and revive set it to 15.
        /// </summary>
        public	float continueCount = 10;

        [System.NonSerialized]
        public  static bool isNetwork = false;
        [System.NonSerialized]
        public   static int playLevel = 0;
        [System.NonSerialized]
       public  static  int mode;
       [System.NonSerialized] 
       public  static  int score;

        [System.NonSerialized]
        public  static bool pressed;
        /// <summary>
        /// Shots taken, the divisor of hr. Each mode starter resets it to 0.
        /// </summary>
        [System.NonSerialized]
        public  static int shootNumber;
        /// <summary>
        /// Balls used so far in modes 1 and 2. Update compares it with threeThrowNumber to decide
        /// when to lay out more balls.
        /// </summary>
        [System.NonSerialized]
        public  static int threeShootNumber;
        /// <summary>
        /// Set true by the ready countdown and after a game over. continueGo, revive and the mode
        /// starters clear it.
        /// </summary>
        [System.NonSerialized]
        public  static bool paused = false;
        /// <summary>
        /// While true, Update starts the results (modes 0 to 2) or the continue prompt (mode 3)
        /// every frame. startCount stops GameOver from running twice.
        /// </summary>
        [System.NonSerialized]
        public  static bool gameOver = false;
        [System.NonSerialized]
        public  static int shootScored;
        [System.NonSerialized]
        public  static int aiScored;
        [System.NonSerialized]
        public  static int hitCount = 0;
        /// <summary>
        /// Read by rateCount: a nonzero value makes the multiplier scoreBall + 1 for the next ball.
        /// </summary>
        [System.NonSerialized]
        public  static int scoreBall = 0;
        [System.NonSerialized]
        public  static bool tutorial = false;
        [System.NonSerialized]
        public  static float accurate = 0;         //precision
        [System.NonSerialized]
        public  static float power = 0;          //power 
        [System.NonSerialized] 
        public  static float con = 0;           //confidence 
        /// <summary>
        /// While true, oneLessBall advances the level when scoreData reaches 0. ChangeLevel clears
        /// it at level 3 in modes 0 and 2 and at round 0 in mode 3.
        /// </summary>
        [System.NonSerialized]
        public  static bool levelByBall = true;
        /// <summary>
        /// 1 plays sound and 0 mutes it. Update copies this to AudioListener.volume every frame.
        /// </summary>
        [System.NonSerialized]
        public static int soundControl = 1;
        public GameObject blockIcon;
        public GameObject scoreUpObj;
        public UILabel scoreUpLabel;
        public GameObject levelUpObj;
        public UILabel levelUpLabel;
        /// <summary>
        /// Multiplier applied by AddScore, AddScoreMiss and reduceScore. rateCount sets it.
        /// </summary>
        public int scoreRate = 1;
        public GameObject scoreRateLabel;
        public UILabel rateLabel;
        public GameObject highLevel;
        public bool tGO;
        /// <summary>
        /// GameOver sets this on entry, so the repeated StartCoroutine calls from Update return at
        /// once. It also gates copying tLevel, tScore and tHR into the result labels each frame.
        /// </summary>
        public bool startCount;
        public UILabel levelResult;
        public UILabel levelScore;
        public UILabel scoreResult;
        public UILabel scoreScore;
        public UILabel HRResult;
        public UILabel HRScore;
        public UILabel resultScore;
        public Transform scoreEffect;
        public Transform lHR;
		public Transform lScore;
		public Transform lLevel;
        public Transform lResult;
        /// <summary>
        /// Display values for the result screen. iTween moves them toward the final figures through
        /// ChangetHR, ChangetScore and ChangetLevel, and the grades are computed from them.
        /// </summary>
        public int tHR;
        public int tScore;
        public int tLevel;
        public string sHR;
        public string sScore;
        public string sLevel;
        public AudioClip coinAduio;
		public AudioClip resultAduio;
		public AudioClip openAduio;
		public AudioClip bkAduio;
		public AudioClip t_pointAudio; 
		public AudioClip b_rushAudio;
		public AudioClip b_acadeAudio;
        public AudioClip startLVsound;
        public string tName;
        public UISlider sider;
        public int countGame;
        public UISlider preStatus;
        public UISlider powStatus;
        public UISlider conStatus;
        public UICheckbox soundChecked;
        /// <summary>
        /// Total ability points. PointCheck subtracts what the three sliders use to give cPoint,
        /// the points left.
        /// </summary>
        public int sPoint;
        public int cPoint;
        public GameObject pointChange;
        public GameObject overWinTitle;
        public int firstPlay = 0;
        public GameObject helpWin;
        public UILabel helpText;
        public LayerMask mask;
        public UILabel hitTap;
        public GameObject smallInf;
        public GameObject effectInf;
        public GameObject[] ballGrounp;
        public GameObject threePointBall;
        public GameObject threeGlass;
        /// <summary>
        /// Ball budget in modes 1 and 2. When it comes within 2 (mode 1) or 1 (mode 2) of
        /// threeShootNumber, Update lays out more balls.
        /// </summary>
        public int threeThrowNumber;
        /// <summary>
        /// Spawn points for the three-point ball sets. Indices 0, 1, 3, 5 and 6 are read, so it
        /// needs at least seven entries.
        /// </summary>
        public Transform[] posGrounp;
        public GameObject[] ballRushGrounp;
        public GameObject mainBall;
        public AudioListener audioL;
        public GameObject hScore;
        /// <summary>
        /// Miss labels at indices 0 to 5 and hit labels at 6 to 8, used by ShowMissEffect and
        /// ShowHitEffect.
        /// </summary>
        public GameObject[] infoLabel;
         public float waitTime =0;
        public bool mobileDebug = false;

        int helpShop;
        int helpSkill;
        int helpInfo0;
        int helpInfo1;
        int helpInfo2;
        int helpInfo3;
        /// <summary>
        /// Index of the label shown by the miss or hit effect. isShow is 1 while one is up, which
        /// stops a second miss effect from overlapping.
        /// </summary>
        int effectKind;
        int isShow = 0;
        /// <summary>
        /// Time of the last menu tap. Update measures the 3 s and 6 s timeouts from it.
        /// </summary>
        float clickTime;
        int helpTextCount = 0;
        int mode0;
        int mode1;
        int mode2;
        int mode3;
        /// <summary>
        /// Total balls scored, counted by BallCount and stored under the b_Count key.
        /// </summary>
        int b_Count = 0;
        GameObject playerClone;
        GameObject rivalClone;
      /// <summary>
      /// Chance out of 10 that ThrowOneBall tosses a menu ball on each half-second call. Start sets
      /// 3 and the mode starters set 0 to stop the tosses.
      /// </summary>
      int throwRate = 1;


	
	//Ball Function 
    public virtual  void  Spawnplayer()  
	{
        // Creates a player at this object's pose but does not store it in playerClone, so
        // ScoredEffect, LevelUpEffect and Tutorial do not see it.
        Instantiate(playerPrefab, transform.position, transform.rotation);
	}

	 /// <summary>
	 /// True when the player has scored at least as many as the AI, so a tie counts for the player.
	 /// </summary>
	 public static bool checkScore()  {
        return shootScored >= aiScored;
    }



    public virtual  void OnEnable()  {
        // Subscribes the tap and text-prompt handlers, and OnDisable removes them. Removal works
        // with a new delegate instance because C# delegates compare equal when target and method
        // match.
        FingerGestures.OnFingerTap += new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);
        EtceteraAndroidManager.promptFinishedWithTextEvent += promptFinishedWithTextEvent;
        EtceteraAndroidManager.promptCancelledEvent += promptCancelledEvent;
    }

    // unsubscribe from the event when this behavior is disabled
    public virtual  void OnDisable()  {
        FingerGestures.OnFingerTap -= new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);
        EtceteraAndroidManager.promptFinishedWithTextEvent -= promptFinishedWithTextEvent;
        EtceteraAndroidManager.promptCancelledEvent -= promptCancelledEvent;
    }


//UI Function
    public virtual  void promptFinishedWithTextEvent(string param)  {
        // Keeps the entered name cut to maxText characters; with the default of 20, a 25-character
        // entry keeps its first 20. A null or empty entry falls back to Anonymous.
        Debug.Log("promptFinishedWithTextEvent: " + param);
        var s = param;
        if (!string.IsNullOrEmpty(s))
        {
            tName = s;
            if (tName.Length > maxText)
                tName = tName.Substring(0, maxText);
        }
        else
        {
            tName = "Anonymous";
        }
    }

    // handles the promptCancelled event to get user text input
    public virtual  void promptCancelledEvent()  {
        Debug.Log("promptCancelledEvent");
        // A cancelled prompt leaves the default name rather than the previous one.
        tName =  "Anonymous";
    }




    // Use this for initialization
    public virtual  void Awake() {
        // Hides every popup, label and pooled ball group before the first frame. It then schedules
        // ThrowOneBall one second in and every half second after, for the menu background; the
        // mode starters stop the tosses by setting throwRate to 0, not by cancelling the invoke.
        soundControl = 1;
	    highLevel.SetActive(false);
	    timeUp.SetActive( false);
	    result.SetActive(false);
	    question.SetActive(false);
	    effectInf.SetActive(false);
		scoreRateLabel.SetActive(false);
		scoreUpObj.SetActive(false);
		levelUpObj.SetActive(false);
        threeGlass.SetActive(false);
		continueControl.SetActive(false);
		foreach(var obj in ballGrounp) {
			obj.SetActive(false);
		}
        foreach ( var obj in ballRushGrounp)
        {
            obj.SetActive(false);
        }
		foreach(var obj in infoLabel) {
			obj.SetActive(false);
		}
        InvokeRepeating("ThrowOneBall",1,0.5f);
    }
	

    public virtual  void Start() { 
		// Puts the scene in menu mode 10 with throwRate 3 and clears the round flags and sliders.
		// Loading then fills the sliders and counters from PlayerPrefs, and Saving writes them
		// back, which stores the game count Loading has just raised by one.
		continueCount = 15;
		throwRate = 3;
	    hitCount = 0; 
	    mode = 10;
	    isShow = 0;
	    levelByBall= true;
	    helpWin.SetActive(false);
	    bgName.SetActive(false);
	    smallInf.SetActive(false);
	    startCount = false;
	    tGO = false;
        pressed = false;
        gameOver = false;
     
        preStatus.sliderValue = 0;
        powStatus.sliderValue = 0;
        conStatus.sliderValue = 0;
        timeLeft.Off();
        audio.clip = openAduio;
        audio.Play(); 
        Loading();
        Saving();
    }
	

    public virtual  void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        // Acts only in menu mode 10. A tap that hits a basketball0 collider on the mask pushes it
        // down at 5 units per second, spawns the effect and counts a hit; Update shows the count
        // and clears it 3 s after the last tap.
        if (tapCount >= 1 )
        {
            var obj = PickObject(fingerPos);
            if (mode == 10 && obj && (obj.tag == "basketball0"))
            {
                smallInf.SetActive(true);
                obj.transform.rigidbody.AddForce(new Vector3(0, -5, 0), ForceMode.VelocityChange);
                Instantiate(scoreEffect, obj.transform.position, Quaternion.identity) ;
				hitCount++;
				clickTime = Time.time;
            }
        }
    }

    // return the GameObject being pointed at by the specified finger
    // (assuming the finger is in 'select' phase)
    public virtual  GameObject PickObject(Vector2 screenPos)
    {
        // Casts a ray from the main camera through the screen point, up to 500 units, against the
        // layers in mask. It returns the first hit collider's object, or null when nothing is hit.
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit hit = new RaycastHit();
        return (Physics.Raycast(ray, out hit, 500, mask)) ? hit.collider.gameObject : null;
    }

    public virtual  void UpdateAbility(float ability) {
        // Mode 4 takes the three stats from the sliders. Any other mode sets all three to the
        // given value: for example 1 at the start of a run, and 0.2 or 0.1 at three-point levels 8
        // and 9.
        if (mode == 4) {
            accurate = preStatus.sliderValue;
            power = powStatus.sliderValue;
            con = conStatus.sliderValue;
        }
        else {
            accurate = ability;
            power = ability;
            con = ability;
        }
    }

    public virtual  void BallRush()
    {
        // Starts mode 2. It stops the menu tosses, removes the menu ball and the leftover
        // basketball0 objects, zeroes the shared counters and gives a five-ball budget.
        // ChangeLevel(0) then lays out the first balls and sets the 180 s timer.
        throwRate = 0;
        Destroy(mainBall);
        BallReset();
        AdMobAndroid.hideBanner(true);
        paused = false;
        shootScored = 0;
        aiScored = 0;
        score = 0;
        shootNumber = 0;
        threeShootNumber = 0;
        threeThrowNumber = 5;
        watch.SetActive(false);
        mode = 2;
        mode2 = 1;
        timeLeft.Reset();
        playLevel = 0;
        scoreText.text = "0";
        scoreData = 2;
 
        ChangeLevel(playLevel);
        textLine1.text = "Level :" + playLevel;
        textLine2.text = "Next Level: " + scoreData + "  balls";
      // The clone is kept because ScoredEffect, LevelUpEffect and Tutorial read playerClone.
      playerClone = (GameObject)Instantiate(playerPrefab, transform.position, transform.rotation);
        audio.Stop();
        audio.clip = b_rushAudio;
        audio.volume = 0.5f;
        audio.Play();
        UpdateAbility(1);
        // On the first run (firstPlay 0) this starts the tutorial state machine at
        // GameState.first. Tutorial raises firstPlay again when it ends.
        if (firstPlay < 1)
        {
            StartCoroutine("Tutorial");
            firstPlay++;
            SingletonRule.Instance().ChangeState(GameState.first);
        }
    }

    /// <summary>
    /// Starts mode 1, the three-point game, with the same resets as BallRush plus the glass object.
    /// ChangeLevel(0) puts five balls at posGrounp[3] and sets a 120 s timer.
    /// </summary>
    public virtual  void ThreePlay()
    {
        throwRate = 0;
        Destroy(mainBall);
        BallReset();
        AdMobAndroid.hideBanner(true);
        threeGlass.SetActive(true);
        paused = false;
        shootScored = 0;
        aiScored = 0;
        score = 0;
        shootNumber = 0;
        threeShootNumber = 0;
        threeThrowNumber = 5;
        watch.SetActive(false);
        mode = 1;
        mode1 = 1;
        timeLeft.Reset();
        playLevel = 0;
        scoreText.text = "0";
        ChangeLevel(playLevel);
		playerClone = (GameObject)Instantiate(playerPrefab, transform.position, transform.rotation);
        UpdateAbility(1f);
        audio.Stop();
        audio.clip = t_pointAudio;
        audio.volume = 0.5f;
        audio.Play();
        if (firstPlay < 1)
        {
            StartCoroutine("Tutorial");
            firstPlay++;
            SingletonRule.Instance().ChangeState(GameState.first);
        }
    }

    /// <summary>
    /// Takes five balls from the pool and sets them in a plus shape around pos, 0.7 apart along x
    /// and z. For example, pos (5,0,0) gives (5,0,0), (5.7,0,0), (4.3,0,0), (5,0,0.7) and
    /// (5,0,-0.7).
    /// </summary>
    public virtual  void BallReset(Vector3 pos)
    {
        GameObject go  = null ;
        float t = 0.7f;
        go = ObjectPool.instance.GetObjectForType("3 point ball", false);
        go.transform.position = pos;

        go = ObjectPool.instance.GetObjectForType("3 point ball", false);
        go.transform.position = new Vector3(pos.x + t, pos.y, pos.z);

        go = ObjectPool.instance.GetObjectForType("3 point ball", false);
        go.transform.position = new Vector3(pos.x - t, pos.y, pos.z);

        go = ObjectPool.instance.GetObjectForType("3 point ball", false);
        go.transform.position = new Vector3(pos.x, pos.y, pos.z + t);

        go = ObjectPool.instance.GetObjectForType("3 point ball", false);
        go.transform.position = new Vector3(pos.x, pos.y, pos.z - t);
	}

    /// <summary>
    /// Finds every object tagged basketball0 and asks those named Basketballpre to remove
    /// themselves through their Ball component. Other basketball0 objects are left in place.
    /// </summary>
    public virtual  void BallReset()
    {
		GameObject[] ballObjects;
        ballObjects = GameObject.FindGameObjectsWithTag("basketball0");
        foreach (var item in ballObjects)
        {
			if(item.name == "Basketballpre") {
				var ball = (Ball)item.GetComponent(typeof(Ball));
				ball.nowDestory();
			}
        }
    }

	/// <summary>
	/// Refills balls within a level without touching the timer or target. In mode 1 the layout
	/// matches ChangeLevel for the same level and the budget becomes threeShootNumber plus 5, 10 or
	/// 15. In mode 2, five balls go to a random spot with x 4 to 8 and z -7 to 7, and the budget
	/// grows by 5.
	/// </summary>
	public virtual  void MoreBallReset(int lv) {
        if (mode == 1)
        {
            switch (lv)
            {
                case 0:
                    BallReset(posGrounp[3].position);
                    // The budget is set from threeShootNumber, not added to, because Update has
                    // just made the two equal. For example, 8 balls used gives a budget of 13.
                    threeThrowNumber = threeShootNumber + 5;

                    break;
                case 1:
                    // Random.Range(0, 1f) returns a float from 0 to 1, so either side point gets
                    // the balls about half the time.
                    if (UnityEngine.Random.Range(0, 1f) <= 0.5)
                        BallReset(posGrounp[5].position);
                    else
                        BallReset(posGrounp[1].position);

                    threeThrowNumber = threeShootNumber + 5;

                    break;
                case 2:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber = threeShootNumber + 10;

                    break;
                case 3:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber = threeShootNumber + 15;


                    break;
                case 4:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber = threeShootNumber + 15;
                    break;
                case 5:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber = threeShootNumber + 15;
                    break;
                case 6:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber = threeShootNumber + 15;
                    break;
                case 7:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber = threeShootNumber + 15;
                    break;
                case 8:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber = threeShootNumber + 10;
                    // Later three-point levels lower all abilities to 0.2, then to 0.1 at level 9.
                    // The default case leaves them as they were.
                    UpdateAbility(0.2f);
                    break;
                case 9:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber = threeShootNumber + 10;
                    UpdateAbility(0.1f);
                    break;
                default:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber = threeShootNumber + 10;
                    break;
            }

        }

        if (mode == 2)
        {
            BallReset(new Vector3(UnityEngine.Random.Range(4f, 8f), 0, UnityEngine.Random.Range(-7f, 7f)));
            threeThrowNumber += 5;
        }
	}
		


    /// <summary>
    /// Starts mode 3, a round-based duel. ChangeLevel(0) creates the player and rival, every round
    /// lasts 300 s, and StopWait(3) shows a three-second ready countdown with the game paused.
    /// </summary>
    public virtual  void Acade()
    {
        throwRate = 0;
        paused = false;
        AdMobAndroid.hideBanner(true);
        BallReset();
        shootScored = 0;
        aiScored = 0;
        score = 0;
        shootNumber = 0;
        watch.SetActive(false);
        mode = 3;
        mode3 = 1;
        timeLeft.Reset();
        playLevel = 0;
        ChangeLevel(playLevel);
        scoreText.text = "0";
        UpdateAbility(1f);
        audio.Stop();
        audio.clip = b_acadeAudio;
        audio.volume = 0.5f;
        audio.Play();
        if (firstPlay < 1) {
            StartCoroutine("Tutorial");
            firstPlay++;
            SingletonRule.Instance().ChangeState(GameState.first);
        }
        StartCoroutine( StopWait(3));
    }

    /// <summary>
    /// Starts mode 0. ChangeLevel(0) asks for one ball in 180 s, and the rival joins at level 2.
    /// </summary>
    public virtual  void QucikPlay()
    {
        throwRate = 0;
        paused = false;
        AdMobAndroid.hideBanner(true);
        BallReset();
        shootScored = 0;
        aiScored = 0;
        score = 0;
        shootNumber = 0;
        watch.SetActive(false);
        mode = 0;
        mode0 = 1;
        timeLeft.Reset();
        playLevel = 0;
        ChangeLevel(playLevel);
        scoreText.text = "0";
		playerClone = (GameObject)Instantiate(playerPrefab, transform.position, transform.rotation);
        UpdateAbility(1f);
        audio.Stop();
        audio.clip = bkAduio;
        audio.volume = 0.5f;
        audio.Play();
        if (firstPlay < 1) {
            StartCoroutine("Tutorial");
            SingletonRule.Instance().ChangeState(GameState.first);
        }




    }

    /// <summary>
    /// Sets the rules of a level for the current mode: scoreData (balls needed),
    /// timeLeft.countDownSeconds followed by Reset to restart the clock, and a three-second hint.
    /// Modes 1 and 2 also lay out balls, and modes 0, 2 and 3 spawn the rival at set levels. Levels
    /// past 9 use the default case, so difficulty stops rising there.
    /// </summary>
    public virtual  void ChangeLevel(int lv)
    {
        if (mode == 0)
        {
            switch (lv)
            {
	                case 0:
	                    scoreData = 1;
	                    timeLeft.countDownSeconds = 180;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score " + scoreData + "  balls in 3 minutes"));
	                    break;
	                case 1:
	          
	                    scoreData = 2;
	                    timeLeft.countDownSeconds = 150;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score " + scoreData + "  balls in 2.5 minutes"));
	                    break;
	                case 2:
	                    // At level 2 a rival is created, and AddLevel levels up its AI from then
	                    // on.
	                    rivalClone = (GameObject)Instantiate(rivalPrefab1, transform.position, transform.rotation);
	                    scoreData = 3;
	                    timeLeft.countDownSeconds = 120;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score " + scoreData + "  balls in 2 minutes"));
	                    break;
	                case 3:
	                    // From level 3 the level no longer advances by ball count, and Update
	                    // shows player against computer scores instead of balls left.
	                    levelByBall = false;
	                    scoreData = 4;
	                    timeLeft.countDownSeconds = 120;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 2 minutes"));
	                    break;
	                case 4:
	                    scoreData = 6;
	                    timeLeft.countDownSeconds = 120;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 2 minutes!!"));
	                    break;
	                case 5:
	                    scoreData = 6;
	                    timeLeft.countDownSeconds = 114;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 1.9 minutes!!"));
	                    break;
	                case 6:
	                    scoreData = 6;
	                    timeLeft.countDownSeconds = 108;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 1.8 minutes!!"));
	                    break;
	                case 7:
	                    scoreData = 6;
	                    timeLeft.countDownSeconds = 96;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 1.6 minutes!!"));
	                    break;
	                case 8:
	                    scoreData = 6;
	                    timeLeft.countDownSeconds = 90;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 1.5 minutes!!"));
	                    break;
	                case 9:
	                    scoreData = 6;
	                    timeLeft.countDownSeconds = 72;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 1.2 minutes!!"));
	                    break;
	                default:
	                    scoreData = 6;
	                    timeLeft.countDownSeconds = 60;
	                    timeLeft.Reset();
	                    StartCoroutine(hint("Score more  balls in 1 minutes!!"));
	                    break;
            }
        }






        // Three-point layouts grow from one five-ball set at the centre point to three sets, then
        // move to the outer points 0 and 6. The budget grows by five for each set laid out.
        if (mode == 1)
        {
            switch (lv)
            {
                case 0:
                    BallReset(posGrounp[3].position);
                    scoreData = 1;
                    timeLeft.countDownSeconds = 120;
                    timeLeft.Reset();
                    StartCoroutine( hint("Score " + scoreData + "  balls in 2 minutes"));

                    break;
                case 1:
                    if (UnityEngine.Random.Range(0, 1f) <= 0.5)
                        BallReset(posGrounp[5].position);
                    else
                        BallReset(posGrounp[1].position);

                    // Added to the budget that AddLevel has just set equal to threeShootNumber.
                    threeThrowNumber += 5;
                    scoreData = 2;
                    timeLeft.countDownSeconds = 90;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 1.5 minutes"));

                    break;
                case 2:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber += 10;
                    scoreData = 3;
                    timeLeft.countDownSeconds = 90;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 1.5 minutes"));

                    break;
                case 3:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber += 15;
                    scoreData = 4;
                    timeLeft.countDownSeconds = 90;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 1.5 minutes"));


                    break;
                case 4:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber += 15;
                    scoreData = 6;
                    timeLeft.countDownSeconds = 80;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 1.3 minutes"));
                    break;
                case 5:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber += 15;
                    scoreData = 6;
                    timeLeft.countDownSeconds = 70;
                    timeLeft.Reset();
                    StartCoroutine( hint("Score " + scoreData + "  balls in 1.1 minutes"));
                    break;
                case 6:
                    BallReset(posGrounp[1].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[5].position);
                    threeThrowNumber += 15;
                    scoreData = 6;
                    timeLeft.countDownSeconds = 60;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 1 minutes"));
                    break;
                case 7:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[3].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber += 15;
                    scoreData = 6;
                    timeLeft.countDownSeconds = 60;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 1 minutes"));
                    break;
                case 8:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber += 10;
                    scoreData = 6;
                    timeLeft.countDownSeconds = 60;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 1 minutes"));
                    break;
                case 9:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber += 10;
                    scoreData = 6;
                    timeLeft.countDownSeconds = 50;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 0.9 minutes"));
                    break;
                default:
                    BallReset(posGrounp[0].position);
                    BallReset(posGrounp[6].position);
                    threeThrowNumber += 10;
                    scoreData = 6;
                    timeLeft.countDownSeconds = 45;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 0.75 minutes"));
                    break;
            }



        }

        if (mode == 2)
        {
            switch (lv)
            {
                case 0:
                    // Only level 0 lays out balls here. Later mode 2 levels rely on MoreBallReset
                    // to refill.
                    BallReset(new Vector3(UnityEngine.Random.Range(4f, 8f), 0, UnityEngine.Random.Range(-7f, 7f)));
                    scoreData = 1;
                    timeLeft.countDownSeconds = 180;
                    timeLeft.Reset();
                    StartCoroutine( hint("Score " + scoreData + "  balls in 3 minutes"));

                    break;
                case 1:
                    scoreData = 2;
                    timeLeft.countDownSeconds = 150;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 2.5 minutes"));

                    break;
                case 2:
                    scoreData = 3;
                    timeLeft.countDownSeconds = 120;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score " + scoreData + "  balls in 2 minutes"));

                    break;
                case 3:
                    // The rival joins the ball rush at level 3, the same level where ball-count
                    // levelling stops.
                    rivalClone = (GameObject)Instantiate(rivalPrefab1, transform.position, transform.rotation);
                    levelByBall = false;
                    scoreData = 4;
                    timeLeft.countDownSeconds = 120;
                    timeLeft.Reset();
                    StartCoroutine(hint( "Score more  balls in 2 minutes"));


                    break;
                case 4:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 120;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score more  balls in 2 minutes"));
                    break;
                case 5:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 120;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score more balls in 2 minutes"));
                    break;
                case 6:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 114;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score more  balls in 1.9 minutes"));
                    break;
                case 7:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 102;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score more  balls in 1.7 minutes"));
                    break;
                case 8:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 90;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score more  balls in 1.5 minutes"));
                    break;
                case 9:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 72;
                    timeLeft.Reset();
                    StartCoroutine( hint("Score more  balls in 1.2 minutes"));
                    break;
                default:
                    scoreData = 6;
                    timeLeft.countDownSeconds =60;
                    timeLeft.Reset();
                    StartCoroutine(hint("Score more balls in 1 minutes"));
                    break;
            }

        }

        if (mode == 3) {
            switch (lv) {
                case 0:
                    // Round 0 creates both players and turns off ball-count levelling.
                    levelByBall = false;
                    playerClone = (GameObject)Instantiate(playerPrefab, transform.position, transform.rotation);
                    rivalClone = (GameObject)Instantiate(rivalPrefab1, transform.position, transform.rotation);
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round "+lv));
                    break;
                case 1:
                    scoreData = 2;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 2:
                    scoreData = 3;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 3:
                    levelByBall = false;
                    scoreData = 4;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 4:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 5:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 6:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 7:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 8:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                case 9:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
                default:
                    scoreData = 6;
                    timeLeft.countDownSeconds = 300;
                    timeLeft.Reset();
                    StartCoroutine(hint("Round " + lv));
                    break;
            }

        }
    }

    /// <summary>
    /// Per-frame work, in order: the ready countdown, the master volume, then the branch for the
    /// current mode. That branch refreshes labels, tops up balls in modes 1 and 2, recomputes hr
    /// and handles game over.
    /// </summary>
    public virtual  void Update() {
        if (waitTime > 0)
        {
            paused = true;
            waitTime -= Time.deltaTime;
            // Restarts a hint each frame with the remaining time as its duration. The text shows
            // the seconds rounded up, so 2.3 s left reads 3.
            StartCoroutine(hint("Round " + playLevel + "\n" +"Ready to go?  " + Mathf.Ceil(waitTime).ToString(), waitTime));

        }
        else if (waitTime < 0)
        {
            paused = false;
            OffAD();
        }
        if ( soundControl != 0)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;

        if (mode == 0)
       {
            scoreText.text = score + " ";
            // Up to level 2 the label shows balls left. From level 3, when levels stop following
            // ball count, it shows both sides' scored counts times 2.
            if ( playLevel <= 2 )
	            textLine2.text = "Next Level: " + scoreData + "  balls";
            else 
	            textLine2.text = "Player: " + shootScored*2 + " Com: " +aiScored *2 ;
	        
	        textLine1.text = "Level :" + playLevel;
	        // Adding 0.001 keeps the division defined before the first shot, since 0 / 0.001 is 0.
	        // With 3 hits in 4 shots, hr comes out at about 0.7498.
	        hr =  shootScored / ((float)(shootNumber + 0.001));
	        if (gameOver== true) {
	            // Started every frame while gameOver holds. GameOver returns at once after its
	            // first run because it sets startCount.
	            StartCoroutine(GameOver());
                if (startCount == true)
                {
                    levelResult.text = tLevel  + " ";
                    scoreResult.text = tScore + " ";
                    HRResult.text = tHR + "% ";
                }
	        }
	    }

	    if (mode == 1)
	    {
	        Debug.Log(threeShootNumber + "/" + threeThrowNumber);
	        // Tops up the balls when two or fewer remain in the budget, for example 8 used of 10.
	        // Setting the budget equal to the count first lets MoreBallReset add a fresh
	        // allowance.
	        if (threeThrowNumber - threeShootNumber <= 2)
	        { // out of shooting ball reset
	            threeThrowNumber = threeShootNumber;
	            MoreBallReset(playLevel);
	        }
	        scoreText.text = score + " ";

	        textLine1.text = "Level :" + playLevel;
            textLine2.text = "Next Level: " +scoreData   + "  balls";
            
            hr =  shootScored / ((float)(shootNumber +0.001));
	        if (gameOver== true) {
	            StartCoroutine(GameOver());
	            if (startCount == true)
	            {
	                levelResult.text = tLevel  + " ";
	                scoreResult.text = tScore + " ";
	                HRResult.text = tHR + "% ";
	            }
	        }

	    }



	    if (mode == 2)
	    {
	        Debug.Log(threeShootNumber + "/" + threeThrowNumber);
	        // The ball rush tops up later than mode 1, at one ball or fewer left.
	        if (threeThrowNumber - threeShootNumber <= 1)
	        { // out of shooting ball reset
	            threeThrowNumber = threeShootNumber;
	            MoreBallReset(playLevel);
	        }
	        scoreText.text = score + " ";
            textLine1.text = "Level :" + playLevel;
            if (playLevel <= 2)
                textLine2.text = "Next Level: " +scoreData  + "  balls";
            else
                textLine2.text = "Player: " + shootScored*2 + " Com: " + aiScored*2 ;
	        hr =  shootScored / ((float)(shootNumber + 0.001));
	        if (gameOver== true) {
	            StartCoroutine(GameOver());
	            if (startCount == true)
	            {
	                levelResult.text = tLevel  + " ";
	                scoreResult.text = tScore + " ";
	                HRResult.text = tHR + "% ";
	            }
	        }
	    }

	    if (mode == 3)
	    {
	        scoreText.text = score + " ";
	        textLine2.text = "Player: " + shootScored*2 + " Com: " + aiScored*2 ;
	        textLine1.text = "Round :" + playLevel;
	        hr =  shootScored /((float) (shootNumber + 0.001));

            if (gameOver == true)
            {
                
                // Mode 3 offers a continue instead of going straight to the results. The game
                // stays paused while the prompt counts continueCount down and shows the coin
                // count.
                continueResume.SetActive(false);
               
                paused = true;

                continueText.text = "Continue? " + "("+ Mathf.CeilToInt(continueCount) + ")" + "\n" + " Coin = " + ContinueCoin.coin;

                	            
                if (continueCount > 0)
                {
                    continueCount -= Time.deltaTime;
                    timeUp.SetActive(true);
                    continueControl.SetActive(true);
                   
                }
                else if(continueCount < 0)
                {
                    // Once the countdown passes zero, the results run and continueCount is pinned
                    // to 0 so this branch does not repeat. A click is then sent to the game-over
                    // title object.
                    timeUp.SetActive(false);
                    StartCoroutine(GameOver());
                    continueCount = 0;
                    continueControl.SetActive(false);
                    overWinTitle.SendMessage("OnClick");
                   OffAD();
     
                }
            
                    if(startCount == true)
                    {
                        levelResult.text = tLevel + " ";
                        scoreResult.text = tScore + " ";
                        HRResult.text = tHR + "% ";
                    } 
           }
	        



	    }

		if(mode == 10) {
			// Clears the hit count 3 s after the last tap and hides the info panel after 6 s.
			hitTap.text = hitCount + " hits!!";
			if(Time.time - clickTime >3  )
				hitCount = 0;
			if(Time.time - clickTime > 6 )
				smallInf.SetActive(false);

		}

    }

	public virtual  void AddScore(int add) {
		// Adds add times scoreRate and shows the gain. With scoreRate 3, a two-point ball adds 6.
		score = score + add*scoreRate;
	    StartCoroutine(scoreUp(add*scoreRate));
	}

	public virtual  void AddScoreMiss(int add) {
			score = score + add*scoreRate;
	    StartCoroutine(scoreUp(add*scoreRate));
     }

	public virtual  void reduceScore(int add) {
		// Takes add times scoreRate off the score and shows the loss in black.
		score = score-add*scoreRate;
        StartCoroutine(scoreReduce(add*scoreRate));
	}

	public virtual  void AddLevel(int add) {
		// Moves to the next level. In modes 1 and 2 it first clears the balls and sets the budget
		// to the count used, so ChangeLevel can add the new level's allowance. ChangeLevel then
		// applies the new rules, the level-up banner and effect play, and the scored counts
		// restart at 0 in modes 0, 2 and 3.
		playLevel = playLevel + add;







        if (mode == 1) {
			BallReset();
			threeThrowNumber = threeShootNumber ;

		}
		if (mode == 2) {
		    // In mode 2 the scored counts are cleared before ChangeLevel, ahead of the other
		    // modes.
		    shootScored = 0;
		    aiScored = 0;
			BallReset();
			threeThrowNumber = threeShootNumber ;

		}
		ChangeLevel(playLevel);
	    StartCoroutine(levelUp());
		LevelUpEffect();
        if (mode == 0)
        {
            shootScored = 0;
            aiScored = 0;
        }


		if (mode == 3) {
			shootScored = 0;
			aiScored = 0;
            // A new arcade round pauses for a ten-second countdown through StopWait and shows the
            // video banner.
            StartCoroutine(StopWait(10));
            ShowsAD();
		}

        if (rivalClone)
        {

            // When a rival exists, the object tagged rival gets its AI levelled up. This looks up
            // an AImanager on that object.
            AImanager AIman= (AImanager)GameObject.FindGameObjectWithTag("rival").GetComponent(typeof(AImanager));
            AIman.playController.LevelUp();
        }

	}

	public virtual  void oneLessBall() {
		// Called for each scored ball: it lowers the target, counts the ball, updates the
		// multiplier and plays the effect. For example, scoreData 1 becomes 0, and while
		// levelByBall holds the level rises.
		scoreData--;
		BallCount ();
		StartCoroutine( rateCount());
		ScoredEffect();
		
		if(levelByBall && scoreData == 0)
			AddLevel(1);
	}
	
	public virtual  IEnumerator rateCount() { 
		// Sets the multiplier for the next ball from scoreBall. A value of 0 resets it to 1, while
		// 2 gives 3X, which stays on screen for 5 s.
		if(scoreBall != 0) {
			scoreRate = scoreBall +1;
			scoreRateLabel.SetActive(true); 
			rateLabel.text = scoreRate+"X";
			StartCoroutine( hint(scoreRate+"x score for next ball!!"));
			
			yield return new WaitForSeconds(5);
			scoreRateLabel.SetActive(false);
		}
		else {
			scoreRate = 1;
			scoreRateLabel.SetActive(false);
		}
	}
	
	public virtual  void ScoredEffect() 
	{
		// Spawns the effect one unit above the player clone, so it needs playerClone set by a mode
		// starter or by ChangeLevel.
		Instantiate(scoredEffect,new Vector3(playerClone.transform.position.x,playerClone.transform.position.y+1,playerClone.transform.position.z),Quaternion.identity);
	}
	
	public virtual  void LevelUpEffect() 
	{
			Instantiate(levelUpEffect,new Vector3(playerClone.transform.position.x,playerClone.transform.position.y+1,playerClone.transform.position.z),Quaternion.identity);
	}	

	public virtual  void BallCount() { b_Count++;}

    /// <summary>
    /// Plays the results once per game over. It shows time up for 1 s, then the result panel, and
    /// tweens level, hit percent and score over 2 s. It then grades each one and a combined mark,
    /// and reveals the four grades a second apart with a sound.
    /// </summary>
    public virtual  IEnumerator GameOver()
    {   if (startCount == true)
			yield break;	
        startCount= true;
        OffAD();


        continueResume.SetActive(true);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player) {
        }
        
        timeUp.SetActive(true);
        yield return new WaitForSeconds(1);
        timeUp.SetActive(false);
        result.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        // iTween calls ChangetLevel, ChangetHR and ChangetScore by name on each update. The grades
        // below read those fields after the 2.2 s wait, once the 2 s tweens are done.
        iTween.ValueTo(gameObject, iTween.Hash("from", tLevel, "to", playLevel, "onupdate", "ChangetLevel", "time", 2.0f));
        // hr is shown as a whole percent, so 0.7498 becomes 75.
        iTween.ValueTo(gameObject, iTween.Hash("from", tHR, "to", Mathf.Round(hr*100), "onupdate", "ChangetHR", "time", 2.0f));
        iTween.ValueTo(gameObject, iTween.Hash("from", tScore, "to", score, "onupdate", "ChangetScore", "time", 2.0f));
        yield return new WaitForSeconds(2.2f);
        // Each nested test raises the level grade one step, from F at 0 up to SSS at 8 or more.
        // Level 5 reads A.
        if (tLevel >= 0) {
            sLevel = "F";
            if (tLevel >= 1) {
                sLevel = "E";
                if (tLevel >= 2) {
                    sLevel = "D";
                    if (tLevel >= 3) {
                        sLevel = "C";
                        if (tLevel >= 4) {
                            sLevel = "B";
                            if (tLevel >= 5) {
                                sLevel = "A";
                                if (tLevel >= 6) {
                                    sLevel = "S";
                                    if (tLevel >= 7) {
                                        sLevel = "SS";
                                        if (tLevel >= 8) {
                                            sLevel = "SSS";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Score grades rise at 6000, 9000, 20000, 30000, 45000, 52000, 60000 and 66000. A score of
        // 32000 reads B.
        if (tScore >= 0) {
            sScore = "F";
            if (tScore >= 6000) {
                sScore = "E";
                if (tScore >= 9000) {
                    sScore = "D";
                    if (tScore >= 20000) {
                        sScore = "C";
                        if (tScore >= 30000) {
                            sScore = "B";
                            if (tScore >= 45000) {
                                sScore = "A";
                                if (tScore >= 52000) {
                                    sScore = "S";
                                    if (tScore >= 60000) {
                                        sScore = "SS";
                                        if (tScore >= 66000) {
                                            sScore = "SSS";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Hit percent grades rise every 10 points from E at 10 to SSS at 80. A hit rate of 75
        // reads SS.
        if (tHR >= 0) {
            sHR = "F";
            if (tHR >= 10) {
                sHR = "E";
                if (tHR >= 20) {
                    sHR = "D";
                    if (tHR >= 30) {
                        sHR = "C";
                        if (tHR >= 40) {
                            sHR = "B";
                            if (tHR >= 50) {
                                sHR = "A";
                                if (tHR >= 60) {
                                    sHR = "S";
                                    if (tHR >= 70) {
                                        sHR = "SS";
                                        if (tHR >= 80) {
                                            sHR = "SSS";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Integer division happens before the sum. With tHR 45, tScore 32000 and tLevel 5, the
        // mark is 4 + 6 + 5 = 15, which grades C.
        float combined = tHR / 10 + tScore / 5000 + tLevel;
        Debug.Log(combined);
        string sResult = null;
        // Combined grades rise at 8, 11, 14, 17, 19, 23, 27 and 30.
        if (combined >= 0) {
            sResult = "F";
            if (combined >= 8) {
                sResult = "E";
                if (combined >= 11) {
                    sResult = "D";
                    if (combined >= 14) {
                        sResult = "C";
                        if (combined >= 17) {
                            sResult = "B";
                            if (combined >= 19) {
                                sResult = "A";
                                if (combined >= 23) {
                                    sResult = "S";
                                    if (combined >= 27) {
                                        sResult = "SS";
                                        if (combined >= 30) {
                                            sResult = "SSS";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The name is set to Anonymous if empty and cut to maxText before the results finish.
        if (string.IsNullOrEmpty(tName)) tName ="Anonymous";
        if (tName.Length > maxText)
            tName = tName.Substring(0, maxText);
        yield return new WaitForSeconds(.5f);
        audio.PlayOneShot(resultAduio);
        HRScore.text = sHR;
        yield return new WaitForSeconds(1);
        audio.PlayOneShot(resultAduio);
        levelScore.text = sLevel;
        yield return new WaitForSeconds(1);
        audio.PlayOneShot(resultAduio);
        scoreScore.text = sScore;
        yield return new WaitForSeconds(1);
        audio.PlayOneShot(resultAduio);
        resultScore.text = sResult;
        yield return new WaitForSeconds(4);

          // Only a combined mark above 17 earns a coin, so exactly 17 earns none. The message
          // stays up for the 12 s of ShowHelp.
          if (combined > 17) {
        	    ContinueCoin.Instance.AddCoin(1);
        	    StartCoroutine(ShowHelp("You have earned [ff0000]1[-] coin"));
        	}
        
        // The game stays paused after the results until another action clears paused.
        paused = true;
    }	

    public virtual  void skillPressed()
    {
        // Sets the shared pressed flag for other scripts. Here, only Start clears it.
        pressed = true;
    }

    public virtual  void continueGo()
    {
        // Resumes play and hides the banner without changing gameOver.
        paused = false;
        OffAD();
    }



    /// <summary>
    /// iTween onupdate callbacks store the tweened value and play the coin sound, so the sound
    /// repeats on every update of a tween.
    /// </summary>
    public virtual  void ChangetLevel(int i) {
            tLevel = i;
            audio.PlayOneShot(coinAduio);
    }
    public virtual  void ChangetHR(int i) {
            tHR = i;
            audio.PlayOneShot(coinAduio);
    }
    public virtual  void ChangetScore(int i) {
            tScore = i;
            audio.PlayOneShot(coinAduio);
    }





    public virtual  void OnSubmit() {
        // Takes the name typed in the title label with NGUI symbol markup stripped. An empty
        // result leaves tName and the name panel as they were.
        var s = NGUITools.StripSymbols(titleName.text);
        if (!string.IsNullOrEmpty(s))
        {
            tName = s;
            if (tName.Length > maxText)
                tName = tName.Substring(0, maxText);
            bgName.SetActive(false);
        }
    }

    public virtual  void OnApplicationQuit() {
        // Writes the current settings to PlayerPrefs when the app quits.
        Saving();
        Debug.Log("saved");
    }


    public virtual  void Saving()
    {
        // Writes the name, the three slider values, points, game count, first-play count, help
        // flags, mode flags and ball count. Save then flushes them; Loading reads the same keys.
        PlayerPrefs.SetString("name", tName);

        PlayerPrefs.SetFloat("Precision", preStatus.sliderValue);
        PlayerPrefs.SetFloat("Power", powStatus.sliderValue);
        PlayerPrefs.SetFloat("Confidence", conStatus.sliderValue);
        PlayerPrefs.SetInt("point", sPoint);
        PlayerPrefs.SetInt("count", countGame);
        PlayerPrefs.SetInt("firstPlay", firstPlay);
        PlayerPrefs.SetInt("helpShop", helpShop);
        PlayerPrefs.SetInt("helpSkill", helpSkill);
        PlayerPrefs.SetInt("helpInfo0", helpInfo0);
        PlayerPrefs.SetInt("helpInfo1", helpInfo1);
        PlayerPrefs.SetInt("helpInfo2", helpInfo2);
        PlayerPrefs.SetInt("helpInfo3", helpInfo3);
        PlayerPrefs.SetInt("mode0", mode0);
        PlayerPrefs.SetInt("mode1", mode1);
        PlayerPrefs.SetInt("mode2", mode2);
        PlayerPrefs.SetInt("mode3", mode3);
        PlayerPrefs.SetInt("b_Count", b_Count);
        PlayerPrefs.Save();
    }

    public virtual  void Loading()
    {
        // Reads the keys Saving writes, cuts the name to maxText, and adds one to the game count
        // it read.
        tName = PlayerPrefs.GetString("name");
        if (tName.Length > maxText)
            tName = tName.Substring(0, maxText);
        sPoint = PlayerPrefs.GetInt("point");
        preStatus.sliderValue = PlayerPrefs.GetFloat("Precision");
        powStatus.sliderValue = PlayerPrefs.GetFloat("Power");
        conStatus.sliderValue = PlayerPrefs.GetFloat("Confidence");
        // Runs after the sliders load, so the points left reflect the saved split.
        PointCheck();
        countGame = PlayerPrefs.GetInt("count");
        countGame++;
        firstPlay = PlayerPrefs.GetInt("firstPlay");
        helpShop = PlayerPrefs.GetInt("helpShop");
        helpSkill = PlayerPrefs.GetInt("helpSkill");
        helpInfo0 = PlayerPrefs.GetInt("helpInfo0");
        helpInfo1 = PlayerPrefs.GetInt("helpInfo1");
        helpInfo2 = PlayerPrefs.GetInt("helpInfo2");
        helpInfo3 = PlayerPrefs.GetInt("helpInfo3");
        mode0 = PlayerPrefs.GetInt("mode0");
        mode1 = PlayerPrefs.GetInt("mode1");
        mode2 = PlayerPrefs.GetInt("mode2");
        mode3 = PlayerPrefs.GetInt("mode3");
        b_Count = PlayerPrefs.GetInt("b_Count");
    }

    public virtual  void Rename(string n_name) {

        // Stores the new name and zeroes the stored count and the tScore, tHR and tLevel keys. The
        // reload then sets tName and raises count from 0 to 1 in memory.
        PlayerPrefs.SetString("name", n_name);
        PlayerPrefs.SetInt("tScore", 0);
        PlayerPrefs.SetInt("tHR", 0);
        PlayerPrefs.SetInt("tLevel", 0);
        PlayerPrefs.SetInt("count", 0);
        PlayerPrefs.Save();
        Loading();
    }


    
    public virtual  IEnumerator ShowHelp(string hText) {

        // Turning the window off before on makes it activate again even if it was already open. It
        // closes 12 s later.
        helpWin.SetActive(false);
        helpWin.SetActive(true);
        helpText.text = hText + " ";
        yield return new WaitForSeconds(12);
        helpWin.SetActive(false);
    }
    
    public virtual  void OnActivate( bool checkedStatus)
    {
         // Checkbox handler that maps checked to 1 and unchecked to 0. Update applies the value to
         // the master volume.
         if(checkedStatus)
                soundControl = 1;
         else
                soundControl = 0;
    }
	
	public virtual  IEnumerator hint(string hText) {
        // Shows text in the small info panel and hides the panel 3 s later.
        smallInf.SetActive(true);
      
        hitTap.text = hText + " ";
        yield return new WaitForSeconds(3);
        smallInf.SetActive(false);
    }

	public virtual  IEnumerator hint(string hText,float sTime) {
        // Same as hint, but the panel stays for sTime seconds. The ready countdown uses this with
        // the time left.
        smallInf.SetActive(true);
        hitTap.text = hText+ " ";
        yield return new WaitForSeconds(sTime);
        smallInf.SetActive(false);
    }
	
	public virtual  IEnumerator scoreUp(int sText) {
        // Shows the amount with a plus sign in yellow for 1 s.
        scoreUpObj.SetActive(true);
		scoreUpLabel.text = "+"+ sText + " ";
		   scoreUpLabel.effectColor = Color.yellow;
		yield return new WaitForSeconds(1);
        scoreUpObj.SetActive(false);
    }
	
	public virtual  IEnumerator scoreReduce(int sText) {
        // Shows the amount with a minus sign in black for 1 s, on the same object scoreUp uses.
        scoreUpObj.SetActive(true);
		scoreUpLabel.text = "-"+ sText + " ";
		   scoreUpLabel.effectColor = Color.black;
		yield return new WaitForSeconds(1);
        scoreUpObj.SetActive(false);
    }
	
	public virtual  IEnumerator levelUp() {
        levelUpObj.SetActive(true);
		levelUpLabel.text =   "Level Up!";
		yield return new WaitForSeconds(1);
        levelUpObj.SetActive(false);
    }

    public virtual  void feedBack()
    { //Lumos Feedback
        // Opens the feedback dialog from the feedback library.
        LumosFeedback.ShowDialog();
    }
    public virtual  void checkin()
    {
      
    }

    public virtual  void QuestionOff()
    {
        question.SetActive(false);
    }

    public virtual  void QuestionOn( string hText)
    {
        // Opens the question window with the given text. QuestionOff closes it.
        question.SetActive(true);
        questionText.text = hText+ " ";
    }

    public virtual  void ShopShow()
    {
        // Marks the shop help as seen. Saving stores the flag under helpShop.
        helpShop = 1;
        QuestionOn("This funciion not implmentated yet ");
        CheckAchieve();
    }

    public virtual  void SkillShow()
    {
        helpSkill = 1;
        QuestionOn("This funciion not implmentated yet " );
        CheckAchieve();
    }
    public virtual  void PreAdd()
    {
        // Raises precision by 0.1 only while spare points remain. The minus buttons lower a stat
        // without that check, and PointCheck recounts in either case.
        if (cPoint != 0)
            preStatus.sliderValue = preStatus.sliderValue + 0.1f;

        PointCheck();
    }
    public virtual  void PreMinus()
    {
        preStatus.sliderValue = preStatus.sliderValue - 0.1f;
        PointCheck();
    }
    public virtual  void PowAdd()
    {
        if (cPoint != 0)
            powStatus.sliderValue = powStatus.sliderValue + 0.1f;
        PointCheck();
    }
    public virtual  void PowMinus()
    {
        powStatus.sliderValue = powStatus.sliderValue - 0.1f;
        PointCheck();
    }
    public virtual  void ConAdd()
    {
        if (cPoint != 0)
            conStatus.sliderValue = conStatus.sliderValue + 0.1f;
        PointCheck();
    }

    public virtual  void ConMinus()
    {
        conStatus.sliderValue = conStatus.sliderValue - 0.1f;
        PointCheck();
    }
                  
                      
    public virtual  void PointCheck()
    {
        // Points left are total points minus ten times the slider sum, rounded up. For example,
        // sPoint 10 with sliders 0.5, 0 and 0 leaves 5, shown as 5/10; a negative result shows as
        // 0.
        cPoint = (int)(sPoint - Mathf.Ceil((preStatus.sliderValue + powStatus.sliderValue + conStatus.sliderValue) * 10));
        if (cPoint < 0)
            cPoint = 0;
        pointText.text = cPoint.ToString()+ "/"+ sPoint.ToString() ;
    }
	
	public virtual  void helpPoint() {
	    // Each help method marks its topic as seen, and Saving stores the flag, before opening the
	    // question window.
	    helpInfo0 = 1;
	    QuestionOn("Poin can be used to enhance the player ability.");
        CheckAchieve();
	}
	
	 public virtual  void helpPow() {
	    helpInfo1 = 1;
	    QuestionOn("Power can improve  player speed and jump ability.");
        CheckAchieve();
	}
	
	 public virtual  void helpPre() {
	    helpInfo2 = 1;
	     QuestionOn("Precision can improve  player's aim ability.");
        CheckAchieve();
	}
	
	 public virtual  void helpCon() {
	    helpInfo3 = 1;
	     QuestionOn("Confidence can make player use more skills.");
        CheckAchieve();
	}

    public virtual  void CheckAchieve()
    {
    }

    public virtual  void ShowAchievement()
    {

    }


    /// <summary>
    /// 0-5 miss
    /// 6,7,8 hit
    /// </summary>

    public virtual  IEnumerator ShowMissEffect()
    {
		// Returns at once while another effect is showing. Otherwise it shows one random miss
		// label for 2 s; Random.Range with int arguments excludes 6, so the index is 0 to 5.
		if(isShow == 1)
			yield break;
        isShow = 1;
      effectKind = UnityEngine.Random.Range(0, 6);
        effectInf.SetActive(false);
      effectInf.SetActive(true);
       infoLabel[effectKind].SetActive(true);
        yield return new WaitForSeconds(2);
      infoLabel[effectKind].SetActive(false);
        effectInf.SetActive(false);
        isShow = 0;
    }
    public virtual  IEnumerator ShowHitEffect()
    {
      // A hit replaces a miss label that is still up: it hides the current label and shows label
      // 6, 7 or 8 for 2 s.
      if (isShow >0 )
      {
        infoLabel[effectKind].SetActive(false);
        effectKind = UnityEngine.Random.Range(6, 9);
        effectInf.SetActive(false);
        effectInf.SetActive(true);
         infoLabel[effectKind].SetActive(true);
        yield return new WaitForSeconds(2);
       infoLabel[effectKind].SetActive(false);
        effectInf.SetActive(false);
        isShow = 0;
      }
      else
      {
        // With nothing showing, the hit label appears the same way and marks the effect as
        // showing.
        isShow = 1;
          effectKind = UnityEngine.Random.Range(6, 9);
        effectInf.SetActive(false);
          effectInf.SetActive(true);
           infoLabel[effectKind].SetActive(true);
          yield return new WaitForSeconds(2);
         infoLabel[effectKind].SetActive(false);
          effectInf.SetActive(false);
          isShow = 0;
      }
     }
	
	public virtual  void MoreGames() {}
		
	public virtual  void Twritter() {Application.OpenURL("https://twitter.com/SampleStudio");}
	
	public virtual  void Facebook() {Application.OpenURL("https://www.facebook.com/SampleStudio");}

    public virtual  void ThrowOneBall() {
        // With throwRate 3, Random.Range(0, 10) returns 0 to 9, so about 3 calls in 10 toss a
        // ball. The pooled ball starts at a random spot with x 4 to 8 and z -7 to 7, is shot with
        // the fixed vector and 45, and is removed later by LateDestory.
        if (throwRate != 0 && UnityEngine.Random.Range(0, 10) < throwRate)
        {
            GameObject go = ObjectPool.instance.GetObjectForType("3 point ball", false);
            go.transform.position = new Vector3(UnityEngine.Random.Range(4f, 8f), 0, UnityEngine.Random.Range(-7f, 7f));
            Ball ball = (Ball)go.GetComponentInChildren(typeof(Ball));
            ball.shoot(new Vector3(-2.085894966f, -1.540130019f, -0.6969669461f), 45);
            StartCoroutine(ball.LateDestory());
        }
    }

	public virtual  void ShowAD() {
		// Creates the home banner at the top and shows it. OffAD hides whichever banner is up.
		AdMobAndroid.createBanner( AdMobAndroidAd.Home ,AdMobAdPlacement.HomeTop);
        AdMobAndroid.hideBanner(false);
	}
	
	public virtual  void OffAD() {
		AdMobAndroid.hideBanner(true);
	}
	
	public virtual  void ShowsAD() {
		// Shows the video banner used between arcade rounds.
		AdMobAndroid.createBanner( AdMobAndroidAd.Video,AdMobAdPlacement.VideoTopRight);
        AdMobAndroid.hideBanner(false);
	}

    public virtual  void OnApplicationPause()
    {
       // Starts a three-second ready countdown when the app pauses or resumes. StopWait skips it
       // after a game over.
       StartCoroutine(  StopWait(3));
    }

    public virtual  void revive()
    {
        // Spends one coin to continue an arcade game. It puts 30 s back on the timer, gives 15 s
        // to the next continue prompt, and clears gameOver and startCount so a later game over
        // shows the prompt and results again. With no coins nothing happens.
        if (ContinueCoin.coin >0 )
        {
	        audio.PlayOneShot(startLVsound);
            ContinueCoin.coin--;
            continueCount = 15;
            paused = false;
            timeLeft.countDownSeconds = 30;
            timeLeft.Reset();
            continueControl.SetActive(false);
            timeUp.SetActive(false);
            gameOver = false;
            startCount = false;
	        OffAD();

        }
        

    }

    public virtual  IEnumerator StopWait(int seconds)
    {
        // waitTime drives the countdown overlay in Update and keeps paused true until it runs out.
        // After a game over there is no countdown: waitTime is cleared and the results stay paused.
        waitTime = seconds;
        if (gameOver == true)
        { waitTime = 0; yield break; }
	  // The extra 0.2 s gives Update's own countdown time to cross zero and reach its unpausing
	  // branch before waitTime is cleared.
	  yield return new WaitForSeconds(seconds + 0.2f);
        waitTime = 0;
    }





    /// <summary>
    /// Steps the first-play tutorial through GameState first, second, third and start, checking
    /// each state once per pass. Moving advances from first, a throw from second, and the first
    /// counted shot from third, which restores input and the rival AI. Once the state is start, no
    /// block matches and the loop only yields.
    /// </summary>
    public virtual  IEnumerator Tutorial()
    { AImanager AIman = null;
      FPS FPScontrol = null;
     while(true) {
		if (SingletonRule.Instance().CheckState(GameState.first)) {
	       		tutorial = true;
	       if (rivalClone)
	       {
            // The rival AI is held still while the tutorial runs and resumed in the third step.
            AIman= (AImanager)GameObject.FindGameObjectWithTag("rival").GetComponent(typeof(AImanager));

            AIman.isThink = 0;
	       }

	
            // FPScontrol is fetched here in the first step and reused in later ones, so the
            // tutorial needs playerClone and must begin in GameState.first.
            FPScontrol = (FPS)playerClone.GetComponent(typeof(FPS));
	        if (FPScontrol.CheckMove() == true) {
	            SingletonRule.Instance().ChangeState(GameState.second);
	        }
		
	        StartCoroutine(hint("Use the virtual D-Pad to move around"));
	        yield return new WaitForSeconds(1.5f);
		}
	      yield return null;
		if (SingletonRule.Instance().CheckState(GameState.second)) {
		        StartCoroutine(hint("Go closer to get the ball "));
	        // Once the player holds a ball, user input is switched off until the third step turns
	        // it back on.
	        if (FPScontrol.play.HasBall != 0) {
	            StartCoroutine(hint("Drag the skill icon to basket for aiming"));
	            FPScontrol.SetEnableUserInput(false);
	        }
	        if (FPScontrol.CheckThrow() == true) {
	            SingletonRule.Instance().ChangeState(GameState.third);
	
	        }
		    yield return new WaitForSeconds(1.5f);
		}
	      yield return null;
		if (SingletonRule.Instance().CheckState(GameState.third)) {
			StartCoroutine(hint("release the finger to throw , use the ground circle to aim"));
	        // The first shot ends the tutorial: the state becomes start, input comes back on, the
	        // tutorial flag clears and firstPlay rises.
	        if (shootNumber > 0) {
		            SingletonRule.Instance().ChangeState(GameState.start);
		            FPScontrol.SetEnableUserInput(true);
		            tutorial = false;
		            firstPlay++;
		            if (rivalClone)
                        AIman.isThink = 1;
		        }
		    yield return new WaitForSeconds(1.5f);
		}
	      yield return null;
    	}
    }
}
