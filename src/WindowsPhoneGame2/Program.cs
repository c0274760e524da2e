using System;
using Microsoft.Xna.Framework.Input.Touch;

namespace WindowsPhoneGame2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                // Stands in for the phone's touch screen and Back button (stubs/).
                game.Components.Add(new PhoneInput(game));
                game.Run();
            }
        }
    }
}
