using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsPhoneGame2
{
    class cake
    {
        private Texture2D texture; //Haulds the image to display

        private float Height;
        private float Width;

        /// <summary>
        /// Uses Postion as the top-left and the unscaled texture size. Scale and Rotation are
        /// ignored, so the box matches the drawn image only at scale 1 with no rotation.
        /// </summary>
        public Rectangle BoundingBox
        {
            get
            {
                return new Rectangle((int)Postion.X, (int)Postion.Y, texture.Width, texture.Height);
            }
        }
        private Color Color = Color.White;		//The color to apply to the image when its drawn
        private float Rotation = 0.0f;			//The amount of rotation to apply to the image when drawn
        private float Scale = 1.0f;				//Allows us to make the image biguer or smaller when drawn
        public Vector2 Postion;					//Allows us to specifiy the images poi
        /// <summary>
        /// Left at zero, so rotation in Draw pivots on the top-left corner.
        /// </summary>
        private Vector2 Origin;
        public cake(Vector2 postion, float scale,
            float rotation, Color color)
        {
            this.Postion = postion;
            this.Scale = scale;
            this.Rotation = rotation;
            this.Color = color;
        }
        public void LoadContent(ContentManager contentManager,
            string imageName)
        {
            // Must run before BoundingBox or Draw, which both read the texture.
            texture = contentManager.Load<Texture2D>(imageName);

        }

        public void upDate(GameTime gameTimer)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Postion, null, Color,
                 Rotation, Origin, Scale, SpriteEffects.None, 0f);
        }


    }
}
