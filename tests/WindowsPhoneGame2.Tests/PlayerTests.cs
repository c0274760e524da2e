/*
 * Checks that dragging moves the player one 70-pixel cell for every two Moved samples, and that
 * the player stops at the board's last column.
 */
using Microsoft.Xna.Framework;
using playerClassSpace;
using WindowsPhoneGame2;
using Xunit;

namespace WindowsPhoneGame2.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void DragMovesOneCellPerTwoSamplesAndStopsAtTheBoardEdge()
        {
            using (Game1 game = Play.Start())
            {
                screen round = Play.Round(game);
                playerClass player = (playerClass)Play.Get(round, "player1");
                // The top-left cell of the board at (200,40).
                Assert.Equal(new Vector2(235, 75), player.Position);

                // The press point, as UpdatePlayer1 keeps it, then Moved samples 10 px apart.
                Play.Set(round, "orPoint", new Point(300, 300));
                Play.Call(round, "CheckTouch", new Point(310, 300));
                // After one 10-pixel sample the player has not moved yet.
                Assert.Equal(235, player.Position.X);
                Play.Call(round, "CheckTouch", new Point(320, 300));
                Assert.Equal(new Vector2(305, 75), player.Position);

                // Twenty-seven more samples would carry the player far past the board. It stops at
                // 585, the centre of the sixth and last column (200 + 5*70 + 35).
                for (int x = 330; x < 600; x += 10)
                    Play.Call(round, "CheckTouch", new Point(x, 300));
                Assert.Equal(new Vector2(585, 75), player.Position);
            }
        }
    }
}
