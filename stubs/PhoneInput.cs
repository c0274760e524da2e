// Stand-in for the phone's touch screen and Back button: once per update, after the game's own
// update (as the phone does between frames), the left mouse button becomes the finger for
// TouchPanel and the Escape key becomes Back for GamePad.
namespace Microsoft.Xna.Framework.Input.Touch
{
    public class PhoneInput : GameComponent
    {
        private bool fingerDown;

        public PhoneInput(Game game)
            : base(game)
        {
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            bool down = mouse.LeftButton == ButtonState.Pressed;
            TouchLocation[] touches = new TouchLocation[0];
            if (down)
            {
                TouchLocationState touchState = fingerDown ? TouchLocationState.Moved : TouchLocationState.Pressed;
                touches = new TouchLocation[] { new TouchLocation(0, touchState, new Vector2(mouse.X, mouse.Y)) };
            }
            TouchPanel.state = new TouchCollection(touches);
            fingerDown = down;

            GamePad.backPressed = Keyboard.GetState().IsKeyDown(Keys.Escape);
        }
    }
}
