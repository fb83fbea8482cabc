/*
 * Drives a real Pong game frame by frame through RunOneFrame and checks its rules from the
 * outside. Start builds the game and runs its first frame, and Get and Set read and overwrite its
 * private fields by reflection. Each test then forces a state, places a ball or power-up, runs a
 * frame and asserts on scores, state or sprites.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

// One window and one GL context at a time: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsGame1.Tests
{
    public class GameTests
    {
        /// <summary>
        /// These are the numbers the game keeps in its private gameState field for each screen, and
        /// the assertions compare against them.
        /// </summary>
        const int menu = 0, game = 1, paused = 2, win = 3, bounce = 4;

        /// <summary>
        /// The field is looked up on the runtime type, so only private instance fields declared
        /// there are found. A misspelled name makes GetField return null, and the call fails with a
        /// NullReferenceException.
        /// </summary>
        internal static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Set(object o, string field, object value) =>
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        internal static Pong Start()
        {
            var pong = new Pong();
            // The first frame initializes the game and loads its content. After it, the fields the
            // tests read exist and the menu song is playing.
            pong.RunOneFrame();
            // No power-up spawns at random in the middle of a test.
            Set(pong, "randPow", int.MaxValue);
            return pong;
        }

        // One frame with the ball put at each X in turn, at a height clear of both paddles.
        static void PlayAt(Pong pong, params float[] xs)
        {
            foreach (var x in xs)
            {
                // Placing the ball and running a frame puts it on a chosen side of x 400, the
                // middle it is reset to, without playing a real rally.
                Get<Object>(pong, "ball").Position = new Vector2(x, 100);
                pong.RunOneFrame();
            }
        }

        [Fact]
        public void StartsOnTheMenuWithAllContentAndASong()
        {
            using var pong = Start();
            Assert.Equal(menu, Get<int>(pong, "gameState"));
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }

        [Fact]
        public void ClassicBallOutScoresForTheOtherSideAndSevenWithALeadOfTwoWins()
        {
            using var pong = Start();
            var ball = Get<Object>(pong, "ball");
            var (p1, p2) = (Get<Player>(pong, "player1"), Get<Player>(pong, "player2"));
            Set(pong, "gameState", game);
            // -50 is past the left edge, so the point goes to player 2 and the ball returns to
            // (400, 240).
            ball.Position = new Vector2(-50, 50);
            pong.RunOneFrame();
            Assert.Equal((0, 1), (p1.Score, p2.Score));
            Assert.Equal(paused, Get<int>(pong, "gameState"));
            Assert.Equal(new Vector2(400, 240), ball.Position);

            // 7-6 plays on; 7-5 wins on the point itself, with no serve screen first.
            foreach (var (other, state) in new[] { (6, paused), (5, win) })
            {
                (p1.Score, p2.Score) = (6, other);
                // gameState is forced back each round, because the previous point left it on
                // paused. 850 is past the right edge, which brings player 1 to 7.
                Set(pong, "gameState", game);
                ball.Position = new Vector2(850, 50);
                pong.RunOneFrame();
                Assert.Equal(state, Get<int>(pong, "gameState"));
            }
            Assert.Equal(1, Get<int>(pong, "playerWin"));
            Assert.Equal((0, 0), (p1.Score, p2.Score));
        }

        [Fact]
        public void BounceModeGivesTheRallysMiddleCrossingsToTheScorer()
        {
            using var pong = Start();
            Set(pong, "gameState", bounce);
            pong.RunOneFrame(); // the serve, from the middle, is no crossing
            // The rally ends past the right edge, and player 1's 2 comes from this rally alone.
            PlayAt(pong, 200, 400, 200, 400, 200, 850);
            var p1 = Get<Player>(pong, "player1");
            Assert.Equal(2, p1.Score);
            Assert.Equal(paused, Get<int>(pong, "gameState"));

            // Later serves are no crossing either; 42 with a lead of 2 wins on the point itself.
            foreach (var (before, state, after) in new[] { (2, paused, 3), (41, win, 0) })
            {
                // After each point the ball is back in the middle, so the rally starts from a
                // serve. From 41, the point reaches 42 against 0 and clears the score.
                p1.Score = before;
                Set(pong, "gameState", bounce);
                PlayAt(pong, 400, 200, 400, 850);
                Assert.Equal((state, after), (Get<int>(pong, "gameState"), p1.Score));
            }
        }

        [Fact]
        public void EnlargementTakenByTheBallSwapsInPadTAndEndsAfterFifteenSeconds()
        {
            using var pong = Start();
            var item = Get<Powerup>(pong, "powerup");
            var p1 = Get<Player>(pong, "player1");
            Set(pong, "gameState", game);
            item.Initialize("Enlargement"); // in the middle, under the ball going right: player 1's
            pong.RunOneFrame();
            Assert.True(item.IsActive);
            // 144 is the enlarged pad's height and 96 the usual one, so the height shows which
            // texture player 1 has.
            Assert.Equal(144, p1.Texture.Height);

            // 16000 ms is past the fifteen seconds, so one frame ends the effect.
            item.PowerTimer = 16000;
            pong.RunOneFrame();
            Assert.False(item.IsActive);
            Assert.Equal(96, p1.Texture.Height);
        }

        [Fact]
        public void DoubleBallScoresWhenOutAndEndsOnThePoint()
        {
            using var pong = Start();
            var item = Get<Powerup>(pong, "powerup");
            Set(pong, "gameState", game);
            item.Initialize("Double Ball");
            pong.RunOneFrame();
            Assert.True(item.IsActive);

            // The second ball leaving on the left scores for player 2 and ends Double Ball.
            Get<Object>(pong, "ball2").Position = new Vector2(-50, 50);
            pong.RunOneFrame();
            Assert.Equal(1, Get<Player>(pong, "player2").Score);
            Assert.False(item.IsActive);
            Assert.Equal(paused, Get<int>(pong, "gameState"));
        }

        [Fact]
        public void VictoryReturnsToTheMenuWithScoresAndCrossingsResetAfterEightSeconds()
        {
            using var pong = Start();
            var p1 = Get<Player>(pong, "player1");
            var ball = Get<Object>(pong, "ball");
            Set(pong, "gameState", game); // crossings of a classic match
            PlayAt(pong, 200, 400, 200);
            p1.Score = 3;
            ball.Position = new Vector2(400, 240);
            Set(pong, "gameState", win);
            pong.RunOneFrame();
            Assert.Equal(win, Get<int>(pong, "gameState"));

            // 8000 ms is the eight seconds, so the next frame returns to the menu and clears the
            // scores.
            Set(pong, "timeSpended", 8000);
            pong.RunOneFrame();
            Assert.Equal(menu, Get<int>(pong, "gameState"));
            Assert.Equal(0, p1.Score);

            // A bounce match started from the menu (H) counts only its own crossings.
            Set(pong, "gameState", bounce);
            // This rally has no crossing of its own, so player 1 stays at 0, which shows the
            // classic crossings were cleared.
            PlayAt(pong, 400, 850);
            Assert.Equal(0, p1.Score);
        }
    }
}
