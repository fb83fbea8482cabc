/*
 * Tests the sprites outside the game loop. Player, Object and Powerup are built with the shared
 * game's content, placed by hand, and updated once or twice with a chosen elapsed time and
 * keyboard state. Then their position, speed, direction or flags are checked. A ball update takes
 * both hitboxes, a power-up, its holder and the keys, so each test varies only the input it is
 * about.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WindowsGame1.Tests
{
    /// <summary>A started game whose GraphicsDevice and ContentManager give the sprites real textures.</summary>
    public sealed class Device : IDisposable
    {
        /// <summary>
        /// Start has already run a frame, so the graphics device exists and textures can load.
        /// xUnit builds one Device for all SpriteTests and disposes it after the last one.
        /// </summary>
        public readonly Pong Game = GameTests.Start();
        public ContentManager Content => Game.Content;
        public void Dispose() => Game.Dispose();
    }

    public class SpriteTests : IClassFixture<Device>
    {
        readonly ContentManager content;
        public SpriteTests(Device device) => content = device.Content;

        /// <summary>
        /// Only the elapsed time is set. With the usual 20 ms step, a paddle moving at half a pixel
        /// per ms goes 10 px.
        /// </summary>
        static GameTime Ms(double ms) => new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(ms));

        Player Pad(int number)
        {
            var pad = new Player(480, 800, number);
            pad.Initialize();
            pad.LoadContent(content, "pad");
            pad.Update(Ms(0), default); // builds the hitbox: (10 or 776, 240, 14, 96)
            return pad;
        }

        Object Ball(float x, float y, Vector2 dir)
        {
            var ball = new Object(480, 800);
            ball.LoadContent(content, "ball");
            // Speed 0.3 is the base the bounce tests measure from.
            ball.Initialize(dir, 0.3f);
            ball.Position = new Vector2(x, y);
            return ball;
        }

        /// <summary>
        /// No texture is loaded; the ball reads only Name and IsActive. An inactive "NULL" means no
        /// effect is in play.
        /// </summary>
        static Powerup Power(string name, bool active) => new Powerup(480, 800) { Name = name, IsActive = active };

        [Theory]
        [InlineData(1, Keys.Z, -10)]
        [InlineData(1, Keys.S, 10)]
        [InlineData(2, Keys.Up, -10)]
        [InlineData(2, Keys.Down, 10)]
        public void PaddleKeysMoveTheirPlayerAtHalfAPixelPerMs(int number, Keys key, float dy)
        {
            var pad = Pad(number);
            // From y 240, the pad moves 10 px: up for Z or Up, down for S or Down.
            pad.Update(Ms(20), new KeyboardState(key));
            Assert.Equal(240 + dy, pad.Position.Y);
        }

        [Fact]
        public void PaddleIsHeldInsideTheScreen()
        {
            var pad = Pad(1);
            // From y 5, a 10 px move up would reach -5 and is held at 0. From 380, a move down
            // would reach 390 and is held at 384, which is 480 less the pad's 96.
            pad.Position = new Vector2(10, 5);
            pad.Update(Ms(20), new KeyboardState(Keys.Z));
            Assert.Equal(0, pad.Position.Y);
            pad.Position = new Vector2(10, 380);
            pad.Update(Ms(20), new KeyboardState(Keys.S));
            Assert.Equal(480 - 96, pad.Position.Y);
        }

        [Fact]
        public void BallBouncesOffEitherPaddleFasterAndAngledByTheHitOffset()
        {
            var (p1, p2) = (Pad(1), Pad(2));
            // 7 px above paddle 1's reference point (y 295): it leaves upward; 7 px below paddle 2's (y 281): downward.
            foreach (var (ball, dirX, dirY) in new[] { (Ball(20, 280, -Vector2.UnitX), 1f, -0.231f), (Ball(765, 280, Vector2.UnitX), -1f, 0.231f) })
            {
                // Both rounds pass p1 and an inactive power, so the side depends only on which
                // hitbox the ball meets.
                ball.Update(Ms(20), p1.Hitbox, p2.Hitbox, Power("NULL", false), p1, default);
                // Each hit raises 0.3 to 0.35. The direction is compared after normalizing, with
                // its horizontal sign reversed.
                Assert.Equal(0.35f, ball.Speed, 5);
                Assert.Equal(Vector2.Normalize(new Vector2(dirX, dirY)), ball.Direction);
            }
        }

        [Fact]
        public void BallBouncesOffTopAndBottomAndStaysInside()
        {
            var (p1, p2) = (Pad(1), Pad(2));
            // 464 (480 less 16) is the lowest spot, and 0 the highest. Each ball passes its edge
            // within 20 ms, is put back on it, and has its vertical direction reversed.
            var low = Ball(400, 462, Vector2.One);
            var high = Ball(400, 2, new Vector2(1, -1));
            foreach (var ball in new[] { low, high })
                ball.Update(Ms(20), p1.Hitbox, p2.Hitbox, Power("NULL", false), p1, default);
            Assert.Equal((480f - 16, -1), (low.Position.Y, Math.Sign(low.Direction.Y)));
            Assert.Equal((0f, 1), (high.Position.Y, Math.Sign(high.Direction.Y)));
        }

        [Fact]
        public void TimedHitWithin31PxArmsABoostThatTheNextHitAdds()
        {
            var (p1, p2) = (Pad(1), Pad(2));
            var none = Power("NULL", false);
            // D 10 px before paddle 1's edge (x 24), Left 10 px before paddle 2's (x 776): 0.0983 - 0.03.
            foreach (var (ball, key, hitX) in new[] { (Ball(34, 280, -Vector2.UnitX), Keys.D, 20f), (Ball(750, 280, Vector2.UnitX), Keys.Left, 765f) })
            {
                // Pressing the key before the ball reaches the paddle only arms TmpSpeed. The ball
                // is then moved onto the paddle for the hit that adds it.
                ball.Update(Ms(20), p1.Hitbox, p2.Hitbox, none, p1, new KeyboardState(key));
                Assert.Equal(0.0683333f, ball.TmpSpeed, 5);
                ball.Position = new Vector2(hitX, 280);
                ball.Update(Ms(20), p1.Hitbox, p2.Hitbox, none, p1, default);
                // 0.3683333 is the starting 0.3 plus the armed 0.0683333.
                Assert.Equal(0.3683333f, ball.Speed, 5);
            }

            // x 60 is 36 px from paddle 1's edge at 24, which is outside 31 px, so D arms nothing.
            var far = Ball(60, 280, -Vector2.UnitX);
            far.Update(Ms(20), p1.Hitbox, p2.Hitbox, none, p1, new KeyboardState(Keys.D));
            Assert.Equal(0f, far.TmpSpeed);
        }

        [Fact]
        public void PowerupBouncesUpAndDownAndIsTakenOnceByTheBall()
        {
            var item = new Powerup(480, 800);
            item.LoadContent(content, "powerup");
            item.Initialize("Lol"); // at (384, 224), going up
            // A ball rectangle far away leaves the item in play and inactive.
            item.Update(Ms(20), default, new Rectangle(0, 0, 16, 16));
            Assert.True(item.Exist);
            Assert.False(item.IsActive);

            // This rectangle overlaps the item at (384, 224), so the item is taken: it leaves play
            // and its effect starts.
            item.Update(Ms(20), default, new Rectangle(390, 220, 16, 16));
            Assert.False(item.Exist);
            Assert.True(item.IsActive && item.JustTaken && item.HasBeenTaken);
            item.JustTaken = false;
            // JustTaken was cleared by hand, and a second overlap leaves it false, so the item is
            // taken only once.
            item.Update(Ms(20), default, new Rectangle(390, 220, 16, 16));
            Assert.False(item.JustTaken);

            item.Position = new Vector2(384, 1);
            // Starting from y 1, two frames must leave Y positive.
            item.Update(Ms(20), default, Rectangle.Empty);
            item.Update(Ms(20), default, Rectangle.Empty);
            Assert.True(item.Position.Y > 0);
        }

        [Fact]
        public void InvincibilityBouncesAnyCrossingOfTheHoldersPaddle()
        {
            var (p1, p2) = (Pad(1), Pad(2));
            foreach (var active in new[] { true, false })
            {
                var ball = Ball(20, 50, -Vector2.UnitX); // far above paddle 1 (y 240 to 336)
                // When the effect is active, the ball turns back even though it misses the paddle.
                // When inactive, it keeps going left.
                ball.Update(Ms(20), p1.Hitbox, p2.Hitbox, Power("Invincibility", active), p1, default);
                Assert.Equal(active, ball.Direction.X > 0);
            }
            var right = Ball(770, 50, Vector2.UnitX);
            // Held by player 2, the effect guards the right side the same way.
            right.Update(Ms(20), p1.Hitbox, p2.Hitbox, Power("Invincibility", true), p2, default);
            Assert.True(right.Direction.X < 0);
        }

        [Fact]
        public void LolPushesTheBallAwayFromTheHoldersSide()
        {
            var (p1, p2) = (Pad(1), Pad(2));
            foreach (var (holder, sign) in new[] { (p1, 1), (p2, -1) })
            {
                var ball = Ball(400, 100, Vector2.UnitY);
                // The ball falls straight down with no horizontal motion, so the sign of X comes
                // only from the effect: right when player 1 holds it, left for player 2.
                ball.Update(Ms(20), p1.Hitbox, p2.Hitbox, Power("Lol", true), holder, default);
                Assert.Equal(sign, Math.Sign(ball.Direction.X));
            }
        }
    }
}
