/*
 * Bonus item that appears in the center of the screen, bounces vertically between the top and
 * bottom edges, and is taken at most once when it overlaps the ball's hitbox. Initialize uses the
 * texture size to center the item, so the texture must be loaded first. Initialize also resets the
 * taken and active flags so the item can come back. On a hit, Update clears exist, zeroes
 * powerTimer and raises hasBeenTaken, isActive and justTaken. The class never clears isActive or
 * justTaken itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame1
{
    public class Powerup : Sprite
    {
        int screenW,
            screenH,
            powerTimer;
        bool exist,
            hasBeenTaken,
            justTaken;
        Rectangle hitbox;
        string name;
        bool isActive;

        //properties
        public bool Exist
        {
            get { return exist; }
            set { exist = value; }
        }

        public bool HasBeenTaken
        {
            get { return hasBeenTaken; }
            set { hasBeenTaken = value; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public bool JustTaken
        {
            get { return justTaken; }
            set { justTaken = value; }
        }

        public Rectangle Hitbox
        {
            get { return hitbox; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int PowerTimer
        {
            get { return powerTimer; }
            set { powerTimer = value; }
        }

        public Powerup(int screenHeight, int screenWidth)
        {
            screenH = screenHeight;
            screenW = screenWidth;
            exist = false;
        }

        public void Initialize(string wname)
        {
            // The item starts moving straight up at 0.3 pixels per millisecond.
            dir = new Vector2(0, -1);
            speed = 0.3f;
            pos = new Vector2(screenW / 2 - texture.Width / 2,
                screenH / 2 - texture.Height / 2);
            exist = true;
            name = wname;
            hasBeenTaken = false;
            isActive = false;
        }

        public void Update(GameTime gameTime, KeyboardState kbs, Rectangle bhitbox)
        {
            hitbox = new Rectangle((int)pos.X, (int)pos.Y,
                texture.Width, texture.Height);
            pos += dir * speed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // Only the vertical component flips. dir.X stays zero, so the item never drifts
            // sideways.
            if(pos.Y >= screenH - texture.Height || pos.Y < 0)
                dir.Y *= -1;
            // hasBeenTaken blocks repeat pickups until Initialize runs again. The test uses the
            // hitbox from before this frame's move.
            if (exist && hitbox.Intersects(bhitbox) && !hasBeenTaken)
            {
                exist = false;
                powerTimer = 0;
                hasBeenTaken = true;
                isActive = true;
                justTaken = true;
            }
        }
    }
}
