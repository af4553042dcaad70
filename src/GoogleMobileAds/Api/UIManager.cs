/*
 * Runs a game's menu screens as fading pages. One MonoBehaviour holds the scene widgets and, in
 * Start, sets the static ui_mgr and then builds six MenuPage subclasses. Each page shows, fades
 * and hides its own widgets. MenuPage.Go starts fading out the active page and records the next
 * one. When that fade-out ends, the outgoing page's Update hides its widgets and starts the new
 * page's fade-in. Every frame Update advances all registered pages and colours the camera
 * background from the active page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class UIManager : MonoBehaviour {
	/// <summary>
	/// Set first thing in Start. Page constructors and button listeners reach every widget through
	/// it, so no page can be created before Start assigns it.
	/// </summary>
	public static UIManager ui_mgr; //single reference


	//main menu necessary elements
	public Button play;
	public Text logo1;

	/// <summary>
	/// Listeners use these by index: 0 opens the Android rating link, 1 shows the tutorial, 2 buys
	/// no-ads and 3 toggles sound, so at least four elements are needed.
	/// </summary>
	public Button[] actions;
	public Sprite soundon;
	public Sprite soundoff;

	//Levels menu
	public Button[] levels;
	public Text LevelsLogo;
	public Button toMainMenu;

	//Game over elements
	public Text score;
	public Text completed;
	public Text failed;

	public Button retry;
	public Button goLevels;
	public Button nextLevel;

	public Image joysmile;
	public Image sadsmile;

	public GameObject scene;

	//tutorial menu
	public Image tutorialimage;
	public Image tutorialimage1;

	public Button nextTip;
	public Button nextTip1;
	public Color tutorialColor;
	//infinity over menu
	public Text inf_logo;
	public Text inf_score;
	public Text inf_best;

	public Button inf_replay;
	public Button inf_levels;

	/// <summary>
	/// Indexed by a single decimal digit in InfinityOver, so it needs ten sprites, one for each of
	/// 0 to 9.
	/// </summary>
	public Sprite[] numbers;
	public Image firstn;
	public Image secondn;


	public GameUI gameui;
	public MainMenu mainmenu;
	public LevelMenu levelmenu;
	public GameOver gameover;
	public Tutorial tutorial;
	public InfinityOver infinityover;

	public GameObject b;
	public GameObject panel;

	public Button lb;

	public GameObject content;
	public GameObject content1;
	/// <summary>
	/// Only read to print the current page. hor_34 is used when the camera aspect is exactly 3:4,
	/// hor otherwise.
	/// </summary>
	public UnityEngine.UI.Extensions.HorizontalScrollSnap hor;
	public UnityEngine.UI.Extensions.HorizontalScrollSnap hor_34;

	public string android_rate_link="https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID";
	public string ios_rate="https://itunes.apple.com/us/app/tigdim/idYOUR_APP_ID?ls=1&mt=8";

	/// <summary>
	/// Fade state machine for one page. getIn starts a fade-in and getOut a fade-out. Each Update
	/// step moves stage from 0 to all, and subclasses use realstage / all as widget alpha. visible
	/// holds the state at the start of a fade and flips when the fade ends.
	/// </summary>
	public class MenuPage
	{
		public bool visible;
		public int stage;

		public bool animate;

		/// <summary>
		/// Frames per fade. Alpha changes by 1/40 = 0.025 per frame, so a fade lasts 40 frames.
		/// </summary>
		public int all = 40;
		/// <summary>
		/// Counts up on a fade-in and down on a fade-out. For example, fading out at stage 10 gives
		/// realstage 30 and alpha 0.75.
		/// </summary>
		protected int realstage;

		/// <summary>
		/// The page on screen or, after Go, the page queued to appear. It must be set before the
		/// first Go, and Start sets it to the main menu.
		/// </summary>
		public static MenuPage active = null;
		/// <summary>
		/// Only pages added here receive Update calls, in the order they were registered.
		/// </summary>
		private static ArrayList registered = new ArrayList();

		/// <summary>
		/// Shared by every page that keeps the default background, so the colour cycle carries on
		/// across page switches.
		/// </summary>
		private static float hue = 0;

		public MenuPage()
		{
		}

		/// <summary>
		/// visible = false means "hidden, becoming visible". stage is reset so the fade runs its
		/// full 40 frames, and _getIn activates the widgets before the first fade frame.
		/// </summary>
		public void getIn() {
			visible = false;
			animate = true;
			stage = 0;
			_getIn ();
		}

		/// <summary>
		/// visible = true makes realstage count down from all, so alpha falls to 0.
		/// </summary>
		public void getOut(){
			visible = true;
			animate = true;
			stage = 0;
			_getOut();
		}

		/// <summary>
		/// Called once per frame from Update, so a full hue cycle takes 1 / 0.0002 = 5000 frames.
		/// The modulo keeps hue in [0,1), which keeps HSL2RGB's sextant between 0 and 5.
		/// </summary>
		public virtual Color background() {
			hue += 0.0002f;
			hue %= 1;
			return HSL2RGB (hue, 0.5f, 0.5f);
		}

		/// <summary>
		/// When stage reaches all, the animation stops and visible flips. If visible is now false,
		/// the page has just faded out, so it hides its widgets and starts the queued active page's
		/// fade-in. A finished fade-in does nothing further.
		/// </summary>
		public void Update() {
			if (animate) {
				stage++;
				if (visible) {
					realstage = all - stage;
				} else {
					realstage = stage;
				}
				// Also runs on the last step, so the final frame sets alpha exactly to 0 on a
				// fade-out or 1 on a fade-in.
				_Update ();
				if (stage == all) {
					animate = false;
					visible = !visible;
					if (!visible) {
						_closed ();
						active.getIn ();
					}
				}
			}
		}

		// Implemented by childs

		protected virtual void _getIn () {}

		protected virtual void _getOut(){}

		protected virtual void _Update(){}

		protected virtual void _closed() {}

		/// <summary>
		/// Only starts the current page's fade-out. The target's getIn happens 40 frames later,
		/// inside the outgoing page's Update.
		/// </summary>
		public static void Go(MenuPage page){
			active.getOut ();
			active = page;
		}

		public static void Register(MenuPage page){
			registered.Add (page);
		}

		public static void UpdateAll() {
			foreach (MenuPage page in registered ) {
				page.Update ();
			}
		}

	}

	public class MainMenu : MenuPage
	{

		/// <summary>
		/// Needs ui_mgr already set. The tutorial listener passes this page, so closing the
		/// tutorial returns to the main menu.
		/// </summary>
		public MainMenu () : base() {
			ui_mgr.actions [0].onClick.AddListener (delegate {Application.OpenURL(ui_mgr.android_rate_link);});
			ui_mgr.play.onClick.AddListener (delegate{MenuPage.Go (ui_mgr.levelmenu); });
			ui_mgr.actions [1].onClick.AddListener (delegate{ui_mgr.tutorial.showTutorial (this); });

			ui_mgr.actions [3].onClick.AddListener (delegate {
				DataSave.sound = !DataSave.sound;
				setRightSoundSprite ();
			});

			// The purchase runs only while DataSave.Ads is true. The check below also disables the
			// button if Ads is false when the page is built.
			ui_mgr.actions [2].onClick.AddListener (delegate {
				if(DataSave.Ads)
					Purchaser.p.BuyNoAds ();
			});


			if(!DataSave.Ads)
				ui_mgr.actions [2].interactable = false;


			setRightSoundSprite ();
		}

		/// <summary>
		/// Applies the sound flag to both the music volume (1 or 0) and the button icon. The
		/// constructor calls it so the icon matches the saved setting from the start.
		/// </summary>
		public void setRightSoundSprite() {
			if (DataSave.sound) {
				MusicPlay.sharedPlayer.audioSource.volume = 1;
				ui_mgr.actions [3].image.sprite = ui_mgr.soundon;
			}else {
				MusicPlay.sharedPlayer.audioSource.volume = 0;
				ui_mgr.actions [3].image.sprite = ui_mgr.soundoff;
			}
		}

		protected override void _getIn ()
		{
			ui_mgr.play.image.gameObject.active = true;
			foreach (Button b in ui_mgr.actions) {
				b.gameObject.active = true;
			}

			ui_mgr.logo1.gameObject.active = true;
			ui_mgr.lb.gameObject.active = true;
		}

		protected override void _getOut () {}

		/// <summary>
		/// Every fade frame turns b and panel on. GameUI and Tutorial turn them off during their
		/// own fades.
		/// </summary>
		protected override void _Update () {
			if (animate) {
				ui_mgr.b.SetActive (true);
				ui_mgr.panel.SetActive (true);
				Color c = Color.white;

				c.a = realstage * 1.0f / all;
				ui_mgr.play.image.color = c;
				foreach (Button b in ui_mgr.actions) {
					b.image.color = c;
				}

				ui_mgr.logo1.color = c;
				ui_mgr.lb.image.color = c;
			}
		}

		/// <summary>
		/// Runs once alpha has reached 0, so the widgets disappear only after they are fully
		/// transparent.
		/// </summary>
		protected override void _closed ()
		{
			ui_mgr.play.image.gameObject.active = false;
			foreach (Button b in ui_mgr.actions) {
				b.gameObject.active = false;
			}

			ui_mgr.logo1.gameObject.active = false;
			ui_mgr.lb.gameObject.active = false;
		}


	}

	public class LevelMenu : MenuPage
	{
		/// <summary>
		/// Button i starts level i, so at least twelve level buttons are needed. The game-over
		/// buttons nextLevel and retry also go through goLevel here, using the current level_num
		/// plus one or the same level_num.
		/// </summary>
		public LevelMenu () : base () {
			ui_mgr.levels[0].onClick.AddListener(delegate{goLevel(0);});
			ui_mgr.levels[1].onClick.AddListener(delegate{goLevel(1);});
			ui_mgr.levels[2].onClick.AddListener(delegate{goLevel(2);});
			ui_mgr.levels[3].onClick.AddListener(delegate{goLevel(3);});
			ui_mgr.levels[4].onClick.AddListener(delegate{goLevel(4);});
			ui_mgr.levels[5].onClick.AddListener(delegate{goLevel(5);});
			ui_mgr.levels[6].onClick.AddListener(delegate{goLevel(6);});
			ui_mgr.levels[7].onClick.AddListener(delegate{goLevel(7);});
			ui_mgr.levels[8].onClick.AddListener(delegate{goLevel(8);});
			ui_mgr.levels[9].onClick.AddListener(delegate{goLevel(9);});
			ui_mgr.levels[10].onClick.AddListener(delegate{goLevel(10);});
			ui_mgr.levels[11].onClick.AddListener(delegate{goLevel(11);});


			ui_mgr.toMainMenu.onClick.AddListener(delegate {UIManager.MenuPage.Go (ui_mgr.mainmenu); });
			ui_mgr.nextLevel.onClick.AddListener(delegate {goLevel(GameController.mainController.level_num+1);});
			ui_mgr.retry.onClick.AddListener(delegate {goLevel(GameController.mainController.level_num);});
		}

		protected override void _getIn()
		{
			// Read in parallel with the buttons, so it must be at least as long as ui_mgr.levels.
			// Locked levels stay visible but cannot be clicked.
			bool[] levels = DataSave.levels;
			for (int i = 0; i < ui_mgr.levels.Length; i++) {
				ui_mgr.levels [i].gameObject.active = true;
				ui_mgr.levels [i].interactable = levels [i];
				if (ui_mgr.levels [i] == levels [i]) {
					Text leveltext = ui_mgr.levels [i].transform.GetChild (0).GetComponent<Text> ();
					leveltext.color = Color.white;
					ui_mgr.levels [i].GetComponent<Button> ().enabled = true;
				}
			}
			ui_mgr.toMainMenu.gameObject.active = true;

			ui_mgr.LevelsLogo.gameObject.active = true;
		}

		/// <summary>
		/// level_num is stored before Go. GameUI's _getIn, which starts the game, runs only after
		/// the previous page has faded out, so it sees this value.
		/// </summary>
		public void goLevel(int level_number) {
			GameController.mainController.level_num = level_number;
			MenuPage.Go (ui_mgr.gameui);
		}


		protected override void _getOut(){}

		protected override void _Update()
		{
			if (animate) {
				ui_mgr.b.SetActive (true);
				ui_mgr.panel.SetActive (true);

				Color c = Color.white;
				c.a = realstage * 1.0f / all;

				foreach (Button b in ui_mgr.levels) {
					b.image.color = c;
				}

				ui_mgr.toMainMenu.image.color = c;
				ui_mgr.LevelsLogo.color = c;
			
			}
		}

		protected override void _closed()
		{
			for (int i = 0; i < ui_mgr.levels.Length; i++) {
				ui_mgr.levels [i].gameObject.active = false;
			}
			ui_mgr.toMainMenu.gameObject.active = false;

			ui_mgr.LevelsLogo.gameObject.active = false;
		}
	}

	public class GameUI : MenuPage
	{
		public GameUI () : base() {}

		/// <summary>
		/// The game starts when GameUI begins its fade-in, that is, after the previous page has
		/// fully faded out.
		/// </summary>
		protected override void _getIn () {
			GameController.mainController.GameStart ();
			ui_mgr.score.gameObject.active = true;
			if (GameController.mainController.level_num == 11) {
				ui_mgr.score.gameObject.active = true;
			}
		}

		protected override void _getOut () {}

		/// <summary>
		/// Returns the camera's own colour, so Update's per-frame assignment leaves whatever colour
		/// the game controller sets in place.
		/// </summary>
		public override Color background()
		{
			return GameController.mainController.cam.backgroundColor;
		}

		protected override void _Update()
		{
			if (animate) {
				ui_mgr.b.SetActive (false);
				ui_mgr.panel.SetActive (false);

				Color c = Color.white;
				c.a = realstage * 1.0f / all;
				ui_mgr.score.color = c;
			}
		}

		protected override void _closed()
		{
			ui_mgr.score.gameObject.active = false;
		}
	}

	public class GameOver : MenuPage{
		public GameOver() : base() {
			ui_mgr.goLevels.onClick.AddListener(delegate{MenuPage.Go(ui_mgr.levelmenu);});
		}

		protected override void _getIn() {
			// nextLevel is clickable only if the following level is unlocked. For example,
			// level_num 4 reads entry 5, and level_num 12 wraps to entry 0.
			ui_mgr.nextLevel.interactable = DataSave.levels[(GameController.mainController.level_num+1)%13];
			ui_mgr.nextLevel.gameObject.active = true;
			ui_mgr.retry.gameObject.active = true;
			ui_mgr.goLevels.gameObject.active = true;

			// succes is read again in _Update and _closed. It must stay unchanged while this page
			// is shown, or a different image and text pair is faded and hidden than the one
			// activated here.
			if (GameController.mainController.succes) {
				ui_mgr.joysmile.gameObject.active = true;
				ui_mgr.completed.gameObject.active = true;
			} else {
				ui_mgr.sadsmile.gameObject.active = true;
				ui_mgr.failed.gameObject.active = true;
			}

		}

		protected override void _getOut(){}

		protected override void _Update()
		{
			if (animate) {


				Color c = Color.white;
				c.a = realstage * 1.0f / all;
			

				if (GameController.mainController.succes) {
					ui_mgr.joysmile.color = c;
					ui_mgr.completed.color = c;
				} else {
					ui_mgr.sadsmile.color = c;
					ui_mgr.failed.color = c;
				}

				ui_mgr.nextLevel.image.color = c;
				ui_mgr.retry.image.color = c;
				ui_mgr.goLevels.image.color = c;
			}
		}

		protected override void _closed()
		{

			ui_mgr.nextLevel.gameObject.active = false;
			ui_mgr.retry.gameObject.active = false;
			ui_mgr.goLevels.gameObject.active = false;

			if (GameController.mainController.succes) {
				ui_mgr.joysmile.gameObject.active = false;
				ui_mgr.completed.gameObject.active = false;
			} else {
				ui_mgr.sadsmile.gameObject.active = false;
				ui_mgr.failed.gameObject.active = false;
			}

		}
	}

	public class Tutorial : MenuPage{
		private int tip;
		/// <summary>
		/// The page that nextTip returns to, set by showTutorial.
		/// </summary>
		private MenuPage go;

		public Tutorial():base() {
			// An exact comparison with 3/4 picks which button and image set is used. _getIn,
			// _closed and Start repeat the same test, so they stay consistent as long as the
			// aspect does not change.
			if (Camera.main.aspect != 3f/4f)
				ui_mgr.nextTip.onClick.AddListener(delegate {nextTip();});
			else
				ui_mgr.nextTip1.onClick.AddListener(delegate {nextTip();});
		}

		public void nextTip() {
			MenuPage.Go (go);
		}

		protected override void _getIn() {
			if (Camera.main.aspect != 3f/4f) {
				ui_mgr.nextTip.gameObject.active=true;
				ui_mgr.tutorialimage.gameObject.active = true;
				print ("hor. current pg" + ui_mgr.hor.CurrentPage);
			} else {
				ui_mgr.nextTip1.gameObject.active=true;
				ui_mgr.tutorialimage1.gameObject.active = true;
				print ("hor_34. current pg" + ui_mgr.hor_34.CurrentPage);
			}
		}

		public void showTutorial(MenuPage next) {
			this.go = next;
			this.tip = 0;
			MenuPage.Go (this);
		}

		public override Color background()
		{
			return ui_mgr.tutorialColor;
		}

		protected override void _getOut(){}

		protected override void _Update()
		{
			if (animate) {
				ui_mgr.b.SetActive (false);
				ui_mgr.panel.SetActive (false);

				Color c = Color.white;
				c.a = realstage * 1.0f / all;

				// Both buttons are faded whichever one is active, which is harmless for the
				// inactive one.
				ui_mgr.nextTip.image.color = c;
				ui_mgr.nextTip1.image.color = c;
			}
		}

		protected override void _closed()
		{
			if (Camera.main.aspect != 3f/4f) {
				ui_mgr.nextTip.gameObject.active=false;
				ui_mgr.tutorialimage.gameObject.active = false;
			} else {
				ui_mgr.nextTip1.gameObject.active=false;
				ui_mgr.tutorialimage1.gameObject.active = false;
			}
			ui_mgr.scene.SetActive (true);
		}
	}

	public class InfinityOver : MenuPage {
		public InfinityOver() : base() {
			ui_mgr.inf_levels.onClick.AddListener(delegate {MenuPage.Go(ui_mgr.mainmenu);});
			ui_mgr.inf_replay.onClick.AddListener(delegate {MenuPage.Go(ui_mgr.gameui); });
		}

		protected override void _getIn() {

			// best is updated before display, so a new record shows the same value in both score
			// and best.
			if(GameController.mainController.score>DataSave.best){
				DataSave.best=GameController.mainController.score;
			}
			ui_mgr.inf_score.text=GameController.mainController.score+"";
			ui_mgr.inf_best.text="Best "+DataSave.best;

			// Splits the score into its last two digits. For example, 47 gives 4 and 7, and 123
			// gives 2 and 3.
			int first=(GameController.mainController.score/10)%10;
			int second=GameController.mainController.score%10;


			ui_mgr.inf_logo.gameObject.active = true;
		
			ui_mgr.inf_score.gameObject.active = true;
			ui_mgr.inf_best.gameObject.active = true;
			ui_mgr.inf_levels.gameObject.active = true;
			ui_mgr.inf_replay.gameObject.active = true;

			ui_mgr.firstn.sprite = ui_mgr.numbers[first];
			ui_mgr.secondn.sprite = ui_mgr.numbers[second];
			// Scores of 10 or more show both digits; lower scores show the units digit alone.
			if (GameController.mainController.score >= 10) {
				ui_mgr.firstn.gameObject.active = true;
			}
			ui_mgr.secondn.gameObject.active = true;

			// Posted after best has been updated.
			LeaderboardHandler.PostScore ();
		}

		protected override void _getOut(){}

		protected override void _Update()
		{
			if (animate) {

				Color c = Color.white;
				c.a = realstage * 1.0f / all;

				ui_mgr.inf_logo.color = c;

				ui_mgr.inf_score.color = c;
				ui_mgr.inf_best.color = c;
				ui_mgr.inf_levels.image.color = c;
				ui_mgr.inf_replay.image.color = c;
				ui_mgr.firstn.color = c;
				ui_mgr.secondn.color = c;
			}

		}
		protected override void _closed()
		{

			ui_mgr.inf_logo.gameObject.active = false;

			ui_mgr.inf_score.gameObject.active = false;
			// Both digit images are hidden on close. firstn is only re-activated for scores of 10
			// or more, so a later single-digit score shows no stale tens digit.
			ui_mgr.firstn.gameObject.active = false;
			ui_mgr.secondn.gameObject.active = false;
			ui_mgr.inf_best.gameObject.active = false;
			ui_mgr.inf_levels.gameObject.active = false;
			ui_mgr.inf_replay.gameObject.active = false;
		}

	}

	// Use this for initialization
	void Start () {

		// Must come first, because every page constructor below reads ui_mgr. The main menu is
		// made active and starts fading in before the other pages exist. Registration order fixes
		// the order in which UpdateAll runs the pages.
		ui_mgr = this;

		mainmenu = new MainMenu ();
		MenuPage.Register (mainmenu);

		MenuPage.active = mainmenu;

		mainmenu.getIn ();

		levelmenu = new LevelMenu ();
		MenuPage.Register (levelmenu);

		gameui = new GameUI ();
		MenuPage.Register (gameui);

		gameover = new GameOver ();
		MenuPage.Register (gameover);

		tutorial = new Tutorial ();
		MenuPage.Register (tutorial);

		infinityover = new InfinityOver ();
		MenuPage.Register (infinityover);

	
		for(int i =0; i<actions.Length; i++){
			ui_mgr.actions[i].onClick.AddListener (delegate{PlayMusic();});
		}

		for(int i =0; i<levels.Length; i++){
			ui_mgr.levels[i].onClick.AddListener (delegate{PlayMusic();});
		}

		ui_mgr.toMainMenu.onClick.AddListener (delegate {PlayMusic();});
		ui_mgr.goLevels.onClick.AddListener (delegate{PlayMusic();});

		ui_mgr.play.onClick.AddListener (delegate {PlayMusic();});
		ui_mgr.retry.onClick.AddListener (delegate {PlayMusic();});
		ui_mgr.nextLevel.onClick.AddListener (delegate {PlayMusic();});

		// Uses the same aspect test as Tutorial, so the click sound is attached to the button that
		// is actually wired and shown.
		if (Camera.main.aspect!=3f/4f) 
			ui_mgr.nextTip.onClick.AddListener (delegate {PlayMusic();});
		else 
			ui_mgr.nextTip1.onClick.AddListener (delegate {PlayMusic();});

		ui_mgr.inf_replay.onClick.AddListener (delegate {PlayMusic();});
		ui_mgr.inf_levels.onClick.AddListener (delegate {PlayMusic();});

		ui_mgr.lb.onClick.AddListener (delegate {PlayMusic();});
	}

	public void PlayMusic(){
		MusicPlay.sharedPlayer.playButtonAudio ();
	}

	/// <summary>
	/// Reads the "Best" key from PlayerPrefs, which gives 0 when the key has never been saved.
	/// </summary>
	public static int getHighScore() {
		return PlayerPrefs.GetInt ("Best");
	}

	// Update is called once per frame
	void Update () {
		MenuPage.UpdateAll ();
		// After Go, active is already the incoming page, so the background follows it even while
		// the old page is still fading out.
		Camera.main.backgroundColor = MenuPage.active.background ();
	}

	/// <summary>
	/// Converts hue, saturation and lightness, each in [0,1], to an opaque colour. v is the largest
	/// channel and m the smallest. The hue is scaled into six sextants, and mid1 or mid2 is the
	/// channel rising or falling within the current sextant. For example, h=0.1, s=0.5, l=0.5 gives
	/// v=0.75, m=0.25, sextant 0, fract 0.6, vsf 0.3, and so the colour (0.75, 0.55, 0.25).
	/// </summary>
	public static Color HSL2RGB(float h, float sl, float l)
	{
		float v;
		float r,g,b;
		r = l; // default to gray
		g = l;
		b = l;
		v = (l <= 0.5f) ? (l * (1.0f + sl)) : (l + sl - l * sl);
		// Guards the division by v when computing sv. With l = 0, v is 0 and the result stays
		// black.
		if (v > 0){
			float m;
			float sv;
			int sextant;
			float fract, vsf, mid1, mid2;
			m = l + l - v;
			sv = (v - m ) / v;
			h *= 6.0f;
			// h = 1 would give sextant 6, which matches no case, so the colour stays gray.
			// background's modulo keeps h below 1.
			sextant = (int)h;
			fract = h - sextant;
			vsf = v * sv * fract;
			mid1 = m + vsf;
			mid2 = v - vsf;
			switch (sextant){
				case 0: 
					r = v; 
					g = mid1; 
					b = m; 
					break;
				case 1:
					r = mid2; 
					g = v; 
					b = m;
					break;
				case 2:
					r = m; 
					g = v; 
					b = mid1;
					break;
				case 3:
					r = m; 
					g = mid2; 
					b = v;
					break;
				case 4:
					r = mid1; 
					g = m; 
					b = v;
					break;
				case 5: 
					r = v; 
					g = m; 
					b = mid2;
					break;
			}
		}
		return new Color (r, g, b, 1);
	}

	/// <summary>
	/// Prints the current page of the hor scroll snap.
	/// </summary>
	public void pgChnge() {
		print ("current Pg" + ui_mgr.hor.CurrentPage);
	}
}



namespace GoogleMobileAds.Api
{
	using System;

	// Defines the object that holds the payload sent back in the FailedToReceiveAd event.

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public AdFailedToLoadEventArgs ()
		{
		}

		public string Message { get; set; }
	}
}
