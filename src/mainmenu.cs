/*
 * Switches the main menu between its panels (title screen Screen1, objective screen Screen2,
 * follow-up mission screen Screen2N, quit confirmation and settings) by turning GameObjects on and
 * off. Progress comes from the PlayerPrefs integer "UnlockedLevel", which Start seeds to 1 on a
 * first run. playscreen1 and the select and button handlers use that value to decide which
 * objective entries are shown, locked or selected. MissionStart then picks a scene from whichever
 * Objective*Selected object is active, so a selection handler or playscreen1 has to run before it.
 * The static flags levelcompmenu and afterdone let another scene make Start open directly on the
 * objective or follow-up screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{

	public GameObject Screen1;
	public GameObject Screen2;
	public GameObject QuitScreen;
	public GameObject Screen2N;
	public Text Animation1;
	public Text Animation2;
	public Text Animation3;
	public Text Animation4;
	public AudioClip buttonpress;
	public GameObject Objective1Selected;
	public GameObject Objective2Selected;
	public GameObject Objective3Selected;
	public GameObject Obj1;
	public GameObject Obj2;
	public GameObject Obj3;
	public GameObject Objective2Locked;
	public GameObject Objective3Locked;
	private AudioSource audio;
	public GameObject settingpnl;
	public GameObject settingbtn;
	public GameObject settinghover;
	public GameObject soundonpng;
	public GameObject soundoffpng;
	public GameObject musiconpng;
	public GameObject musicoffpng;
	
	/// <summary>
	/// Phase of the Escape toggle in Update; closequit and noquit set it back to false so the next
	/// Escape opens the quit screen again.
	/// </summary>
	bool quit;
	/// <summary>
	/// Static, so it outlives scene loads; when true, Start opens the objective screen and then
	/// moves on to the follow-up mission screen, clearing the flag afterwards.
	/// </summary>
	public static bool afterdone = false;
    bool screen2ac;
    /// <summary>
    /// Limits the ad calls in quitads to once per menu load; Start resets it.
    /// </summary>
    bool quitadsc=false;

    public GameObject playbtn, morebtn, sharebtn;

    public GameObject nextmission;
    /// <summary>
    /// Static, and checked before afterdone in Start: when true, Start opens the objective screen,
    /// hides the large native ad and clears the flag.
    /// </summary>
    public static bool levelcompmenu;
    public GameObject Mission2NewObjectiveBox;
	void Start () {
        quitadsc = false;
        // Time.timeScale is global and survives scene loads, so it is set back to 1 here.
        Time.timeScale = 1f;
        check_sfx_buttons();
		quit = false;
		// A missing UnlockedLevel key marks a first run: progress starts at level 1 and "cutscene"
		// is set to 1. On every later run "cutscene" is set to 0.
		if(PlayerPrefs.HasKey("UnlockedLevel"))
		{
			PlayerPrefs.SetInt ("cutscene", 0);
		}
		else{
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
			PlayerPrefs.SetInt ("cutscene", 1);
			PlayerPrefs.Save ();
		}

        if (levelcompmenu)
        {


            // The AudioSource is fetched on all three paths because Update plays the button sound
            // through it.
            audio = GetComponent<AudioSource>();
            playscreen1();
            levelcompmenu = false;
            AdsManager.Instance.HideLargeNative();

        }
        else
        {

            if (afterdone)
            {
               
                audio = GetComponent<AudioSource>();
                playscreen1();
                nextMission();
                afterdone = false;
            }
            else
            {
                Debug.LogError(PlayerPrefs.GetInt("UnlockedLevel"));
                audio = GetComponent<AudioSource>();
                Screen1.SetActive(true);
                Screen2.SetActive(false);
                Screen2N.SetActive(false);
                QuitScreen.SetActive(false);
            }
        }

	}
	
	void Update () {
		// Each Escape flips quit. From Screen2 with quit false, Escape sets quit to true and
		// returns to Screen1. The next Escape sets it to false and only hides the quit screen and
		// shows Screen1.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			quit = !quit;
			if(quit)
			{
                if (Screen2.activeInHierarchy || Screen2N.activeInHierarchy)
                {
                    Screen2.SetActive(false);
                    Screen2N.SetActive(false);
                    Screen1.SetActive(true);
                    audio.PlayOneShot(buttonpress);
                    // Puts the briefing texts back to the same wording that backbutton uses.
                    Animation1.text = "AREA IS HEAVILY SECURED BY SMART SNIPERS & GUARDS, INFILTRATE COMPOUND TO GET INFORMATION FROM THE SERVER COMPUTER ABOUT DR. ROBERT'S LOCATION.";
                    Animation2.text = "Eliminate Tower Enimies";
                    Animation3.text = "Clear the Enemy Base";
                    Animation4.text = "Go to the Server Room & Hack it...";
                }
                else
                {
                    QuitScreen.SetActive(true);
                    Screen1.SetActive(false);
                    // quitads is scheduled through Invoke with no delay; its quitadsc flag keeps
                    // the ad calls to one per menu load.
                    Invoke("quitads",0);
                }
			}
			// Both checks read the value just flipped, so exactly one of the two blocks runs per
			// key press.
			if(!quit)
			{
				QuitScreen.SetActive(false);
				Screen1.SetActive(true);
                AdsManager.Instance.HideLargeNative();
			}
		}
	}

    /// <summary>
    /// Mirrors MyAudioSettings into the on/off icons: 1 shows the "on" image, 0 shows the "off"
    /// image, and any other value leaves both icons untouched.
    /// </summary>
    void check_sfx_buttons()
    {
        if (MyAudioSettings.background == 1)
        {
            musicoffpng.SetActive(false);
            musiconpng.SetActive(true);
        }
        else if (MyAudioSettings.background == 0)
        {
            musicoffpng.SetActive(true);
            musiconpng.SetActive(false);
        }

        if (MyAudioSettings.soundEffects == 1)
        {
            soundoffpng.SetActive(false);
            soundonpng.SetActive(true);
        }
        else if (MyAudioSettings.soundEffects == 0)
        {
            soundoffpng.SetActive(true);
            soundonpng.SetActive(false);
        }
    }
	//Play Button
	public void playscreen()
	{
		// Loads the scene at build index 2.
		Application.LoadLevel (2);
	}

	/// <summary>
	/// Opens the objective screen with objective 1 always selected. Level 1 locks objectives 2 and
	/// 3, level 2 unlocks objective 2, and levels 3 to 5 unlock both. Levels 4 and 5 also show the
	/// next-mission button. Any other value only switches the screens.
	/// </summary>
	public void playscreen1()
	{
        //Screen 2
        Screen1.SetActive(false);
        QuitScreen.SetActive(false);
        Screen2N.SetActive(false);
        Screen2.SetActive(true);
        screen2ac = true;
	    if(PlayerPrefs.GetInt("UnlockedLevel") == 1)
		{
				Objective1Selected.SetActive(true);
				Obj1.SetActive(false);
				Obj2.SetActive(false);
				Obj3.SetActive(false);
				Objective2Locked.SetActive(true);
				Objective3Locked.SetActive(true);
				Objective2Selected.SetActive(false);
				Objective3Selected.SetActive(false);
                nextmission.SetActive(false);
			}
			//Unlock 2nd Objective
			if(PlayerPrefs.GetInt("UnlockedLevel") == 2)
			{
				Objective1Selected.SetActive(true);
				Obj1.SetActive(false);
				Obj2.SetActive(true);
				Obj3.SetActive(false);
				Objective3Locked.SetActive(true);
				Objective2Selected.SetActive(false);
				Objective3Selected.SetActive(false);
				Objective2Locked.SetActive(false);
                nextmission.SetActive(false);
				
				
			}
			//Unlock 3rd Objective
			if(PlayerPrefs.GetInt("UnlockedLevel") == 3)
			{
				Objective1Selected.SetActive(true);
				Obj1.SetActive(false);
				Obj2.SetActive(true);
				Obj3.SetActive(true);
				Objective2Selected.SetActive(false);
				Objective3Selected.SetActive(false);
				Objective2Locked.SetActive(false);
				Objective3Locked.SetActive(false);			
			}
            if (PlayerPrefs.GetInt("UnlockedLevel") == 4)
            {
                Objective1Selected.SetActive(true);
                Obj1.SetActive(false);
                Obj2.SetActive(true);
                Obj3.SetActive(true);
             
                Objective2Selected.SetActive(false);
                Objective3Selected.SetActive(false);
                Objective2Locked.SetActive(false);
                Objective3Locked.SetActive(false);
                nextmission.SetActive(true);
            }
		if(PlayerPrefs.GetInt("UnlockedLevel") == 5)
			{
				Objective1Selected.SetActive(true);
				Obj1.SetActive(false);
				Obj2.SetActive(true);
				Obj3.SetActive(true);
				Objective2Selected.SetActive(false);
				Objective3Selected.SetActive(false);
				Objective2Locked.SetActive(false);
				Objective3Locked.SetActive(false);
				nextmission.SetActive(true);
			}
		
		

		// PlaySoundMenu.instance is a static instance, so it must exist in the scene before any
		// button handler runs.
		PlaySoundMenu.instance.PlayButtonSound();
	}
	
	//Back Button
	public void backbutton()
	{
		// Returns from the objective screen to the title screen and hides the follow-up screen
		// too, whichever of the two was open.
		Screen2.SetActive(false);
		Screen1.SetActive(true);
        Screen2N.SetActive(false);
		PlaySoundMenu.instance.PlayButtonSound();
		
		Animation1.text = "AREA IS HEAVILY SECURED BY SMART SNIPERS & GUARDS, INFILTRATE COMPOUND TO GET INFORMATION FROM THE SERVER COMPUTER ABOUT DR. ROBERT'S LOCATION.";
		Animation2.text = "Eliminate Tower Enimies";
		Animation3.text = "Clear the Enemy Base";
		Animation4.text = "Go to the Server Room & Hack it...";		
	}
	
	//Objective Button Logic
	//Objective 1
	public void button1selected()
	{
        // Selects objective 1 without checking progress. Lock overlays are left as they are.
        Objective1Selected.SetActive(true);
            Obj2.SetActive(true);
            Obj3.SetActive(true);
            Objective2Selected.SetActive(false);
            Objective3Selected.SetActive(false);
            Obj1.SetActive(false);
            PlaySoundMenu.instance.PlayButtonSound();
	}
    public void quitads()
    {
        // The flag is set after the check, so the ad calls run only on the first call after Start.
        if (!quitadsc)
        {
            AdsManager.Instance.QuitAD();
            AdsManager.Instance.ShowLargeNative();
            AdsManager.Instance.showBanner();
        }
        quitadsc = true;
    }
    public void sharebutton()
    {
        // Shares a store link with a title label through SocialNetworks.ShareURL.
        SocialNetworks.ShareURL("Commando Silent Killer", "https://play.google.com/store/apps/details?id=com.commando.silent.killer");
    }
    public void morebutton()
    {
        // Application.OpenURL hands the address to the platform, which opens it in a browser or
        // store app.
        Application.OpenURL("https://play.google.com/store/search?q=examplestudio");
    }

    public void roboshooting()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.commando.robo.shooting");
    }
    public void CitySniper()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.city.sniper.legend");
    }
	//Objective 2
	public void button2selected()
	{
		// Objective 2 can be picked from level 2 on. Lower values just show both lock overlays and
		// play no sound.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 2)
					{
						Objective2Selected.SetActive(true);
						Obj1.SetActive(true);
						Obj3.SetActive(false);
						Objective1Selected.SetActive(false);
						Objective3Selected.SetActive(false);
						Obj2.SetActive(false);
						
						Objective3Locked.SetActive(true);
						PlaySoundMenu.instance.PlayButtonSound();
						}
						else if(PlayerPrefs.GetInt("UnlockedLevel") >= 3)
					{
						Objective2Selected.SetActive(true);
						Obj1.SetActive(true);
						Obj3.SetActive(true);
						Objective1Selected.SetActive(false);
						Objective3Selected.SetActive(false);
						Obj2.SetActive(false);
						
						Objective3Locked.SetActive(false);
						PlaySoundMenu.instance.PlayButtonSound();
					}
					else
					{
						Objective2Locked.SetActive(true);
						Objective3Locked.SetActive(true);
					}
	}
	//Objective3
	public void button3selected()
	{
		// Selects objective 3 without checking progress. Lock overlays are left unchanged.
		Objective3Selected.SetActive(true);
						Obj2.SetActive(true);
						Obj1.SetActive(true);
						Objective2Selected.SetActive(false);
						Objective1Selected.SetActive(false);
						Obj3.SetActive(false);
						PlaySoundMenu.instance.PlayButtonSound();
	}
	//Individual Paper
	public void select1()
	{
		// At levels below 2, objective 1 is still selected, but both lock overlays are shown.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 2)
					{
						Objective1Selected.SetActive(true);
						Obj2.SetActive(true);
						Obj3.SetActive(false);
						Objective2Selected.SetActive(false);
						Objective3Selected.SetActive(false);
						Obj1.SetActive(false);
						
						Objective3Locked.SetActive(true);
						PlaySoundMenu.instance.PlayButtonSound();
						}
						else if(PlayerPrefs.GetInt("UnlockedLevel") >= 3)
					{
						Objective1Selected.SetActive(true);
						Obj2.SetActive(true);
						Obj3.SetActive(true);
						Objective2Selected.SetActive(false);
						Objective3Selected.SetActive(false);
						Obj1.SetActive(false);
						
						Objective3Locked.SetActive(false);
						PlaySoundMenu.instance.PlayButtonSound();
					}
					else
					{
						Objective2Locked.SetActive(true);
						Objective3Locked.SetActive(true);
						Objective1Selected.SetActive(true);
						Obj2.SetActive(true);
						Obj3.SetActive(true);
						Objective2Selected.SetActive(false);
						Objective3Selected.SetActive(false);
						Obj1.SetActive(false);
						PlaySoundMenu.instance.PlayButtonSound();
					}
	}
    /// <summary>
    /// status true means music on. The opposite value is written to MyAudioSettings.background
    /// first, and then the result of ToggleSaveBackgroundSoundSettings is stored back, so the saved
    /// value is whatever that call returns.
    /// </summary>
    public void music_Toggle(bool status)
    {
        musiconpng.SetActive(status);
        musicoffpng.SetActive(!status);
        if (status)
        {
            MyAudioSettings.background = 0;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }
        else
        {
            MyAudioSettings.background = 1;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }
        // Lets PlaySoundMenu react to the new background setting before the click sound plays.
        PlaySoundMenu.instance.BgMusicCheck();
        PlaySoundMenu.instance.PlayButtonSound();
    }
    public void sound_Toggle(bool status)
    {
        // Same scheme as music_Toggle, applied to sound effects: the inverse of status is written
        // first and then replaced by the value ToggleSaveSoundEffectsSettings returns.
        soundonpng.SetActive(status);
        soundoffpng.SetActive(!status);
        if (status)
        {
            MyAudioSettings.soundEffects = 0;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
        else
        {
            MyAudioSettings.soundEffects = 1;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }

        // BgSoundCheck refreshes PlaySoundMenu after the sound-effects setting has changed.
        PlaySoundMenu.instance.BgSoundCheck();
        PlaySoundMenu.instance.PlayButtonSound();
    }
	public void select2()
	{
		// Same checks and layout as button2selected, for the single objective sheet.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 2)
					{
						Objective2Selected.SetActive(true);
						Obj1.SetActive(true);
						Obj3.SetActive(false);
						Objective1Selected.SetActive(false);
						Objective3Selected.SetActive(false);
						Obj2.SetActive(false);
						Objective3Locked.SetActive(true);
						PlaySoundMenu.instance.PlayButtonSound();
						}
						else if(PlayerPrefs.GetInt("UnlockedLevel") >= 3)
					{
						Objective2Selected.SetActive(true);
						Obj1.SetActive(true);
						Obj3.SetActive(true);
						Objective1Selected.SetActive(false);
						Objective3Selected.SetActive(false);
						Obj2.SetActive(false);
						Objective3Locked.SetActive(false);
						PlaySoundMenu.instance.PlayButtonSound();
					}
					else
					{
						Objective2Locked.SetActive(true);
						Objective3Locked.SetActive(true);
					}
	}
	public void select3()
	{
		// Objective 3 can be picked from level 3 on. Lower levels show both lock overlays and play
		// no sound.
		if(PlayerPrefs.GetInt("UnlockedLevel") >= 3)
		{
				Objective3Selected.SetActive(true);
				Obj1.SetActive(true);
				Obj2.SetActive(true);
				Objective1Selected.SetActive(false);
				Objective2Selected.SetActive(false);
				Obj3.SetActive(false);
				
				Objective3Locked.SetActive(false);
				Objective2Locked.SetActive(false);
				PlaySoundMenu.instance.PlayButtonSound();
						}
					else
					{
						Objective2Locked.SetActive(true);
						Objective3Locked.SetActive(true);
					}
	}
    public void Mission2Start()
    {

        // Loads the scene at build index 7.
        Application.LoadLevel(7);
	
	}

    public void MissionStart()
{

            // Each Objective*Selected object maps to a scene: 1 goes to build index 3, 2 to index
            // 5, and 3 to index 6. The selection handlers turn the other two off, so normally one
            // of them is active.
            if (Objective1Selected.activeInHierarchy)
            {
                Application.LoadLevel(3);
            }
            if (Objective2Selected.activeInHierarchy)
            {
                Application.LoadLevel(5);
            }
            if (Objective3Selected.activeInHierarchy)
            {
                Application.LoadLevel(6);
            }
		
		PlaySoundMenu.instance.PlayButtonSound();
	
	}

    public void settingpressed()

    {
        // Hides the play, more, share and settings buttons while the panel is open; closesetting
        // shows them again.
        settinghover.SetActive(true);
        settingpnl.SetActive(true);
        settingbtn.SetActive(false);
        playbtn.SetActive(false);
        morebtn.SetActive(false);
        sharebtn.SetActive(false);


    }

    public void closesetting()

    {

        settingbtn.SetActive(true);
        settinghover.SetActive(false);
        settingpnl.SetActive(false);
        playbtn.SetActive(true);
        morebtn.SetActive(true);
        sharebtn.SetActive(true);



    }

    public void closequit()

    {
        // Unlike noquit, this leaves the banner and large native ad as they are.
        QuitScreen.SetActive(false);
        Screen1.SetActive(true);
        quit = false;
    
    }

    public void yesquit()

{
    // Application.Quit has no effect when running inside the Unity editor.
    Application.Quit();

}

    public void noquit()

{
    QuitScreen.SetActive(false);
    Screen1.SetActive(true);
    quit = false;
    // Hides the banner and large native ad that quitads showed with the quit screen.
    AdsManager.Instance.hideBanner();
    AdsManager.Instance.HideLargeNative();
}

    public void nextMission()
    {
        // Swaps the objective screen for the follow-up mission screen. The extra objective box
        // appears only when UnlockedLevel is exactly 5.
        Screen2.SetActive(false);
        Screen2N.SetActive(true);
        if (PlayerPrefs.GetInt("UnlockedLevel") == 5)
        {
            Mission2NewObjectiveBox.SetActive(true);

        }
    }

    public void backmission()
    {

        // Undoes nextMission and also hides the extra objective box, so it does not stay visible
        // for the next visit.
        Screen2N.SetActive(false);
        Mission2NewObjectiveBox.SetActive(false);
        Screen2.SetActive(true);
    
    }
}
