// Stand-in for the phone's Back button, a device that this desktop build does not have. It takes
// the place of MonoGame's GamePad in the same namespace; PhoneInput sets Back from Escape.
namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        internal static bool backPressed;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            Buttons buttons = backPressed ? Buttons.Back : 0;
            return new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(),
                new GamePadButtons(buttons), new GamePadDPad());
        }
    }
}
