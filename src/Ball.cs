#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace WindowsGame1
{
	/// <summary>
	/// Moves a ball that bounces off a left rectangle and a right rectangle, speeding up on each
	/// hit, with one Update overload that also applies keyboard timing bonuses and powerup effects.
	/// </summary>
	public class Object:Sprite
    {
        protected int screenH;
        protected int screenW;

        /// <summary>
        /// Rebuilt at the start of each Update from the position before that frame's move, so
        /// Hitbox trails the drawn position by one step.
        /// </summary>
        private Rectangle hitbox;
        /// <summary>
        /// Latches for each side: set by an early key press, then cleared when the next hit on that
        /// side consumes tmpSpeed.
        /// </summary>
        private bool hasPressed1;
        private bool hasPressed2;
        private float tmpSpeed;

        public Rectangle Hitbox
        {
            get { return hitbox; }
        }

        public float TmpSpeed
        {
            get { return tmpSpeed; }
            set { tmpSpeed = value; }
        }


        public Object(int screenHeight, int screenWidth)
        {
            screenH = screenHeight;
            screenW = screenWidth;
        }

        /// <summary>
        /// Falls back to a 640-high, 800-wide screen.
        /// </summary>
        public Object()
        {
            screenH = 640;
            screenW = 800;
        }

        /// <summary>
        /// Centres the ball with zero speed; unlike the two-argument overload it leaves isVisible
        /// unchanged.
        /// </summary>
        public override void Initialize()
        {
            pos = new Vector2(screenW / 2, screenH / 2);
            dir = Vector2.Zero;
            speed = 0.0f;
            hasPressed1 = false;
            hasPressed2 = false;
            tmpSpeed = 0.0f;
        }

        public void Initialize(Vector2 wdir, float wspeed)
        {
            pos = new Vector2(screenW / 2, screenH / 2);
            dir = wdir;
            speed = wspeed;
            isVisible = true;
            hasPressed1 = false;
            hasPressed2 = false;
            tmpSpeed = 0.0f;
        }

        public void Update(GameTime gameTime, Rectangle hitbox1, Rectangle hitbox2)
        {
            hitbox = new Rectangle((int)pos.X, (int)pos.Y, texture.Width, texture.Height);
            // Cleared every frame, so no timing bonus carries into this overload.
            tmpSpeed = 0.0f;

            // Only the top-left Y is tested against the rectangle's span, with one pixel of slack
            // above the top.
            if (pos.X <= hitbox1.Right && pos.Y >= hitbox1.Top-1 && pos.Y <= hitbox1.Bottom)
            {
                // Snapping to the edge keeps the ball from being caught again next frame, which
                // would flip dir.X back.
                if (pos.X < hitbox1.Right)
                    pos.X = hitbox1.Right;

                // The bounce angle comes from the ball centre's offset: pos.Y 100, texture height
                // 20, Center.Y 120 and Width 20 give (110 - 130) * 0.033 = -0.66, which is then
                // normalized together with dir.X.
                dir.Y = (pos.Y + texture.Height/2 - (hitbox1.Center.Y + hitbox1.Width/2)) * 0.033f;
                dir.X *= -1;
                speed += 0.05f;
            }

            if (pos.X + texture.Width >= hitbox2.Left && pos.Y >= hitbox2.Top && pos.Y <= hitbox2.Bottom)
            {
                if (pos.X + texture.Width > hitbox2.Left)
                    pos.X = hitbox2.Left - texture.Width;

                dir.Y = (pos.Y + texture.Height/2 - (hitbox2.Center.Y - hitbox2.Width/2)) * 0.033f;
                dir.X *= -1;
                speed += 0.05f;
            }

            // Normalizing makes speed alone set the distance: speed 0.3 over 16 ms moves 4.8
            // pixels.
            dir.Normalize();
            pos += dir * speed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // The Y direction flips without clamping, so the ball can stay past the edge for
            // several frames.
            if (pos.Y >= screenH - texture.Height || pos.Y < 0)
                dir.Y *= -1;
        }

        public void Update(GameTime gameTime, Rectangle hitbox1, Rectangle hitbox2,  Powerup power, Player powerPlayer, KeyboardState kbs)
        {
            hitbox = new Rectangle((int)pos.X, (int)pos.Y, texture.Width, texture.Height);
            
            // While player 1's Invincibility is active, any ball left of the edge bounces whatever
            // its height, and the angle is unchanged.
            if(powerPlayer.PlayerNumber == 1 && power.Name == "Invincibility" && power.IsActive)
            {
                if(pos.X < hitbox1.Right)
                {
                    pos.X = hitbox1.Right;
                    dir.X *= -1;
                    speed += 0.05f;
                }
            }
            else
            {
                // Because of the else-if, the collision test is skipped on any frame where this
                // branch is taken, and it resumes once hasPressed1 is set.
                if (kbs.IsKeyDown(Keys.D) && !hasPressed1&& dir.X < 0)
                {
                    // The gap is measured from the rectangle's edge; the press only counts within
                    // 31 pixels.
                    if ((-hitbox1.Right + pos.X) < 31)
                    {
                        // The bonus shrinks with distance: a gap of 0 gives 0.0983, 10 gives
                        // 0.0683 and 30 gives 0.0083.
                        tmpSpeed = 0.0983333f - (0.003f * (-hitbox1.Right + pos.X));
                        hasPressed1 = true;
                    }
                } 
                else if (pos.X <= hitbox1.Right && pos.Y + texture.Height / 2 >= hitbox1.Top - 1 && pos.Y <= hitbox1.Bottom && dir.X < 0) 
                {
                    if(pos.X < hitbox1.Right)
                        pos.X = hitbox1.Right;

                    dir.Y = (pos.Y + texture.Height/2 - (hitbox1.Center.Y + hitbox1.Width/2)) * 0.033f;
                    dir.X *= -1;
                    // A latched bonus replaces the flat 0.05 increase.
                    if(hasPressed1)
                    {
                        speed += tmpSpeed;
                        hasPressed1 = false;
                    }
                    else
                        speed += 0.05f;
                }
            }
            if (powerPlayer.PlayerNumber == 2 && power.Name == "Invincibility" && power.IsActive)
            {
                if(pos.X + texture.Width > hitbox2.Left)
                {
                    pos.X = hitbox2.Left - texture.Width;
                    dir.X *= -1;
                    speed += 0.05f;
                }
            }
            else
            {
                 if (kbs.IsKeyDown(Keys.Left) && !hasPressed2  && dir.X > 0)
                 {
                     if ((hitbox2.Left - (pos.X + texture.Width)) < 31)                
                     {
                         tmpSpeed = 0.0983333f - (0.003f * (hitbox2.Left - (pos.X + texture.Width)));
                         hasPressed2 = true;
                     }
                 }   
                else if (pos.X + texture.Width >= hitbox2.Left && pos.Y + texture.Height / 2 >= hitbox2.Top - 1 && pos.Y <= hitbox2.Bottom)
                {
                    if (pos.X + texture.Width > hitbox2.Left)
                        pos.X = hitbox2.Left - texture.Width;

                    dir.Y = (pos.Y + texture.Height / 2 - (hitbox2.Center.Y - hitbox2.Width / 2)) * 0.033f;
                    dir.X *= -1;
                    if (hasPressed2)
                    {
                        speed += tmpSpeed;
                        hasPressed2 = false;
                    }
                    else
                        speed += 0.05f;
                }
            }

            // Added every frame before normalizing, which bends the path toward player 1's side
            // when player 2 holds the powerup, and the other way otherwise.
            if(power.IsActive && power.Name == "Lol")
            {
                if (powerPlayer.PlayerNumber == 2)
                    dir += new Vector2(-0.03f, 0.0f);
                else
                    dir += new Vector2(0.03f, 0.0f);
            }


            dir.Normalize();
            pos += dir * speed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // Unlike the first Update, this clamps the ball back inside the screen, so it cannot
            // stay beyond the edge.
            if (pos.Y >= screenH - texture.Height)
            {
                 dir.Y *= -1;
                 pos.Y = screenH - texture.Height;

            }
            if (pos.Y <= 0)
            {
                dir.Y *= -1;
                pos.Y = 0;
            }
        }

	}
    /// <summary>
    /// Moves in a straight line and bounces only off the top and bottom, with no rectangle checks.
    /// </summary>
    class FalseBall:Object
    {
        public FalseBall(int screenHeight, int screenWidth)
        {
            screenH = screenHeight;
            screenW = screenWidth;
        }

        /// <summary>
        /// Sets the position directly and leaves the latches and isVisible as they were.
        /// </summary>
        public void Initialize(Vector2 wdir, float wspeed, Vector2 wpos)
        {
            pos = wpos;
            dir = wdir;
            speed = wspeed;
        }
        public override void Update(GameTime gameTime)
        {
            dir.Normalize();
            pos += dir * speed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (pos.Y >= screenH - texture.Height || pos.Y < 0)
                dir.Y *= -1;
        }
    
    }
}
