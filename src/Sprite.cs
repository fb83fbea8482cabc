/*
 * Base sprite that holds a texture, position, unit direction, speed and visibility, and that
 * subclasses extend. Update moves the sprite by direction times speed times elapsed milliseconds,
 * so speed is in pixels per millisecond and movement does not depend on frame rate. LoadContent
 * must run before Draw so that a texture exists to draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsGame1
{
    public class Sprite
    {
        //fields
        protected Texture2D texture;
        protected Vector2 pos,
            dir;
        protected float speed;
        protected bool isVisible;

        //properties
        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }
        public Vector2 Position
        {
            get { return pos; }
            set { pos = value; }
        }
        public Vector2 Direction
        {
            get { return dir; }
            // Normalizing leaves speed as the only magnitude. A zero vector has no direction to
            // normalize, which is why Initialize clears the field directly.
            set { dir = Vector2.Normalize(value); }
        }
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        //methods
        public virtual void Initialize()
        {
            pos = Vector2.Zero;
            dir = Vector2.Zero;
            speed = 0.0f;
            isVisible = true;
        }
        public virtual void LoadContent(ContentManager content,
                                        string assetName)
        {
            // Loading also makes the sprite visible, so a sprite hidden earlier shows again after
            // a reload.
            texture = content.Load<Texture2D>(assetName);
            isVisible = true;
        }
        public virtual void Update(GameTime gameTime)
        {
            // For example, a speed of 0.5 over a 16 ms frame moves the sprite 8 pixels along dir.
            pos += dir * speed * (float)gameTime.ElapsedGameTime.TotalMilliseconds;
        }
        public virtual void HandleInput(KeyboardState keyboardState,
                                        MouseState mouseState)
        {
        }
        public virtual void Draw(SpriteBatch spriteBatch,
                                 GameTime gameTime)
        {
            // Hidden sprites are skipped, and the White tint draws the texture in its own colors.
            if (isVisible) spriteBatch.Draw(texture, pos, Color.White);
        }
    }
}
