/*
 * Builds the arcade ladder screen from saved PlayerPrefs values and launches a fight from it.
 * Start reads the chosen fighter index, puts an opponent sprite on each of nine buttons and
 * disables every button whose saved fight value is above zero. It then shows the summed time,
 * checks whether the ladder is finished and marks the next fight to play with an arrow. The fields
 * fightnumber and fightoponent carry the chosen fight from fightnumbercheck or BtnClick into
 * PlayArcadeButon. PlayArcadeButon stores the fight slot and opponent index, then loads the game
 * scene. ResetYES zeroes the saved fight values and returns to character selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene controller for the ladder screen; its public methods are meant to be wired to UI buttons,
/// and its private steps must run in the order Start uses.
/// </summary>
public class ArcadeManager : MonoBehaviour
{
	/// <summary>
	/// Nine ladder slots in order; the code indexes 0 through 8, and fightnumbercheck also finds
	/// them by GameObject name, so they must be named FightOne through FightNine.
	/// </summary>
	public Button[] buttons;
	/// <summary>
	/// Indexed both by the saved fighter choice and by the fixed layouts in BtnImageSetUp (up to
	/// index 14), so it needs at least 15 entries; sprite names double as opponent keys in BtnClick
	/// and PlayArcadeButon.
	/// </summary>
	public Sprite[]	sprites;
	public Text		totaltime;
	public GameObject resetPanel;
	public GameObject completeCampaignPanel;
	public AudioClip normal;
	public AudioClip win;
	/// <summary>
	/// One marker per ladder slot, in the same order as buttons; at most one is switched on, for
	/// the next unplayed fight.
	/// </summary>
	public GameObject[] arrows;
	private int arrow;
	public GameObject FighterChosen;
	/// <summary>
	/// Slot name such as "FightTwo" or "Complete", set by fightnumbercheck or BtnClick and saved by
	/// PlayArcadeButon under "FightNumber".
	/// </summary>
	private string fightnumber;
	/// <summary>
	/// Sprite name of the opponent in the selected slot; PlayArcadeButon turns it into the opponent
	/// index.
	/// </summary>
	private string fightoponent;

	public GameObject playbtn;
	public GameObject restartbtn;

	public GameObject loadingText;

	// Start is called before the first frame update
	void Start()
    {

		// Hidden here and shown again by PlayArcadeButon just before the scene load.
		loadingText.SetActive (false);


		// All arrows start hidden so that fightnumbercheck can turn on only the one for the next
		// fight.
		for (int i = 0; i < arrows.Length; i++)
		{
			arrows[i].SetActive(false);
		}

			// PlayerPrefs.GetInt returns 0 when the key is absent, so with no saved choice the
			// first sprite and layout 0 are used.
			int number = PlayerPrefs.GetInt("ArcadeFighterChoose");
			FighterChosen.GetComponent<Image>().sprite = sprites[number];
			// Order matters: sprites must be on the buttons before fightnumbercheck reads a
			// button's sprite name, and buttons must be disabled before CheckCampaignProgress
			// tests their interactable state.
			BtnImageSetUp(number);
			BtnEnableOrDisable();
			// Appending an empty string turns the float sum into text, e.g. 42.5 shows as "42.5".
			totaltime.text = TotalTime() + "";
			CheckCampaignProgress();
			fightnumbercheck();
	}

	/// <summary>
	/// Gives each chosen fighter its own fixed set of nine opponents. In every case, the sprite at
	/// the fighter's own index is absent from its nine, so the player never faces their own
	/// picture. An index outside 0 to 14 matches no case, and the buttons keep whatever sprites
	/// they already had.
	/// </summary>
	private void BtnImageSetUp(int character)
	{
		switch (character)
		{
			case 0:
				// Top row; every layout but 14 opens with sprite 14 here.
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				
				buttons[1].GetComponent<Image>().sprite = sprites[12];
				buttons[2].GetComponent<Image>().sprite = sprites[11];
													
				buttons[3].GetComponent<Image>().sprite = sprites[7];
				buttons[4].GetComponent<Image>().sprite = sprites[4];
				buttons[5].GetComponent<Image>().sprite = sprites[10];

				buttons[6].GetComponent<Image>().sprite = sprites[2];
				buttons[7].GetComponent<Image>().sprite = sprites[9];
				buttons[8].GetComponent<Image>().sprite = sprites[1];

				break;

			case 1:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
	
				buttons[1].GetComponent<Image>().sprite = sprites[5];
				buttons[2].GetComponent<Image>().sprite = sprites[11];
													
				buttons[3].GetComponent<Image>().sprite = sprites[13];
				buttons[4].GetComponent<Image>().sprite = sprites[4];
				buttons[5].GetComponent<Image>().sprite = sprites[10];

				buttons[6].GetComponent<Image>().sprite = sprites[2];
				buttons[7].GetComponent<Image>().sprite = sprites[9];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

			case 2:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				
				buttons[1].GetComponent<Image>().sprite = sprites[12];
				buttons[2].GetComponent<Image>().sprite = sprites[8];
				buttons[3].GetComponent<Image>().sprite = sprites[13];
				buttons[4].GetComponent<Image>().sprite = sprites[6];
				buttons[5].GetComponent<Image>().sprite = sprites[10];

				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];
				break;

			case 3:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				buttons[1].GetComponent<Image>().sprite = sprites[5];
				buttons[2].GetComponent<Image>().sprite = sprites[11];
				
				buttons[3].GetComponent<Image>().sprite = sprites[13];
				buttons[4].GetComponent<Image>().sprite = sprites[4];
				buttons[5].GetComponent<Image>().sprite = sprites[2];
				
				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

			case 4:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				buttons[1].GetComponent<Image>().sprite = sprites[12];	
				buttons[2].GetComponent<Image>().sprite = sprites[11];	
				
				buttons[3].GetComponent<Image>().sprite = sprites[7];
				buttons[4].GetComponent<Image>().sprite = sprites[10];
				buttons[5].GetComponent<Image>().sprite = sprites[2];

				
				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

			case 5:
				buttons[0].GetComponent<Image>().sprite = sprites[14];	
				buttons[1].GetComponent<Image>().sprite = sprites[12];	
				buttons[2].GetComponent<Image>().sprite = sprites[8];	
				
				buttons[3].GetComponent<Image>().sprite = sprites[6];
				buttons[4].GetComponent<Image>().sprite = sprites[10];
				buttons[5].GetComponent<Image>().sprite = sprites[2];

				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];
						
				break;

			case 6:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				buttons[1].GetComponent<Image>().sprite = sprites[5];
				buttons[2].GetComponent<Image>().sprite = sprites[11];
				
				buttons[3].GetComponent<Image>().sprite = sprites[13];
				buttons[4].GetComponent<Image>().sprite = sprites[10];
				buttons[5].GetComponent<Image>().sprite = sprites[2];
				
				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

			case 7:
				buttons[0].GetComponent<Image>().sprite = sprites[14];	
				buttons[1].GetComponent<Image>().sprite = sprites[12];	
				buttons[2].GetComponent<Image>().sprite = sprites[8];
				
				buttons[3].GetComponent<Image>().sprite = sprites[3];
				buttons[4].GetComponent<Image>().sprite = sprites[4];
				buttons[5].GetComponent<Image>().sprite = sprites[2];

				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

			case 8:
				buttons[0].GetComponent<Image>().sprite = sprites[14];	
				buttons[1].GetComponent<Image>().sprite = sprites[12];	
				buttons[2].GetComponent<Image>().sprite = sprites[11];
				
				buttons[3].GetComponent<Image>().sprite = sprites[3];
				buttons[4].GetComponent<Image>().sprite = sprites[6];
				buttons[5].GetComponent<Image>().sprite = sprites[2];

				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

			case 9:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				buttons[1].GetComponent<Image>().sprite = sprites[5];
				buttons[2].GetComponent<Image>().sprite = sprites[8];
				
				buttons[3].GetComponent<Image>().sprite = sprites[13];
				buttons[4].GetComponent<Image>().sprite = sprites[4];
				buttons[5].GetComponent<Image>().sprite = sprites[10];
				
				buttons[6].GetComponent<Image>().sprite = sprites[2];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];
				break;

			case 10:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				buttons[1].GetComponent<Image>().sprite = sprites[5];
				buttons[2].GetComponent<Image>().sprite = sprites[11];
				
				buttons[3].GetComponent<Image>().sprite = sprites[7];
				buttons[4].GetComponent<Image>().sprite = sprites[6];
				buttons[5].GetComponent<Image>().sprite = sprites[2];
				
				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];
				break;

			case 11:

				// line1
				buttons[0].GetComponent<Image>().sprite = sprites[14];	
				buttons[1].GetComponent<Image>().sprite = sprites[12];	
				buttons[2].GetComponent<Image>().sprite = sprites[8];
				// line2
				buttons[3].GetComponent<Image>().sprite = sprites[4];
				buttons[4].GetComponent<Image>().sprite = sprites[10];
				buttons[5].GetComponent<Image>().sprite = sprites[2];
				// line3
				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];
				break;

			case 12:
				// line1
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				buttons[1].GetComponent<Image>().sprite = sprites[5];
				buttons[2].GetComponent<Image>().sprite = sprites[8];
				// line2
				buttons[3].GetComponent<Image>().sprite = sprites[13];
				buttons[4].GetComponent<Image>().sprite = sprites[4];
				buttons[5].GetComponent<Image>().sprite = sprites[10];
				// line3
				buttons[6].GetComponent<Image>().sprite = sprites[2];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];
				break;

			case 13:
				buttons[0].GetComponent<Image>().sprite = sprites[14];
				buttons[1].GetComponent<Image>().sprite = sprites[12];
				buttons[2].GetComponent<Image>().sprite = sprites[11];
				
				buttons[3].GetComponent<Image>().sprite = sprites[7];
				buttons[4].GetComponent<Image>().sprite = sprites[4];
				buttons[5].GetComponent<Image>().sprite = sprites[10];
				
				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

			case 14:
				// Fighter 14 cannot open with its own sprite, so this layout starts with sprite 5.
				buttons[0].GetComponent<Image>().sprite = sprites[5];
				buttons[1].GetComponent<Image>().sprite = sprites[12];
				buttons[2].GetComponent<Image>().sprite = sprites[11];
				
				buttons[3].GetComponent<Image>().sprite = sprites[13];
				buttons[4].GetComponent<Image>().sprite = sprites[6];
				buttons[5].GetComponent<Image>().sprite = sprites[2];
				
				buttons[6].GetComponent<Image>().sprite = sprites[9];
				buttons[7].GetComponent<Image>().sprite = sprites[1];
				buttons[8].GetComponent<Image>().sprite = sprites[0];

				break;

		}
	}

	/// <summary>
	/// A slot counts as played when its saved value is above zero; an absent key, zero or a
	/// negative value leaves the button clickable. After ResetYES every value is 0, so all nine
	/// become clickable again.
	/// </summary>
	private void BtnEnableOrDisable()
	{
		if(PlayerPrefs.HasKey("FightOne"))
		{
			float fightOne = PlayerPrefs.GetFloat("FightOne");
			if(fightOne > 0)
			{
				buttons[0].interactable = false;
			}
		}

		if(PlayerPrefs.HasKey("FightTwo"))
		{
			float fightTwo = PlayerPrefs.GetFloat("FightTwo");
			if(fightTwo > 0)
			{
				buttons[1].interactable = false;
			}
		}
		if(PlayerPrefs.HasKey("FightThree"))
		{
			float fightThree = PlayerPrefs.GetFloat("FightThree");
			if(fightThree > 0)
			{
				buttons[2].interactable = false;
			}
		}

		if(PlayerPrefs.HasKey("FightFour"))
		{
			float FightFour = PlayerPrefs.GetFloat("FightFour");
			if(FightFour > 0)
			{
				buttons[3].interactable = false;
			}
		}
		if(PlayerPrefs.HasKey("FightFive"))
		{
			float FightFive = PlayerPrefs.GetFloat("FightFive");
			if(FightFive > 0)
			{
				buttons[4].interactable = false;
			}
		}

		if(PlayerPrefs.HasKey("FightSix"))
		{
			float FightSix = PlayerPrefs.GetFloat("FightSix");
			if(FightSix > 0)
			{
				buttons[5].interactable = false;
			}
		}

		if(PlayerPrefs.HasKey("FightSeven"))
		{
			float FightSeven = PlayerPrefs.GetFloat("FightSeven");
			if(FightSeven > 0)
			{
				buttons[6].interactable = false;
			}
		}

		if(PlayerPrefs.HasKey("FightEight"))
		{
			float FightEight = PlayerPrefs.GetFloat("FightEight");
			if(FightEight > 0)
			{
				buttons[7].interactable = false;
			}
		}
		if(PlayerPrefs.HasKey("FightNine"))
		{
			float FightNine = PlayerPrefs.GetFloat("FightNine");
			if(FightNine > 0)
			{
				buttons[8].interactable = false;
			}
		}
	}

	/// <summary>
	/// Lets the player start any slot directly by clicking it. The button's GameObject name becomes
	/// the fight slot and its sprite name becomes the opponent, so renaming either asset changes
	/// what gets saved.
	/// </summary>
	public void BtnClick(Button btn)
	{
		string btnName = btn.name;
		// The opponent is known only through the sprite currently on the button, which
		// BtnImageSetUp placed there.
		string opponentName = btn.GetComponent<Image>().sprite.name;

		PlayerPrefs.SetString("FightNumber", btnName);

		// Writes the opponent index right away; PlayArcadeButon matches the same sprite name again
		// and overwrites the key before loading the scene.
		switch (opponentName) 
		{
			// case zero is wor Petro
			case "Petro":
				PlayerPrefs.SetInt ("ArcadeOponent", 0);
				break;

			// case 1 is wor Julia
			case "Julia":
				PlayerPrefs.SetInt ("ArcadeOponent",1);
				break;


			// case 2 is wor Andrii
			case "Andrii":
				PlayerPrefs.SetInt ("ArcadeOponent",2);
				break;

			// case 3 is wor Oleg
			case "Oleg":
				PlayerPrefs.SetInt ("ArcadeOponent",3);
				break;

			// case 4 is wor Yuri
			case "Yuriy":
				PlayerPrefs.SetInt ("ArcadeOponent",4);
				break;

			// case 5 is wor Oleksandr
			case "Oleksandr":
				PlayerPrefs.SetInt ("ArcadeOponent",5);
				break;

			// case 6 is wor Arseniy
			case "Arseniy":
				PlayerPrefs.SetInt ("ArcadeOponent",6);
				break;
			
			// case 7 is wor Vitalii
			case "Vitalii":
				PlayerPrefs.SetInt ("ArcadeOponent",7);
				break;

			// case 8 is wor Arsen
			case "Arsen":
				PlayerPrefs.SetInt ("ArcadeOponent",8);
				break;
			// case 9 is wor Mikheil
			case "Mikhael":
				PlayerPrefs.SetInt ("ArcadeOponent",9);
				break;


		}
		// These overwrite the defaults that fightnumbercheck chose at Start, so a click replaces
		// the arrowed fight.
		fightnumber = btnName;
		fightoponent = opponentName;
		PlayArcadeButon();
	}

	/// <summary>
	/// Confirms a ladder restart. Only keys that already exist are set to 0 rather than deleted, so
	/// HasKey stays true while TotalTime and BtnEnableOrDisable treat each slot as unplayed.
	/// </summary>
	public void ResetYES()
	{
		if(PlayerPrefs.HasKey("FightOne"))
		{
			PlayerPrefs.SetFloat("FightOne", 0);
		}

		if(PlayerPrefs.HasKey("FightTwo"))
		{
			PlayerPrefs.SetFloat("FightTwo", 0);
		}
		if(PlayerPrefs.HasKey("FightThree"))
		{
			PlayerPrefs.SetFloat("FightThree", 0);
		}

		if(PlayerPrefs.HasKey("FightFour"))
		{
			 PlayerPrefs.SetFloat("FightFour", 0);
		}
		if(PlayerPrefs.HasKey("FightFive"))
		{
			   PlayerPrefs.SetFloat("FightFive", 0);
		}

		if(PlayerPrefs.HasKey("FightSix"))
		{
			  PlayerPrefs.SetFloat("FightSix", 0);
		}

		if(PlayerPrefs.HasKey("FightSeven"))
		{
			  PlayerPrefs.SetFloat("FightSeven", 0);
		}

		if(PlayerPrefs.HasKey("FightEight"))
		{
			PlayerPrefs.SetFloat("FightEight", 0);
		}
		if(PlayerPrefs.HasKey("FightNine"))
		{
			  PlayerPrefs.SetFloat("FightNine", 0);
		}

		// Clearing "campaigncomplete" to 0 means the completion panel will show again the next
		// time all nine fights are won.
		PlayerPrefs.SetInt("ArcadeChosen", 0);
		PlayerPrefs.SetInt("campaigncomplete", 0);
		PlayerPrefs.SetString("ArcadeOrNormal", "Arcade");
		PlayerPrefs.SetInt("FirstCampaignScreen", 0);
		// The player goes back to character selection, where "ArcadeOrNormal" set to "Arcade" is
		// stored for the following screens.
		SceneManager.LoadScene("ChooseACharacter");
	}
	/// <summary>
	/// Closes the confirmation panel opened by ResetBtn without touching any saved data.
	/// </summary>
	public void ResetNo()
	{
		resetPanel.SetActive(false);
	}

	/// <summary>
	/// Adds the saved values of all nine slots, counting absent keys as 0. For example, FightOne
	/// 12.5 and FightTwo 30 with the rest absent gives 42.5.
	/// </summary>
	public float TotalTime()
	{
		float fightOne = 0;
		float fightTwo = 0;
		float fightThree = 0;
		float FightFour = 0;
		float FightFive = 0;
		float FightSix = 0;
		float FightSeven = 0;
		float FightEight = 0;
		float FightNine = 0;
		if(PlayerPrefs.HasKey("FightOne"))
		{
		 fightOne = PlayerPrefs.GetFloat("FightOne");
		}

		if(PlayerPrefs.HasKey("FightTwo"))
		{
			fightTwo  = PlayerPrefs.GetFloat("FightTwo");
		}

		if(PlayerPrefs.HasKey("FightThree"))
		{
			fightThree = PlayerPrefs.GetFloat("FightThree");
		}

		if(PlayerPrefs.HasKey("FightFour"))
		{
			FightFour = PlayerPrefs.GetFloat("FightFour");
		}

		if(PlayerPrefs.HasKey("FightFive"))
		{
			FightFive = PlayerPrefs.GetFloat("FightFive");
		}
		if(PlayerPrefs.HasKey("FightSix"))
		{
			FightSix = PlayerPrefs.GetFloat("FightSix");
		}

		if(PlayerPrefs.HasKey("FightSeven"))
		{
			FightSeven = PlayerPrefs.GetFloat("FightSeven");
		}
		if(PlayerPrefs.HasKey("FightEight"))
		{
			FightEight = PlayerPrefs.GetFloat("FightEight");
		}
		if(PlayerPrefs.HasKey("FightNine"))
		{
			FightNine =  PlayerPrefs.GetFloat("FightNine");
		}

		// Read fresh from PlayerPrefs on every call, so callers that call this several times get
		// the same value unless a key changed in between.
		return fightOne + fightTwo + fightThree + FightFour + FightFive + FightSix + FightSeven + FightEight + FightNine; 
	}


	/// <summary>
	/// Opens the reset confirmation; ResetYES or ResetNo then decides what happens.
	/// </summary>
	public void ResetBtn()
	{
		if(!resetPanel.activeSelf)
		{
			resetPanel.SetActive(true);
		}
	}

	public void MenuBtn()
	{
		SceneManager.LoadScene("FirstScene");
	}

	/// <summary>
	/// Setting "campaigncomplete" to 1 first means CheckCampaignProgress will keep the completion
	/// panel hidden on later visits.
	/// </summary>
	public void PanelMenuBtn()
	{
		PlayerPrefs.SetInt("campaigncomplete", 1);
		SceneManager.LoadScene("FirstScene");
	}

	/// <summary>
	/// Runs only after BtnEnableOrDisable, because it judges completion from button state, not from
	/// PlayerPrefs. With all nine disabled, it unlocks achievements, updates the best score, may
	/// show the completion panel, plays the win tune and swaps the play button for the restart
	/// button. Otherwise it shows the play button and may play the normal tune.
	/// </summary>
	private void CheckCampaignProgress()
	{
		if(	!buttons[0].IsInteractable() && !buttons[1].IsInteractable() &&
		   	!buttons[2].IsInteractable() && !buttons[3].IsInteractable() &&
			!buttons[4].IsInteractable() && !buttons[5].IsInteractable() &&
			!buttons[6].IsInteractable() && !buttons[7].IsInteractable() &&
			!buttons[8].IsInteractable()) {
			//points for completing a campaign
			PlayServices.unlockCampaignAchivement ();
			// The player's own fighter is identified by the name of the sprite shown in
			// FighterChosen.
			PlayServices.unlockCharacterAchivement (FighterChosen.GetComponent<Image>().sprite.name);
			// A higher total replaces the stored best. For example, stored 40.0 and total 42.5
			// save 42.5 and submit (int)(42.5 * 1000) = 42500, with any fraction of a thousandth
			// cut off.
			if(PlayerPrefs.HasKey("bestscore"))
			{
				float score = PlayerPrefs.GetFloat("bestscore");
				if (TotalTime () > score) {
					PlayerPrefs.SetFloat ("bestscore", TotalTime ());
					PlayServices.putscore ("YOUR_LEADERBOARD_ID", (int)(TotalTime() * 1000));
				}

			}
			else
			{	
				// With no stored best, the first completed total is saved and submitted
				// unconditionally.
				PlayerPrefs.SetFloat ("bestscore", TotalTime ());
				PlayServices.putscore ("YOUR_LEADERBOARD_ID", (int)(TotalTime() * 1000));
			}
			//if you have campaigncomplete PlayerPrefs
			if(PlayerPrefs.HasKey("campaigncomplete"))
			{
				//as long as its there and set to 1
				if(PlayerPrefs.GetInt("campaigncomplete") == 1)
				{

					//do not show the campaigncomplete panel
					completeCampaignPanel.SetActive(false);
				}
				else if(PlayerPrefs.GetInt("campaigncomplete") == 0)
				{
					//else they havend seen it yet or havent completed the campaign for the first time
					//show the panel because this is the first time completing the campaign
					completeCampaignPanel.SetActive(true);
				}
			}
			else
			{
				// if there are no PlayerPrefs for completing the campaign it has to mean
				// that the player just  completed the campaign for the first time
				// so show them the win panel
				completeCampaignPanel.SetActive(true);
			}
			//play the victory tune
			if (PlayerPrefs.HasKey ("SoundOFFON")) {
				// Sound plays when "SoundOFFON" is absent or equals "ON"; any other stored string
				// keeps this screen silent.
				if (PlayerPrefs.GetString ("SoundOFFON") == "ON") {
					GameUtils.playSoundBackGround (win, GetComponent<AudioSource> ());
				}
			} else {
				GameUtils.playSoundBackGround (win, GetComponent<AudioSource> ());
			}

			// With all nine done there is no next fight to play, so only restart is offered.
			playbtn.SetActive(false);
			restartbtn.SetActive(true);
		}
		else
		{
			playbtn.SetActive(true);
			restartbtn.SetActive(false);
			if (PlayerPrefs.HasKey ("SoundOFFON")) {
				// The normal tune also needs "FirstCampaignScreen" to be 0, which GetInt returns
				// when the key is absent and which PlayArcadeButon and ResetYES write.
				if (PlayerPrefs.GetString ("SoundOFFON") == "ON" && PlayerPrefs.GetInt ("FirstCampaignScreen")==0) {
					GameUtils.playSoundBackGround (normal, GetComponent<AudioSource> ());
				}
			} else {
				if (PlayerPrefs.GetInt ("FirstCampaignScreen") == 0) {
					GameUtils.playSoundBackGround (normal, GetComponent<AudioSource> ());
				}
			}
		}
	}

	/// <summary>
	/// Picks the first slot, from FightOne to FightNine, whose key is absent or whose value is not
	/// above zero, and stores it in fightnumber; if all nine are above zero, it stores "Complete".
	/// For example, FightOne 12.5 and FightTwo 0 give "FightTwo", so arrows[1] turns on. Each
	/// nested level repeats the same absent-or-not-positive test as BtnEnableOrDisable, so the
	/// arrowed slot is always the first clickable one.
	/// </summary>
	private void fightnumbercheck()
	{
		if(PlayerPrefs.HasKey("FightOne"))
		{
			if(PlayerPrefs.GetFloat("FightOne") > 0)
			{
				if(PlayerPrefs.HasKey("FightTwo"))
				{
					if(PlayerPrefs.GetFloat("FightTwo") > 0)
					{
						if(PlayerPrefs.HasKey("FightThree"))
						{
							if(PlayerPrefs.GetFloat("FightThree") > 0)
							{
								if(PlayerPrefs.HasKey("FightFour"))
								{
									if(PlayerPrefs.GetFloat("FightFour") > 0)
									{
										if(PlayerPrefs.HasKey("FightFive"))
										{
											if(PlayerPrefs.GetFloat("FightFive") > 0)
											{
												if(PlayerPrefs.HasKey("FightSix"))
												{
													if(PlayerPrefs.GetFloat("FightSix") > 0)
													{
														if(PlayerPrefs.HasKey("FightSeven"))
														{
															if(PlayerPrefs.GetFloat("FightSeven") > 0)
															{
																if(PlayerPrefs.HasKey("FightEight"))
																{
																	if(PlayerPrefs.GetFloat("FightEight") > 0)
																	{
																		if(PlayerPrefs.HasKey("FightNine"))
																		{
																			if(PlayerPrefs.GetFloat("FightNine") > 0)
																			{
																				this.fightnumber = "Complete";
																			}
																			else
																			{
																				this.fightnumber = "FightNine";
																			}
																		}
																		else
																		{
																			this.fightnumber = "FightNine";
																		}
																	}
																	else
																	{
																		this.fightnumber = "FightEight";
																	}
																}
																else
																{
																	this.fightnumber = "FightEight";
																}
															}
															else
															{
																this.fightnumber = "FightSeven";
															}
														}
														else
														{
															this.fightnumber = "FightSeven";
														}
													}
													else
													{
														this.fightnumber = "FightSix";
													}
												}
												else
												{
													this.fightnumber = "FightSix";
												}
											}
											else
											{
												this.fightnumber = "FightFive";
											}
										}
										else
										{
											this.fightnumber = "FightFive";
										}
									}
									else
									{
										this.fightnumber = "FightFour";
									}
								}
								else
								{
									this.fightnumber = "FightFour";
								}

							}
							else
							{
								this.fightnumber = "FightThree";
							}
						}
						else
						{
							this.fightnumber = "FightThree";
						}
					}
					else
					{
						this.fightnumber = "FightTwo";
					}
				}
				else
				{
					this.fightnumber = "FightTwo";
				}

			}
			else
			{
				this.fightnumber = "FightOne";
			}
		}
		else
		{
			this.fightnumber = "FightOne";
		}


		// The opponent is read from the scene object named after the slot, which is why button
		// GameObjects must carry exactly these slot names.
		if(fightnumber != "Complete")
		{
			fightoponent = GameObject.Find(fightnumber).GetComponent<Image>().sprite.name;
		}
		// Maps the slot name to its arrow index, one step lower than the slot's number; "Complete"
		// turns on no arrow.
		if (this.fightnumber != "Complete") {
			switch (this.fightnumber) {
			case "FightOne":
				arrows [0].SetActive (true);
				break;
			case "FightTwo":
				arrows [1].SetActive (true);
				break;
			case "FightThree":
				arrows [2].SetActive (true);
				break;
			case "FightFour":
				arrows [3].SetActive (true);
				break;
			case "FightFive":
				arrows [4].SetActive (true);
				break;
			case "FightSix":
				arrows [5].SetActive (true);
				break;
			case "FightSeven":
				arrows [6].SetActive (true);
				break;
			case "FightEight":
				arrows [7].SetActive (true);
				break;
			case "FightNine":
				arrows [8].SetActive (true);
				break;
			}

		}

	}

	/// <summary>
	/// Starts the fight held in fightnumber and fightoponent. It is called by BtnClick and, as a
	/// public method, may also be called directly for the arrowed fight chosen at Start. The scene
	/// loads only when the opponent name matches one of the cases below.
	/// </summary>
	public void PlayArcadeButon()
	{
		loadingText.SetActive (true);
		// The game scene is expected to read this slot name to know which key to save the result
		// under.
		PlayerPrefs.SetString("FightNumber", fightnumber);
		// Written as 0 before leaving, so the normal tune on this screen depends on this value on
		// the next return.
		PlayerPrefs.SetInt("FirstCampaignScreen", 0);


		// Each case stores a fixed opponent index and loads the same scene; this table covers
		// indexes 0 through 14, while BtnClick covers only 0 through 9.
		switch (fightoponent) {
		case "Petro":
			PlayerPrefs.SetInt ("ArcadeOponent", 0);
			SceneManager.LoadScene ("GameScene");
			break;

		case "Julia":
			PlayerPrefs.SetInt("ArcadeOponent", 1);
			SceneManager.LoadScene("GameScene");
			break;

		case "Andrii":
			PlayerPrefs.SetInt("ArcadeOponent", 2);
			SceneManager.LoadScene("GameScene");
			break;

		case "Oleg":
			PlayerPrefs.SetInt("ArcadeOponent", 3);
			SceneManager.LoadScene("GameScene");
			break;

		case "Yuri":
			PlayerPrefs.SetInt("ArcadeOponent", 4);
			SceneManager.LoadScene("GameScene");
			break;

		case "Oleksandr":
			PlayerPrefs.SetInt("ArcadeOponent", 5);
			SceneManager.LoadScene("GameScene");
			break;

		case "Arseniy":
			PlayerPrefs.SetInt("ArcadeOponent", 6);
			SceneManager.LoadScene("GameScene");
			break;

		case "Vitalii":
			PlayerPrefs.SetInt("ArcadeOponent", 7);
			SceneManager.LoadScene("GameScene");
			break;

		case "Arsen":
			PlayerPrefs.SetInt("ArcadeOponent", 8);
			SceneManager.LoadScene("GameScene");
			break;

		case "Mikheil":
			PlayerPrefs.SetInt("ArcadeOponent", 9);
			SceneManager.LoadScene("GameScene");
			break;

		case "Parubok":
			PlayerPrefs.SetInt("ArcadeOponent", 10);
			SceneManager.LoadScene("GameScene");
			break;

		case "Dopa":
			PlayerPrefs.SetInt("ArcadeOponent", 11);
			SceneManager.LoadScene("GameScene");
			break;

		case "Bilyj":
			PlayerPrefs.SetInt("ArcadeOponent", 12);
			SceneManager.LoadScene("GameScene");
			break;

		case "Nadia":
			PlayerPrefs.SetInt("ArcadeOponent", 13);
			SceneManager.LoadScene("GameScene");
			break;

		case "Volodymyr":
			PlayerPrefs.SetInt("ArcadeOponent", 14);
			SceneManager.LoadScene("GameScene");
			break;

		}
	
	}

		

}
