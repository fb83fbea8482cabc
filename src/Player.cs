/*
 * Paddle sprite that reads its own pair of keys each frame, moves up or down at a fixed speed and
 * is held inside the screen. It also keeps a score and a hitbox for collision checks. Player 1
 * starts on the left edge and any other number starts near the right, both at half the screen
 * height. Update reads the texture size, so the texture must be loaded first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame1
{
    public class Player : Sprite
    {
        int screenH,
            screenW,
            playerNumber,
            score;
        Rectangle hitbox;

        public Rectangle Hitbox
        {
            get { return hitbox; }
        }

        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        public int PlayerNumber
        {
            get { return playerNumber; }
            set { playerNumber = value; }
        }

        public Player(int screenHeight, int screenWidth, int playNum)
        {
            screenH = screenHeight;
            screenW = screenWidth;
            playerNumber = playNum;
        }

        public override void Initialize()
        {
            if (playerNumber == 1) pos = new Vector2(10, screenH / 2);
            else pos = new Vector2(screenW - 24, screenH / 2);
            dir = Vector2.Zero;
            speed = 0.5f;
        }

        public void Update(GameTime gameTime, KeyboardState kbstate)
        {
            // The hitbox is built from the position before this frame's move, so it trails the
            // paddle by one frame.
            hitbox = new Rectangle((int)pos.X, (int)pos.Y,
                texture.Width, texture.Height);
            bool up, down;
            if (playerNumber == 2)
            {
                up = kbstate.IsKeyDown(Keys.Up);
                down = kbstate.IsKeyDown(Keys.Down);
            }
            else
            {
                up = kbstate.IsKeyDown(Keys.Z);
                down = kbstate.IsKeyDown(Keys.S);
            }
            // If both keys are held, up wins. Because dir is reset to zero after the move, the
            // direction never builds up across frames.
            if (up)
                dir.Y -= 1.0f;
            else if (down)
                dir.Y += 1.0f;
            // At speed 0.5 over a 20 ms frame the paddle moves 10 pixels.
            pos += dir * speed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            dir = Vector2.Zero;

            // The clamp keeps the whole texture on screen. On a 480-pixel-high screen with a
            // 96-pixel paddle, Y stays between 0 and 384.
            if (pos.Y < 0)
                pos.Y = 0;
            else if (pos.Y > screenH - texture.Height)
                pos.Y = screenH - texture.Height;
        }

        /// <summary>
        /// Unlike Initialize, this clears the score and leaves speed and dir as they are.
        /// </summary>
        public void Reinitialize()
        {
            if (playerNumber == 1) pos = new Vector2(10, screenH / 2);
            else pos = new Vector2(screenW - 24, screenH / 2);
            score = 0;
        }
    }
}
