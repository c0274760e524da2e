// Stand-in for the phone's touch screen, a device that this desktop build does not have.
// MonoGame's desktop TouchPanel gets no events, so this class takes its place in the same
// namespace and answers with the touches that PhoneInput reads from the mouse.
namespace Microsoft.Xna.Framework.Input.Touch
{
    public static class TouchPanel
    {
        // Set once per update by PhoneInput, so every call within one update answers the same.
        internal static TouchCollection state = new TouchCollection(new TouchLocation[0]);

        public static GestureType EnabledGestures { get; set; }

        public static TouchCollection GetState()
        {
            return state;
        }
    }
}
