/*
 * Runs a two-player Pong game on the XNA Game loop, with Update driving a state machine held in
 * gameState and Draw rendering whatever state Update left behind. The states are menu, serve-wait
 * (paused), the two play modes (game and bounce) and a timed victory screen. While playing, each
 * frame advances the ball, power-up, scrolling backgrounds and paddles, may spawn a random
 * power-up, and applies the active power by name. When a ball leaves the field it scores the
 * point, re-serves from the centre and checks for a winner. Initialize builds every object before
 * calling base.Initialize, which in XNA triggers LoadContent, so textures are loaded into objects
 * that already exist.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using Microsoft.Xna.Framework.Media;


namespace WindowsGame1
{
    public class Pong : Microsoft.Xna.Framework.Game
    {
        //states definition
        private const int menu = 0;
        private const int game = 1;
        private const int paused = 2;
        private const int win = 3;
        /// <summary>
        /// bounce is a second play mode that shares the game branch of Update and Draw; only the
        /// points per rally and the winning score differ.
        /// </summary>
        private const int bounce = 4;

        //game managment
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private int screenWidth;
        private int screenHeight;
        /// <summary>
        /// Holds one of the five constants above; Update and Draw each switch on it, so a state
        /// changed in Update is drawn in the same frame.
        /// </summary>
        private int gameState;
        /// <summary>
        /// Milliseconds added every Update; reset to 0 on every paused frame, on a win and when the
        /// win screen ends, so the menu and win screens time their text from those resets.
        /// </summary>
        private int timeSpended;
        /// <summary>
        /// Set to 1 or 2 when a match ends; the two-point lead the win check demands rules out a
        /// tie.
        /// </summary>
        private int playerWin;
        /// <summary>
        /// Menu prompt that Draw blinks once the menu has been up for a few seconds.
        /// </summary>
        private string petc;
        /// <summary>
        /// Music phase label; the score checks compare it so each label is set once per match and,
        /// once it is tension, the three-point check cannot set game2 again.
        /// </summary>
        private string songPlayed;
        /// <summary>
        /// Upper bound of the per-frame power-up spawn roll. It drops by one each waiting frame, so
        /// the odds rise from 1 in 3600 to certainty when rand.Next(0, 1) can only return 0.
        /// </summary>
        private int randPow;
        /// <summary>
        /// Middle crossings in the current rally, starting at -1 and used as the point value in
        /// bounce mode.
        /// </summary>
        private int bounced;
        private float lastDir;
        /// <summary>
        /// True while the ball is inside the centre band, so one crossing is counted once and not
        /// on every frame spent there.
        /// </summary>
        private bool middle;
        /// <summary>
        /// Holds which play mode (game or bounce) to resume from the paused state. It is set every
        /// frame while playing, so a serve always returns to the last mode played.
        /// </summary>
        private int gameChosen;
        /// <summary>
        /// Names a new power-up is drawn from; they must match the case labels in Update and Draw.
        /// </summary>
        private string[] powerName;

        //objects
        private Object ball;
        /// <summary>
        /// Second ball, updated and drawn only while Double Ball is active, though isBallOut checks
        /// its position on every playing frame.
        /// </summary>
        private Object ball2;
        private Player player1;
        private Player player2;
        /// <summary>
        /// Points at player1 or player2; it receives the paddle texture changes and is passed to
        /// ball.Update.
        /// </summary>
        private Player powerPlayer;
        private Sprite bg1;
        private Sprite bg2;
        private Sprite bg3;
        private Powerup powerup;
        /// <summary>
        /// Created only when False Ball is taken, and updated and drawn only while that power is
        /// active.
        /// </summary>
        private FalseBall falseBall;
        /// <summary>
        /// One keyboard snapshot per Update, shared by the menu checks, ball, power-up and both
        /// players.
        /// </summary>
        private KeyboardState keyBState;
        private SpriteFont hell;
        private SpriteFont hellT;
        private SpriteFont hellM;
        private Song intro;
        private Song main;
        private Song tension;
        private Song winner;
        private Song main2;
        /// <summary>
        /// Loaded in LoadContent and gathered into songArray for the shuffle.
        /// </summary>
        private static Song song1;
        private static Song song2;
        private static Song song3;
        private static Song song4;
        private static Song song5;
        private static Song song6;
        private static Song song7;
        private static Song song8;
        /// <summary>
        /// Playlist that PlayNewSound picks from, indexed 0 to 7.
        /// </summary>
        private Song[] songArray;

        /// <summary>
        /// Index of the last shuffled track; starting it at 6 against isongPlayed2 at 7 makes the
        /// menu set the intro label until the two happen to match.
        /// </summary>
        private int isongPlayed = 6;
        private int isongPlayed2 = 7;
        /// <summary>
        /// One generator shared by the spawn roll, power choice, serve directions, ball2 directions
        /// and the track shuffle.
        /// </summary>
        private System.Random rand = new System.Random();

        public Pong()
        {
            // GraphicsDeviceManager has to be created in the constructor so the device exists
            // before Initialize.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            // Window size is read once; every centre line, score position and out-of-bounds test
            // uses these values.
            screenHeight = Window.ClientBounds.Height;
            screenWidth = Window.ClientBounds.Width;
            powerName = new String[] { "False Ball", "Double Ball", "Phantom Ball", "Enlargement", "Reducement", "Invincibility", "Lol" };
            ball = new Object(screenHeight, screenWidth);
            ball2 = new Object(screenHeight, screenWidth);
            player1 = new Player(screenHeight, screenWidth,1);
            player2 = new Player(screenHeight, screenWidth,2);
            bg1 = new Sprite();
            bg2 = new Sprite();
            bg3 = new Sprite();
            powerup = new Powerup(screenHeight, screenWidth);
            // Launch starts on the menu with gameChosen set to game, so Enter leads to a normal
            // match.
            gameState = menu;
            powerPlayer = player1;
            petc = "Press Enter to Continue";
            randPow = 3600;
            // A name matching none of the power cases, so the name checks after a point do nothing
            // before the first spawn.
            powerup.Name = "NULL";
            // -1 so the serve's first pass over the middle brings the count to 0.
            bounced = -1;
            middle = false;
            gameChosen = game;
             
            player1.Initialize();
            player2.Initialize();
            // The ball starts along Vector2.One at 0.3, the same speed every serve resets to.
            ball.Initialize(Vector2.One, 0.3f);
            // Random direction with X in [-1, 1) and Y in [0, 1); Double Ball draws a fresh one
            // when it is taken.
            ball2.Initialize(new Vector2((float)rand.NextDouble() * 2 - 1, (float)rand.NextDouble()), ball.Speed);
            // With repeat off a finished track stops, which Update detects to start the next
            // random one.
            MediaPlayer.IsRepeating = false;
            MediaPlayer.Volume = 0.5f;
            lastDir = ball.Direction.X;
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Called from base.Initialize, after Initialize has created the objects loaded below.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            ball.LoadContent(Content, "ball");
            player1.LoadContent(Content, "pad");
            player2.LoadContent(Content, "pad");
            powerup.LoadContent(Content, "powerup");
            bg1.LoadContent(Content, "bg1");
            bg1.Position = Vector2.Zero;
            bg2.LoadContent(Content, "bg2");
            // The three backgrounds start side by side at x 0, 800 and 1600 and scroll left at
            // 0.2; Update moves each one behind another once it has fully left the screen.
            bg2.Position = new Vector2(800, 0);
            bg3.LoadContent(Content, "bg3");
            bg3.Position = new Vector2(1600, 0);
            bg1.Speed = 0.2f;
            bg1.Direction = new Vector2(-1, 0);
            bg2.Speed = 0.2f;
            bg2.Direction = new Vector2(-1, 0);
            bg3.Speed = 0.2f;
            bg3.Direction = new Vector2(-1, 0);
            hell = Content.Load<SpriteFont>("hell");
            hellT = Content.Load<SpriteFont>("hell-T");
            hellM = Content.Load<SpriteFont>("hellM");
            winner = Content.Load<Song>("winner");
            song1 = Content.Load<Song>("atarians");
            song2 = Content.Load<Song>("gwoopie");
            song3 = Content.Load<Song>("still_alive");
            song4 = Content.Load<Song>("synthy_g");
            song5 = Content.Load<Song>("wooboodoo");
            song6 = Content.Load<Song>("metalman");
            song7 = Content.Load<Song>("slim2none");
            song8 = Content.Load<Song>("undertrencinpressure");
            // Order here fixes the indices PlayNewSound draws from.
            songArray = new Song[] { song1, song2, song3, song4, song5, song6, song7, song8 };
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // Back or Escape quits from any state.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Escape))
                this.Exit();

            keyBState = Keyboard.GetState();
            // Added before the state switch, so a state that resets the timer this frame
            // overwrites the addition.
            timeSpended += gameTime.ElapsedGameTime.Milliseconds;

            // The player is stopped at launch and after any track ends, including the victory
            // song, so music restarts with a random pick.
            if (MediaPlayer.State == MediaState.Stopped)
            {
                PlayNewSound();
            }

            switch (gameState)
            {
                // Enter goes to the serve-wait state, which resumes gameChosen; since only play
                // frames change gameChosen, Enter after a bounce match starts bounce again.
                case menu:
                    if (isongPlayed != isongPlayed2)
                    {
                        songPlayed = "intro";
                    }

                    if (keyBState.IsKeyDown(Keys.Enter))
                    {
                        gameState = paused;
                    }

                    // H enters bounce with no serve wait, and the next frame stores bounce in
                    // gameChosen.
                    if (keyBState.IsKeyDown(Keys.H))
                        gameState = bounce;
                    break;

                case game:
                case bounce:
                    gameChosen = gameState;
                    // Every power duration below compares PowerTimer / 1000, whole seconds,
                    // against a limit.
                    powerup.PowerTimer += gameTime.ElapsedGameTime.Milliseconds;

                    // The ball moves first using the current paddle hitboxes, the power-up and
                    // powerPlayer; powerup.Update then gets the ball's new hitbox.
                    ball.Update(gameTime, player1.Hitbox, player2.Hitbox, powerup, powerPlayer, keyBState);
                    powerup.Update(gameTime, keyBState, ball.Hitbox);
                    
                    //Background

                    if (bg1.Position.X < -bg1.Texture.Width)
                        bg1.Position = new Vector2(bg3.Position.X + bg3.Texture.Width, 0);
                    // Together with the bg1 check above, each strip that has passed its own width
                    // off the left edge is put at the right end of another strip: bg1 after bg3,
                    // bg2 after bg1, bg3 after bg2.
                    if (bg2.Position.X < -bg2.Texture.Width)
                        bg2.Position = new Vector2(bg1.Position.X + bg1.Texture.Width, 0);
                    if (bg3.Position.X < -bg3.Texture.Width)
                        bg3.Position = new Vector2(bg2.Position.X + bg2.Texture.Width, 0);

                    
                    //bounce Feature

                    if ((ball.Position.X >= screenWidth / 2 - 10 && ball.Position.X <= screenWidth / 2 + 10) && !middle)
                    {
                        // The band is 10 px either side of the centre; with a width of 800 that is
                        // 390 to 410. Entering it while middle is false counts one crossing and
                        // zeroes ball.TmpSpeed, and leaving it clears middle for the next
                        // crossing.
                        ball.TmpSpeed = 0;
                        bounced++;
                        middle = true;
                    }
                    else if ((ball.Position.X <= screenWidth / 2 - 10 || ball.Position.X >= screenWidth / 2 + 10))
                        middle = false;

                    //Powers Shuffling 

                    if (!powerup.Exist && !powerup.HasBeenTaken && !powerup.IsActive)
                    {
                        // A spawn is rolled only when no power-up is on the field, on display or
                        // active.
                        if (rand.Next(0, randPow) == 0)
                        {
                            // Each of the seven names is equally likely; GetLength(0) is the array
                            // length.
                            powerup.Initialize(powerName[rand.Next(0, powerName.GetLength(0))]);
                            randPow = 3600;
                        }
                         // randPow is decremented even on a spawn frame, so the next wait starts
                         // at 3599.
                         randPow--;
                    }

                    // Integer division means the banner flag clears from 4000 ms, while Draw stops
                    // showing the banner at 3000 ms.
                    if (powerup.HasBeenTaken && powerup.PowerTimer / 1000 > 3) //3 sec of Powerup's display
                        powerup.HasBeenTaken = false;

                    // The power goes to player1 if the ball is moving right when it is taken and
                    // to player2 if it is moving left; an X direction of exactly 0 leaves
                    // powerPlayer unchanged.
                    if (powerup.JustTaken && ball.Direction.X > 0)
                        powerPlayer = player1;
                    else if (powerup.JustTaken && ball.Direction.X < 0)
                        powerPlayer = player2;

                    // Each case does its one-time setup while JustTaken is set and then clears it,
                    // so the setup runs once per pickup.
                    if (powerup.IsActive)
                    {
                        switch (powerup.Name)
                        {
                            case "False Ball":
                                 if(powerup.JustTaken)
                                 {
                                     // The decoy copies the ball's direction, speed and position,
                                     // and the real ball's vertical direction is flipped so the
                                     // two split apart.
                                     falseBall = new FalseBall(screenHeight, screenWidth);
                                     falseBall.Initialize(ball.Direction, ball.Speed, ball.Position);
                                     falseBall.LoadContent(Content, "ball");
                                     ball.Direction = new Vector2(ball.Direction.X, -ball.Direction.Y);
                                     powerup.JustTaken = false;
                                 }
                                 // False Ball has no timer here and ends when a point is scored.
                                 falseBall.Update(gameTime);
                                 break;

                            case "Double Ball":
                                if (powerup.JustTaken)
                                {
                                    // The second ball starts where the main ball is, with a random
                                    // direction and the main ball's speed.
                                    ball2.Initialize(new Vector2((float)rand.NextDouble() * 2 - 1, (float)rand.NextDouble()), ball.Speed);
                                    ball2.Position = ball.Position;
                                    ball2.LoadContent(Content, "ball");
                                    powerup.JustTaken = false;
                                }
                                ball2.Update(gameTime,player1.Hitbox,player2.Hitbox);
                                break;

                            case "Phantom Ball":
                                // The ball hides and shows in two-second blocks: 0 to 1999 ms
                                // hidden, 2000 to 3999 ms visible, 4000 to 5999 ms hidden. It has
                                // no timer and ends with the next point.
                                if (powerup.PowerTimer / 1000 / 2 % 2 == 0)
                                    ball.IsVisible = false;
                                else
                                    ball.IsVisible = true;
                                powerup.JustTaken = false;
                                break;

                            case "Enlargement":
                                if (powerup.JustTaken)
                                {
                                    // The chosen paddle gets the padT texture and returns to pad
                                    // once PowerTimer / 1000 exceeds 15, that is from 16000 ms.
                                    powerPlayer.LoadContent(Content, "padT");
                                    powerup.JustTaken = false;
                                }
                                if (powerup.IsActive)
                                {
                                    if (powerup.PowerTimer / 1000 > 15)
                                    {
                                        powerPlayer.LoadContent(Content, "pad");
                                        powerup.IsActive = false;
                                        powerup.HasBeenTaken = false;
                                    }
                                }
                                break;

                            case "Reducement":
                                if (powerup.JustTaken)
                                {
                                    // Same timing as Enlargement with the padS texture.
                                    powerPlayer.LoadContent(Content, "padS");
                                    powerup.JustTaken = false;
                                }
                                if (powerup.IsActive)
                                {
                                    if (powerup.PowerTimer / 1000 > 15)
                                    {
                                            powerPlayer.LoadContent(Content, "pad");
                                            powerup.IsActive = false;
                                            powerup.HasBeenTaken = false;
                                    }
                                }
                                break;

                            case "Invincibility":
                                // Nothing here changes play; this branch only clears JustTaken and
                                // ends the power from 11000 ms, while ball.Update receives the
                                // powerup every frame.
                                if (powerup.IsActive)
                                {
                                    if (powerup.JustTaken)
                                        powerup.JustTaken = false;
                                    if (powerup.PowerTimer / 1000 > 10)
                                    {
                                        powerup.IsActive = false;
                                        powerup.HasBeenTaken = false;
                                    }
                                }
                                break;

                            case "Lol":
                                // Same 11000 ms timing as Invincibility; this power also ends
                                // early when a point is scored.
                                if (powerup.IsActive)
                                {
                                    if (powerup.JustTaken)
                                        powerup.JustTaken = false;
                                    if (powerup.PowerTimer / 1000 > 10)
                                    {
                                        powerup.IsActive = false;
                                        powerup.HasBeenTaken = false;
                                    }
                                }
                                break;
                        }
                    }

                    // Update Position Of Objects


                    bg1.Update(gameTime);
                    bg2.Update(gameTime);
                    bg3.Update(gameTime);
                    // Paddles move after the ball has been updated and before the out-of-bounds
                    // test.
                    player1.Update(gameTime, keyBState);
                    player2.Update(gameTime, keyBState);

                    // Any nonzero result scores a point, and 1 or 2 says which ball left.
                    if (isBallOut(player1.Position, player2.Position, ball.Position,ball2.Position) > 0)
                    {
                        if (gameState == game)
                        {
                            // The scorer is picked by which half the ball left from: past the
                            // centre on the right gives player1 the point. With a width of 800, a
                            // ball at x 820 scores for player1.
                            if (isBallOut(player1.Position, player2.Position, ball.Position, ball2.Position) == 1)
                            {
                                if (ball.Position.X > screenWidth / 2)
                                    player1.Score += 1;
                                else if (ball.Position.X < screenWidth / 2)
                                    player2.Score += 1;
                            }
                            else
                            {
                                // Only reached when the main ball is still in, so if both balls
                                // leave on the same frame the main ball decides the point.
                                if (ball2.Position.X > screenWidth / 2)
                                    player1.Score += 1;
                                else if (ball2.Position.X < screenWidth / 2)
                                    player2.Score += 1;
                            }
                        }
                        if (gameState == bounce)
                        {
                            if (isBallOut(player1.Position, player2.Position, ball.Position, ball2.Position) == 1)
                            {
                                if (ball.Position.X > screenWidth / 2)
                                {
                                    // In bounce mode the scorer gains the bounce count of the
                                    // rally, which then restarts from -1 so that the serve from
                                    // the center is not counted. For example, 5 middle crossings
                                    // give 5 points.
                                    player1.Score += bounced;
                                    bounced = -1;
                                }
                                else if (ball.Position.X < screenWidth / 2)
                                {
                                    player2.Score += bounced;
                                    bounced = -1;
                                }
                            }
                            else
                            {
                                if (ball2.Position.X > screenWidth / 2)
                                {
                                    player1.Score += bounced;
                                    bounced = -1;
                                }
                                else if (ball2.Position.X < screenWidth / 2)
                                {
                                    player2.Score += bounced;
                                    bounced = -1;
                                }
                            }
                        }

                        // After any point the main ball is re-served from the screen centre.
                        ball.Position = new Vector2(screenWidth / 2, screenHeight / 2);
                        // Even when the second ball scored, the serve's own pass over the middle is
                        // counted, taking bounced from -1 to 0.
                        middle = false;
                        // X is in [-1, 1) and Y in [0, 1), so every serve starts moving down the
                        // screen or flat.
                        ball.Direction = new Vector2((float)rand.NextDouble() * 2 - 1, (float)rand.NextDouble());

                        // A serve steeper than 2 to 1 is flattened by pushing X 0.5 further from
                        // zero; X 0.2 and Y 0.8 give a ratio of 0.25, so X becomes 0.7. An X of
                        // exactly 0 matches neither branch.
                        if (ball.Direction.X / ball.Direction.Y < 0.5 && ball.Direction.X / ball.Direction.Y > 0)
                            ball.Direction = new Vector2(ball.Direction.X + 0.5f, ball.Direction.Y);
                        else if (ball.Direction.X / ball.Direction.Y > -0.5 && ball.Direction.X / ball.Direction.Y < 0)
                            ball.Direction = new Vector2(ball.Direction.X - 0.5f, ball.Direction.Y);

                        ball.Speed = 0.3f;
                        // Every point goes back to the serve-wait state until Space is pressed,
                        // unless the win check below, which reads gameChosen, ends the match.
                        gameState = paused;
                        // False Ball, Lol, Double Ball and Phantom Ball end with the point.
                        // Enlargement, Reducement and Invincibility carry into the next rally, and
                        // their PowerTimer does not advance during the serve wait.
                        if ((powerup.Name == "False Ball" || powerup.Name == "Lol") && powerup.IsActive)
                        {
                            powerup.IsActive = false;
                            powerup.HasBeenTaken = false;
                        }
                            
                        if (powerup.Name == "Double Ball" && powerup.IsActive)
                        {
                            powerup.IsActive = false;
                            powerup.HasBeenTaken = false;
                            ball2.Initialize();
                        }
                            
                        if (powerup.Name == "Phantom Ball" && powerup.IsActive)
                        {
                            powerup.IsActive = false;
                            powerup.HasBeenTaken = false;
                            ball.IsVisible = true;
                        }
                    }

                    // The label moves to game2 when either player reaches 3 and to tension at 6.
                    if ((player1.Score == 3 || player2.Score == 3) && songPlayed != "game2" && songPlayed != "tension")
                    {
                        songPlayed = "game2";
                    }

                    if ((player1.Score == 6 || player2.Score == 6) && songPlayed != "tension")
                    {
                        songPlayed = "tension";
                    }

                    if (gameChosen == game)
                    {
                        // Needs 7 points and a two-point lead: 7-5 ends the match, 7-6 plays on,
                        // 8-6 ends it.
                        if ((player1.Score >= 7 || player2.Score >= 7) && (player1.Score - player2.Score >= 2 || player1.Score - player2.Score <= -2))
                        {
                            gameState = win;
                            MediaPlayer.Play(winner);
                            MediaPlayer.IsRepeating = false;
                            songPlayed = "Winner";
                            isongPlayed2 = 7;
                            // Zeroing the timer starts the victory screen, whose text Draw reveals
                            // by elapsed time.
                            timeSpended = 0;
                            if (player1.Score > player2.Score)
                                playerWin = 1;
                            else
                                playerWin = 2;
                            // Scores are cleared here, on the frame the winner is chosen, so the
                            // victory screen shows no score.
                            player1.Score = 0;
                            player2.Score = 0;
                        }
                    }
                    else if (gameChosen == bounce)
                    {
                        // Bounce matches need 42 points with the same two-point lead.
                        if ((player1.Score >= 42 || player2.Score >= 42) && (player1.Score - player2.Score >= 2 || player1.Score - player2.Score <= -2))
                        {
                            gameState = win;
                            MediaPlayer.Play(winner);
                            MediaPlayer.IsRepeating = false;
                            songPlayed = "Winner";
                            isongPlayed2 = 7;
                            timeSpended = 0;
                            if (player1.Score > player2.Score)
                                playerWin = 1;
                            else
                                playerWin = 2;
                            player1.Score = 0;
                            player2.Score = 0;
                        }
                    }
                    break;

                case paused:
                    // Space resumes whichever play mode was last active.
                    if (keyBState.IsKeyDown(Keys.Space))
                        gameState = gameChosen;
                    // Holding the timer at 0 makes the serve wait take no time from the menu and
                    // win timers.
                    timeSpended = 0;
                    break;

                case win:
                    // The victory screen lasts 8 seconds, then both players and the bounce count
                    // are reset and the game returns to the menu.
                    if (timeSpended >= 8000)
                    {
                        gameState = menu;
                        timeSpended = 0;
                        // Reinitialize runs on both players before the next match begins from the
                        // menu.
                        player1.Reinitialize();
                        player2.Reinitialize();
                        bounced = -1;
                    }
                    break;
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Clears and draws only the current state, so nothing from an earlier state stays on
            // screen.
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            switch (gameState)
            {
                case menu:
                    // Menu timing comes from timeSpended: the prompt appears on odd whole seconds
                    // after 3, first at 5000 ms and then every other second, and the two credit
                    // lines appear from 7000 ms and 10000 ms.
                    spriteBatch.DrawString(hellT, "PONG", new Vector2(screenWidth / 2 - hellT.MeasureString("PONG").X / 2, 50), Color.White); 
                    //Title

                    if (timeSpended / 1000 > 3 && timeSpended / 1000 % 2 == 1)
                        spriteBatch.DrawString(hell, petc, new Vector2(screenWidth / 2 - hell.MeasureString(petc).X / 2, screenHeight / 2), Color.White);
                    if (timeSpended / 1000 > 6)
                        spriteBatch.DrawString(hell, "By ZenveVio", new Vector2(screenWidth - hell.MeasureString("By ZenveVio").X  - 2, screenHeight - 30), Color.White);
                    if (timeSpended / 1000 > 9)
                        spriteBatch.DrawString(hell, "Music by Tonewright", new Vector2(2, screenHeight - 30), Color.White);
                    break;

                case game:
                case bounce:

                    bg1.Draw(spriteBatch, gameTime);
                    bg2.Draw(spriteBatch, gameTime);
                    bg3.Draw(spriteBatch, gameTime);

                    // Player1's score is right-aligned 30 px left of the centre, and player2's
                    // starts 30 px right of the centre plus the width of player1's score.
                    spriteBatch.DrawString(hell, player1.Score.ToString(), new Vector2(screenWidth / 2 - hell.MeasureString(player1.Score.ToString()).X - 30, 30), Color.White); //Score  1
                    spriteBatch.DrawString(hell, player2.Score.ToString(), new Vector2(screenWidth / 2 + hell.MeasureString(player1.Score.ToString()).X + 30, 30), Color.White); //Score  2

                    // Rates the speed held in ball.TmpSpeed, which Update zeroes at each middle
                    // crossing: below 0.05 is bad, between 0.05 and 0.08 good, above 0.08 Awesome,
                    // and exactly 0.05 or 0.08 shows nothing. The text sits on the side of the
                    // ball's current half.
                    if (ball.TmpSpeed > 0)
                    {
                        if (ball.TmpSpeed < 0.05)
                        {
                            if (ball.Position.X < screenWidth / 2)
                                spriteBatch.DrawString(hell, "bad", new Vector2(20, 30), Color.OrangeRed);
                            else if (ball.Position.X > screenWidth / 2)
                                spriteBatch.DrawString(hell, "bad", new Vector2(screenWidth - 40 - hell.MeasureString("bad").X, 30), Color.OrangeRed);
                        }

                        else if (ball.TmpSpeed < 0.08 && ball.TmpSpeed > 0.05)
                        {
                            if (ball.Position.X < screenWidth / 2)
                                spriteBatch.DrawString(hell, "good", new Vector2(20, 30), Color.Green);
                            else if (ball.Position.X > screenWidth / 2)
                                spriteBatch.DrawString(hell, "good", new Vector2(screenWidth - 40 - hell.MeasureString("good").X, 30), Color.Green);
                        }

                        else if (ball.TmpSpeed > 0.08)
                        {
                            if (ball.Position.X < screenWidth / 2)
                                spriteBatch.DrawString(hell, "Awesome", new Vector2(20, 30), Color.Purple);
                            else if (ball.Position.X > screenWidth / 2)
                                spriteBatch.DrawString(hell, "Awesome", new Vector2(screenWidth - 40 - hell.MeasureString("Awesome").X, 30), Color.Purple);
                        }
                    }

                    ball.Draw(spriteBatch, gameTime);
                    player1.Draw(spriteBatch, gameTime);
                    player2.Draw(spriteBatch, gameTime);

                    // The pickup icon is drawn only while the power-up is on the field.
                    if (powerup.Exist)
                        powerup.Draw(spriteBatch, gameTime);
                    
                    // The power name banner shows for the first 3000 ms of PowerTimer after
                    // pickup.
                    if (powerup.HasBeenTaken && powerup.PowerTimer / 1000 < 3)
                    {
                             spriteBatch.DrawString(hellM, powerup.Name, new Vector2(screenWidth / 2 - hellM.MeasureString(powerup.Name).X / 2, 50), Color.OrangeRed);
                    }

                    // Timed powers show a countdown of 10 or 15 minus elapsed whole seconds,
                    // reaching 0 just before Update ends the power; its position is set by the
                    // width of powerPlayer's score.
                    if (powerup.IsActive)
                    {
                        switch (powerup.Name)
                        {
                            case "False Ball":
                                falseBall.Draw(spriteBatch, gameTime);
                                break;

                            case "Double Ball":
                                ball2.Draw(spriteBatch, gameTime);
                                break;

                            case "Invincibility":
                                spriteBatch.DrawString(hell, (10 - powerup.PowerTimer / 1000).ToString(), new Vector2(screenWidth / 2 - hell.MeasureString(powerPlayer.Score.ToString()).X + 10, 30), Color.OrangeRed);
                                break;

                            case "Lol":
                                spriteBatch.DrawString(hell, (10 - powerup.PowerTimer / 1000).ToString(), new Vector2(screenWidth / 2 - hell.MeasureString(powerPlayer.Score.ToString()).X + 10, 30), Color.OrangeRed);
                                break;

                            case "Enlargement":
                                spriteBatch.DrawString(hell, (15 - powerup.PowerTimer / 1000).ToString(), new Vector2(screenWidth / 2 - hell.MeasureString(powerPlayer.Score.ToString()).X + 10, 30), Color.OrangeRed);
                                break;

                            case "Reducement":
                                spriteBatch.DrawString(hell, (15 - powerup.PowerTimer / 1000).ToString(), new Vector2(screenWidth / 2 - hell.MeasureString(powerPlayer.Score.ToString()).X + 10, 30), Color.OrangeRed);
                                break;
                        }
                    }
                    
                    break;

                // The serve-wait screen shows the frozen field and scores without ratings or power
                // effects, plus the Space prompt.
                case paused:
                    bg1.Draw(spriteBatch, gameTime);
                    bg2.Draw(spriteBatch, gameTime);
                    bg3.Draw(spriteBatch, gameTime);

                    spriteBatch.DrawString(hell, player1.Score.ToString(), new Vector2(screenWidth / 2 - hell.MeasureString(player1.Score.ToString()).X - 30, 30), Color.White); //Score  1
                    spriteBatch.DrawString(hell, player2.Score.ToString(), new Vector2(screenWidth / 2 + hell.MeasureString(player1.Score.ToString()).X + 30, 30), Color.White); //Score  2
                    
                    ball.Draw(spriteBatch, gameTime);
                    player1.Draw(spriteBatch, gameTime);
                    player2.Draw(spriteBatch, gameTime);
                    if (powerup.Exist)
                        powerup.Draw(spriteBatch, gameTime);
                    spriteBatch.DrawString(hell, "Press Space", new Vector2(screenWidth / 2 - hell.MeasureString("Press Space").X / 2, screenHeight / 2 - 30), Color.White);
                    break;

                case win:
                    // The line is revealed in three pieces at 2000, 5000 and 7200 ms. Each is
                    // placed by centring the whole sentence and shifting by the width of the text
                    // before it, so together they read as one centred line until Update leaves at
                    // 8000 ms.
                    if (timeSpended / 1000 >= 2)
                        spriteBatch.DrawString(hell, "Player ", new Vector2(screenWidth / 2 - hell.MeasureString("Player " + playerWin.ToString() + " wins !").X / 2, 70), Color.White);
                    if (timeSpended / 1000 >= 5)
                        spriteBatch.DrawString(hell, playerWin.ToString(), new Vector2(screenWidth / 2 - hell.MeasureString("Player " + playerWin.ToString() + " wins !").X / 2 + hell.MeasureString("Player ").X, 70), Color.White);
                    if (timeSpended >= 7200)
                        spriteBatch.DrawString(hell, " wins !", new Vector2(screenWidth / 2 - hell.MeasureString("Player " + playerWin.ToString() + " wins !").X / 2 + hell.MeasureString("Player " + playerWin.ToString()).X, 70), Color.White);
                    break;
            }

            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// A ball counts as out once it passes a paddle's X by more than that paddle's texture
        /// width on the outer side; the main ball is tested first, so 1 wins when both are out.
        /// </summary>
        private int isBallOut(Vector2 posp1, Vector2 posp2, Vector2 posball,Vector2 posball2) //Check if the ball is out of the game
        {                                                                                     //And Which Ball is Out (1 or 2) 
            if (posball.X < posp1.X - player1.Texture.Width || posball.X > posp2.X + player2.Texture.Width)
                return 1;
            else if (posball2.X < posp1.X - player1.Texture.Width || posball2.X > posp2.X + player2.Texture.Width)
                return 2;
            else
                return 0;
        }

        /// <summary>
        /// Picks any track with equal odds, so the same track can play twice in a row.
        /// </summary>
        private void PlayNewSound()
        {
            isongPlayed = rand.Next(0, songArray.Length);
            MediaPlayer.Play(songArray[isongPlayed]); //Shuffle Playlist
        }
    }
}
