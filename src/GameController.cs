/*
 * Runs a round of a bouncing-ball game: platforms rise one at a time, a click places the next, and
 * landing on a platform other than the last one that scored adds a point. Start sets the static
 * mainController that the nested level classes reach through and builds the stage tables;
 * GameStart then loads the stage chosen by level_num. Each frame of play moves the rising
 * platform, runs the active level's camera effect, checks landings, steps the ball, follows with
 * the camera and ends the round as a loss when the ball drops below a line under the newest
 * platform.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Ad;
using System;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Start; the nested level classes reach the camera and ball physics only through it, so
    /// their Update and getIn calls need Start to have run.
    /// </summary>
    public static GameController mainController;

    /// <summary>
    /// ball is the object that is moved and tested, swapped for a fresh clone every second frame of
    /// play; block is the template each platform is instantiated from.
    /// </summary>
    public GameObject ball, block;
    public Camera cam;
    /// <summary>
    /// Platforms in creation order; the last entry is the newest, which the camera follows,
    /// createBlock builds from and the fail line passes through.
    /// </summary>
    public ArrayList blocks;
    public BallPhysics ball_ph;

    public Text score_label;
    public AudioSource hit;
    public AudioSource fail, bounce, playmusic;

    private int score_;
    /// <summary>
    /// GameStart's reset to zero runs before levels is switched to the new stage, so it briefly
    /// activates the old table's first entry before GameStart activates the new one.
    /// </summary>
    public int score
    {
        get
        {
            return score_;
        }
        set
        {
            score_ = value;
            score_label.text = "" + score_;
            // The win needs the score to equal the stage's count exactly; each landing adds one,
            // so stage 0 with count 5 wins on its fifth scored landing.
            if (levelsets[level_num].count == score)
            {
                succes = true;
                // The flags are read before GameOver and written after it, marking the next stage
                // unlocked; stage 5 also unlocks index 11, the endless stage.
                bool[] unlocked = DataSave.levels;
                GameOver();
				if (level_num == 5) {
					unlocked [11] = true;				}
				unlocked[level_num + 1] = true;
                DataSave.levels = unlocked;
            }

            // Every even score switches the camera behaviour to levels[score/3], e.g. score 6
            // picks index 2; past the stage's last level, the last one is kept.
            if (score_ % 2 == 0)
            {
                setActiveLevel(levels[Mathf.Min(score_ / 3, levels.Length - 1)]);
            }
        }
    }

    /// <summary>
    /// Indexes both levelsets and the stored unlock flags; 11 is the endless stage, which keeps
    /// making platforms and ends on its own game-over page.
    /// </summary>
    public int level_num;
    /// <summary>
    /// The newest platform while it is still rising; createBlock sets it to null once the stage's
    /// platform limit is reached.
    /// </summary>
    private GameObject activeB;
    /// <summary>
    /// Set true on a win and false on a fall, each time before GameOver runs.
    /// </summary>
    public bool succes;

    #region building levels
    /// <summary>
    /// Read by index in loadLevels up to colors[27], so it needs at least 28 entries before Start
    /// runs.
    /// </summary>
    public Color[] colors;

    public GameObject b;

    /// <summary>
    /// The table the score setter picks from: the default seven-entry table from loadLevels until
    /// GameStart replaces it with the chosen stage's list.
    /// </summary>
    public Level[] levels;
    /// <summary>
    /// Gets Update every frame of play; change it only through setActiveLevel so the old level gets
    /// getOut and the new one getIn.
    /// </summary>
    public Level active_level;
    /// <summary>
    /// Twelve stages, each a level list plus the score that wins it.
    /// </summary>
    public LevelSet[] levelsets;

    private bool hideBanner;

    /// <summary>
    /// Builds the default table and all twelve stages from colors, so it must run before GameStart
    /// reads levelsets.
    /// </summary>
    void loadLevels()
    {
        levels = new Level[]
        {
            new LevelComposer(new Level[]
            {
                new ColoredLevel(colors[0]), new FirstLevel()
            }),
            new LevelComposer(new Level[]
            {
                new ColoredLevel(colors[1]), new RotatedLevel(new Vector3(0, 0, 0))
            }),
            new LevelComposer(new Level[]
            {
                new ColoredLevel(colors[2]), new RotatedLevel(new Vector3(0, 0, 180))
            }),
            new LevelComposer(new Level[]
            {
                new ColoredLevel(colors[3]), new RotatedLevel(new Vector3(0, 0, 0))
            }),
            new LevelComposer(new Level[]
            {
                new ColoredLevel(colors[4]), new MovingLevel(new Vector3(0, 0, 0.5f))
            }),
            new LevelComposer(new Level[]
            {
                new ColoredLevel(colors[5]), new RotatedLevel(new Vector3(0, 0, 90))
            }),
            new LevelComposer(new Level[]
            {
                new ColoredLevel(colors[6]), new RotatedLevel(new Vector3(0, 0, 0))
            })
        };
        // Slots are filled below out of order, 9 before 8, but every index from 0 to 11 receives a
        // stage.
        levelsets = new LevelSet[12];

        // Stage 0 wins at 5; its even scores 0, 2 and 4 pick entries 0, 0 and 1.
        levelsets[0] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[0]), new FirstLevel()
                }),
                new ColoredLevel(colors[1]),
                new ColoredLevel(colors[2]),
            }
        ,5);

        // Stage 1 wins at 8: score 4 picks the RotatedLevel, which eases the camera back to zero
        // rotation, and score 6 the colors[4] background.
        levelsets[1] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[3]), new FirstLevel()
                }),
                new RotatedLevel(new Vector3(0, 0, 0)),
                new ColoredLevel(colors[4]),
                new ColoredLevel(colors[5]),
        }
        ,8);

        levelsets[2] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[6]), new FirstLevel()
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[7]), new RotatedLevel(new Vector3(0, 0, 0))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[8]), new RotatedLevel(new Vector3(0, 1, 0))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[9]), new RotatedLevel(new Vector3(0, 0, 0))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[10]), new RotatedLevel(new Vector3(0, 1, 0))
                })
        }
        ,10);

        levelsets[3] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[10]), new FirstLevel()
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[11]), new RotatedLevel(new Vector3(0, 0, 0))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[12]), new RotatedLevel(new Vector3(0, 0, 180))
                }),
                new ColoredLevel(colors[12]),
                new ColoredLevel(colors[13]),
                new ColoredLevel(colors[14])
        }
        ,12);

        levelsets[4] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[14]), new FirstLevel()
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[13]), new RotatedLevel(new Vector3(0, 0, 0))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[12]), new ColoredLevel(colors[12])
                })
        }
        ,9);

        levelsets[5] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[15]), new FirstLevel()
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[16]), new RotatedLevel(new Vector3(0, 1, 0))
                }),
                new ColoredLevel(colors[17]),
                new ColoredLevel(colors[18]),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[19]), new RotatedLevel(new Vector3(0, 1, 0))
                }),
                new ColoredLevel(colors[20]),
                new ColoredLevel(colors[21]),
        }
        ,13);

        levelsets[6] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[21]), new FirstLevel()
                }),
                new ColoredLevel(colors[20]),
                new ColoredLevel(colors[19]),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[18]), new MovingLevel(new Vector3(0,0,0))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[17]), new RotatedLevel(new Vector3(0, 1, 0))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[16]), new MovingLevel(new Vector3(0, 0, 0.3f))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[15]), new RotatedLevel(new Vector3(0, 1, 0))
                }),
                new ColoredLevel(colors[14])
        }
        ,15);

        levelsets[7] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[19]), new FirstLevel()
                }),
                new ColoredLevel(colors[20]),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[21]), new MovingLevel(new Vector3(0,0,0.2f))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[22]), new MovingLevel(new Vector3(0,0,0.3f))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[23]), new MovingLevel(new Vector3(0,0,0.5f))
                }),
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[24]), new MovingLevel(new Vector3(0,0,0.7f))
                }),
                new RotatedLevel(new Vector3(0, 1, 0)),
                new ColoredLevel(colors[25]),
                new RotatedLevel(new Vector3(0, 0, 0)),
                new ColoredLevel(colors[27])
             }
         ,19);

        levelsets[9] = new LevelSet
           (
               new Level[]
               {
                    new LevelComposer(new Level[]
                    {
                        new ColoredLevel(colors[3]), new FirstLevel()
                    }),
                    new ColoredLevel(colors[5]),
                    new RotatedLevel(new Vector3(0, 0, 0)),
                    new ColoredLevel(colors[7]),
                    new RotatedLevel(new Vector3(0, 0, 180)),
                    new MovingLevel(new Vector3(0,0,0.5f)),
                    new MovingLevel(new Vector3(0,0,-0.5f)),
                    new MovingLevel(new Vector3(0,0,0.5f)),
                    new MovingLevel(new Vector3(0,0,-0.5f)),
                    new RotatedLevel(new Vector3(0, 0, 0)),
                    new ColoredLevel(colors[9]),
               }
           ,21);

        levelsets[8] = new LevelSet
       (
           new Level[]
           {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[12]), new FirstLevel()
                }),
                new ColoredLevel(colors[15]),
                new ColoredLevel(colors[17]),
                new RotatedLevel(new Vector3(0, 1, 0)),
                new ColoredLevel(colors[19]),
                new RotatedLevel(new Vector3(0, 1, 0)),
                new ColoredLevel(colors[20]),
                new RotatedLevel(new Vector3(0, 1, 0)),
                new ColoredLevel(colors[2]),
                new RotatedLevel(new Vector3(0, 0, 0)),
                new ColoredLevel(colors[4])
          }
       ,25);

        levelsets[10] = new LevelSet
        (
            new Level[]
            {
                new LevelComposer(new Level[]
                {
                    new ColoredLevel(colors[0]), new FirstLevel()
                }),
                new ColoredLevel(colors[1]),
                new ColoredLevel(colors[2]),
                new ColoredLevel(colors[3]),
                new ColoredLevel(colors[4]),
                new ColoredLevel(colors[5]),
                new RotatedLevel(new Vector3(0, 1, 0)),
                new RotatedLevel(new Vector3(0, 1, 0)),
                new RotatedLevel(new Vector3(0, 0, 0))
            }
        ,33);

        // The endless table: FirstLevel, then one shared RandomLevel in every other slot, so from
        // score 4 on each even-score switch leaves and re-enters that same object and rolls a new
        // effect.
        Level[] endless = new Level[23456789];
        Level randomLevel = new RandomLevel();
        endless[0] = new FirstLevel();
        for(long i = 1;i<endless.Length; i++)
        {
            endless[i] = randomLevel;
        }
        
        levelsets[11] = new LevelSet
            (
            endless
        ,endless.Length);
    }

    public class LevelSet
    {
        public Level[] levels;
        public int count;

        public LevelSet(Level[] levels, int n)
        {
            this.levels = levels;
            count = n;
        }
    }

    /// <summary>
    /// Base of the camera and background effects: getIn and getOut set the active flag and call the
    /// subclass hooks, which do nothing unless overridden; Update runs each frame while the level
    /// is current.
    /// </summary>
    public class Level
    {
        public bool active;

        public void getIn()
        {
            active = true;
            _getIn();
        }
        public void getOut()
        {
            active = false;
            _getOut();
        }

        virtual protected void _getIn()
        { }

        virtual protected void _getOut()
        { }

        public virtual void Update()
        { }
    }

    /// <summary>
    /// Runs several levels as one, passing entry, exit and per-frame calls to each child in array
    /// order.
    /// </summary>
    public class LevelComposer : Level
    {
        Level[] levels;

        public LevelComposer(Level[] levels)
        {
            this.levels = levels;
        }

        protected override void _getIn()
        {
            foreach (Level lvl in levels)
            {
                lvl.getIn();
            }
        }

        protected override void _getOut()
        {
            foreach (Level lvl in levels)
            {
                lvl.getOut();
            }
        }

        public override void Update()
        {
            foreach (Level lvl in levels)
            {
                lvl.Update();
            }
        }
    }

    /// <summary>
    /// Applies its background once per entry: getIn clears setted, and the first Update after that
    /// sets the colour.
    /// </summary>
    public class ColoredLevel : Level
    {
        public bool setted;
        public Color color;

        public ColoredLevel(Color color)
        {
            this.color = color;
        }

        protected override void _getIn()
        {
            setted = false;
        }

        protected override void _getOut()
        { }

        public override void Update()
        {
            if (!setted)
            {
                mainController.cam.backgroundColor = color;
                setted = true;
            }
        }
    }

    /// <summary>
    /// Eases the camera toward a target Euler rotation, a tenth of the remaining gap per frame, and
    /// snaps to it once close.
    /// </summary>
    public class RotatedLevel : Level
    {
        public Vector3 rotation;
        /// <summary>
        /// Cleared after the snap, so the camera is left alone until the level is entered again.
        /// </summary>
        public bool update = true;
        private const int div = 10;

        public RotatedLevel(Vector3 rotation)
        {
            this.rotation = rotation;
        }

        protected override void _getIn()
        {
            update = true;
        }

        protected override void _getOut()
        {
        }

        public override void Update()
        {
            if (update)
            {
                Transform tr = mainController.cam.transform;

                // Each axis steps a tenth of the raw Euler difference: camera z at 180 with target
                // 0 gives -18 degrees this frame, then -16.2 the next.
                Vector3 dr = new Vector3(rotation.x - tr.eulerAngles.x, rotation.y - tr.rotation.eulerAngles.y, rotation.z - tr.rotation.eulerAngles.z) / div;
                tr.Rotate(dr);
                // Close enough means squared Euler distance under 15, about 3.9 degrees on a
                // single axis; the last Rotate closes the remaining gap.
                if ((tr.rotation.eulerAngles - rotation).sqrMagnitude < 15f)
                {
                    tr.Rotate(rotation - tr.rotation.eulerAngles);
                    update = false;
                }
            }
        }
    }

    /// <summary>
    /// Leaves the camera and background as they are.
    /// </summary>
    public class FirstLevel : Level
    {
        public FirstLevel()
        { }

        protected override void _getIn()
        { }

        protected override void _getOut()
        { }

        public override void Update()
        { }
    }

    /// <summary>
    /// Turns the camera by the same Euler step every frame while active, e.g. 0.5 degrees about z
    /// per frame.
    /// </summary>
    public class MovingLevel : Level
    {
        private Vector3 rotation;

        public MovingLevel(Vector3 rot)
        {
            rotation = rot;
        }

        protected override void _getIn()
        { }

        protected override void _getOut()
        { }

        public override void Update()
        {
            mainController.cam.transform.Rotate(rotation);
        }
    }

    /// <summary>
    /// Adds g to the ball's vertical speed each frame and removes one frame of a_y; since
    /// BallPhysics.update adds a_y back after this runs, the net change per frame while active is
    /// g.
    /// </summary>
    public class GravityJokerLevel : Level
    {
        private float g;

        public GravityJokerLevel(float g)
        {
            this.g = g;
        }

        protected override void _getIn()
        { }

        protected override void _getOut()
        { }

        public override void Update()
        {
            mainController.ball_ph.u_y += g;
            mainController.ball_ph.u_y -= mainController.ball_ph.a_y;
        }
    }

    /// <summary>
    /// Picks a fresh effect on each entry and forwards exit and per-frame calls to it.
    /// </summary>
    public class RandomLevel : Level
    {
        Level real;

        public RandomLevel()
        { }

        protected override void _getIn()
        {
            // a runs 0 to 99: below 30 no effect, 30-49 eases y to 1, 50-69 eases y to 0, 70-79
            // spins +0.5 about z, 80-99 spins -0.5; e.g. 75 gives a MovingLevel.
            int a = UnityEngine.Random.Range(0, 100);
            if (a < 30)
            {
                real = null;
            }
            if (30 <= a && a < 50)
            {
                real = new RotatedLevel(new Vector3(mainController.cam.transform.rotation.eulerAngles.x, 1, 0));
            }
            if (50 <= a && a < 70)
            {
                real = new RotatedLevel(new Vector3(mainController.cam.transform.rotation.eulerAngles.x, 0, 0));
            }
            if (70 <= a && a < 80)
            {
                real = new MovingLevel(new Vector3(0, 0, 0.5f));
            }
            if (80 <= a && a < 100)
            {
                real = new MovingLevel(new Vector3(0, 0, -0.5f));
            }
            // Any z tilt left on the camera replaces the roll with easing z back to 0 while
            // keeping x and y.
            if (mainController.cam.transform.rotation.eulerAngles.z != 0)
            {
                real = new RotatedLevel(new Vector3(mainController.cam.transform.rotation.eulerAngles.x, mainController.cam.transform.rotation.eulerAngles.y,0));
            }
            if (real != null)
            {
                real.getIn();
            }
        }

        protected override void _getOut()
        {
            if (real != null)
            {
                real.getOut();
            }
        }

        public override void Update()
        {
            if (real != null)
            {
                real.Update();
            }
        }
    }

    #endregion

    void Start()
    {
        mainController = this;
        // Keeps the configured rise speed so each GameStart can undo the speed-up from scoring.
        upward_speed_initial = upward_speed;

        // Ads show while DataSave.Ads is true.
        if(DataSave.Ads)
        AdManager.SharedManager.ShowBanner();
        LeaderboardHandler.Activate();
        loadLevels();
        blocks = new ArrayList();
        // The field starts true, so clearing it keeps Update idle until GameStart.
        game = false;
    }

    /// <summary>
    /// The old level leaves before the new one enters; passing the current level again runs getOut
    /// then getIn on it, resetting or rerolling it.
    /// </summary>
    public void setActiveLevel(Level newlevel)
    {
        if (active_level != null)
        {
            active_level.getOut();
        }

        active_level = newlevel;
        active_level.getIn();
    }

    public bool game=true;
    /// <summary>
    /// Landing tolerance in world units, widened by the ball's vertical speed in y and by 0.2 more
    /// in x.
    /// </summary>
    private float delta = 0.3f;

    /// <summary>
    /// Order matters: levels must be set before its first entry is activated, and the first
    /// platform must exist before the camera is placed over it and createBlock builds on it as the
    /// last platform.
    /// </summary>
    public void GameStart()
    {
        score = 0;
        levels = levelsets[level_num].levels;
        setActiveLevel(levels[0]);
        game = true;
        ball_ph.u_x = ball_ph.u_x_initial;
        ball_ph.u_y = ball_ph.u_y_initial;
        // A new round starts with no platform barred from scoring, at the first rise speed.
        forbidden = -1;
        upward_speed = upward_speed_initial;
        ball.GetComponent<Transparenter>().transparency = 1;
        foreach (GameObject b in blocks)
            Destroy(b);
        blocks.Clear();
        ball.transform.position = new Vector3(1.5f, 0, 0);
        // First platform at (-0.5, -5), so the camera starts at x -0.5, y -2 on the next line.
        blocks.Add(Instantiate(block, new Vector3(-0.5f, -5, 0), Quaternion.identity));
        cam.transform.position = new Vector3(((GameObject)blocks[blocks.Count - 1]).transform.position.x, ((GameObject)blocks[blocks.Count - 1]).transform.position.y + 3, cam.transform.position.z);
        // Adds the second platform, which becomes the rising one.
        createBlock();
    }

    /// <summary>
    /// Plays only while the stored sound flag is on.
    /// </summary>
    public void Play(AudioSource source)
    {
        if (DataSave.sound)
        {
            source.Play();
        }
    }

    public void GameOver()
    {
        if(DataSave.Ads)
        AdManager.SharedManager.ShowInterstitial(evt => {
            Debug.Log("LevelCompleteScreen: InterstitialEvent: " + evt);
            if (evt == InterstitialEvent.Completed) {
                return;
            }
        });
        // blocks keeps its destroyed entries here; GameStart destroys and clears them before the
        // next round.
        foreach (GameObject b in blocks)
            Destroy(b);
        if (level_num != 11)
        {
            UIManager.MenuPage.Go(UIManager.ui_mgr.gameover);
        }
        else
        {
            UIManager.MenuPage.Go(UIManager.ui_mgr.infinityover);
        }
        game = false;
    }


    /// <summary>
    /// Rise per frame of the active platform, and its increase per scored landing; growth stops
    /// once the speed passes 0.1.
    /// </summary>
    public float upward_speed = 0.0003f, upward_acc = 0.00006f;
    float upward_speed_initial;
    /// <summary>
    /// Index in blocks of the platform that last scored; landing on it again bounces without
    /// scoring, so one platform counts only once in a row.
    /// </summary>
    int forbidden = -1;

    public void createBlock()
    {
        // Platforms stop appearing once the first is followed by the stage's count of new ones,
        // except in endless mode.
        if (blocks.Count <= levelsets[level_num].count || level_num == 11)
        {
            // The next platform goes right of the last by 110 frames of the ball's horizontal
            // speed and lower by 100 frames of rise: u_x 0.02 and upward_speed 0.0003 give +2.2 in
            // x and -0.03 in y.
            Vector3 dr = new Vector3(((GameObject)blocks[blocks.Count - 1]).transform.position.x + ball_ph.u_x * 110 - 2 * (UnityEngine.Random.Range(0, 1)), ((GameObject)blocks[blocks.Count - 1]).transform.position.y - upward_speed * 100, 0);
            activeB = Instantiate(block, dr, Quaternion.identity);
            blocks.Add(activeB);
        }
        else activeB = null;
    }

    void Update()
    {
        if (game)
        {
            // Every second frame the ball reference moves to a clone made at the same spot; the
            // previous object stays behind and all later checks and moves use the clone.
            track_counter++;
            if (track_counter > 1)
            {
                track_counter = 0;
                ball = Instantiate(ball);
                ball.GetComponent<Transparenter>().transparency = 1;
                ball.name = "Ball";
            }
            // Only the newest platform rises; a click's createBlock hands that role to the next
            // one, freezing this one at its height.
            if (activeB != null)
            {
                Vector3 rr = activeB.transform.position;
                activeB.transform.position = new Vector3(rr.x, rr.y + upward_speed, rr.z);
            }
            active_level.Update();
            // Newest first, each platform is tested against a surface 0.524 above its centre: a
            // platform at y -5 with u_y 0.01 accepts a ball from y -4.786 to -4.166, and within
            // 0.5 of its x.
            for (int i = blocks.Count - 1; i >= 0; i--)
            {
                GameObject a = (GameObject)blocks[i];
                if (Mathf.Abs(a.transform.position.y + 0.5f + 0.024f - ball.transform.position.y) < delta + ball_ph.u_y)
                {
                    if (Mathf.Abs(a.transform.position.x - ball.transform.position.x) < delta + 0.2)
                    {
                        // Every overlap bounces, even on the forbidden platform, and overlapping
                        // several platforms bounces once for each.
                        ball_ph.Knock_top();
                        if (i != forbidden)
                        {
                            // The score setter may win the stage and end the round inside this
                            // loop.
                            score++;
                            if (upward_speed <= 0.1)
                            {
                                upward_speed = upward_speed + upward_acc;
                            }
                            forbidden = i;
                            Play(bounce);
                        }
                    }
                }
            }
            // The ball steps after the landing checks, so a bounce already shapes this frame's
            // move; the camera then eases toward the newest platform.
            ball_ph.update(ball.transform);
            CameraMove();
            // A click places the next platform, unless the stage's platform limit is reached.
            if (Input.GetMouseButtonDown(0))
            {
                createBlock();
            }

            // Fail line: it passes 20 units under the newest platform with slope k =
            // (-100·upward_speed)/(110·u_x), the direction createBlock places platforms in; u_x
            // 0.02 and upward_speed 0.0003 give k ≈ -0.0136, and under a platform at (-0.5, -5)
            // the line sits at y -25.
            var act = (GameObject)blocks[blocks.Count - 1];
            float d = ball_ph.u_x * 110;
            float j = -upward_speed * 100;
            float k = j / d;
            float x = act.transform.position.x;
            float y = act.transform.position.y;
            float b = -(k * x - y) - 20;

            float x1 = ball.transform.position.x;
            float y1 = ball.transform.position.y;
            // A ball below that line loses the round.
            if (y1 < (k * x1 + b))
            {
                succes = false;
                Play(fail);
                GameOver();
            }
        }
        // Hides the banner once, after ads are turned off.
        if (!hideBanner && !DataSave.Ads)
        {
            hideBanner = true;
            AdManager.SharedManager.HideBanner();
        }

    }

    /// <summary>
    /// Counts frames of play between ball clones, wrapping to 0 after two.
    /// </summary>
    int track_counter = 0;

    /// <summary>
    /// Each frame the camera moves 0.2 right and closes a fifteenth of the gap to a point 3 above
    /// the newest platform; a 3-unit vertical gap closes by 0.2.
    /// </summary>
    void CameraMove()
    {
        GameObject a = (GameObject)blocks[blocks.Count - 1];
        Vector3 dr = a.transform.position;
        Vector3 c = cam.transform.position;
        float division = 15;
        cam.transform.position = new Vector3(c.x + 0.2f + (dr.x - c.x) / division, c.y + (dr.y + 3 - c.y) / division, c.z);
    }
}
