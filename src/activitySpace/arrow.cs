/*
 * An arrow that winds up through four frames and then flies straight in one of four directions,
 * with both wind-up pace and flight speed rising with screen.level. A caller places it with
 * shootDirection, which sets canDraw. Update then advances the wind-up frames and, once they
 * finish, sets canDrawShot and moves it through flyAnimation each update until it passes the
 * 800×480 bounds, which clears canDraw and sets doneAnimation. checkCollision reports a hit on the
 * player by returning life plus one, and reset restores the constructor's state so the arrow can
 * be fired again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using WindowsPhoneGame2;

namespace activitySpace
{
    class arrow
    {

        Texture2D texture;
        public Texture2D Texture { get { return texture; } }

        float height;
        public float Height { get { return height; } }

        float width;
        public float Width { get { return width; } }


        public Rectangle BoundingBox
        {
            get
            {
                // The box starts half the main texture's size past Position instead of being
                // centred on it; a 40×20 texture at (100,100) covers (120,110,40,20). It uses the
                // main texture, not the wind-up or flight sprite that Draw shows.
                return new Rectangle((int)Position.X + Texture.Width / 2, (int)Position.Y + Texture.Height / 2,
            texture.Width, texture.Height);
            }
        }


        public Vector2 Position;
        public Vector2 Origin;

        public float Rotation = 0;
        public Color Color = Color.White;
        public float Scale = 1.0f;

        public int num;
        public int count;
        public int countMax;
        public int direction;

        public bool doneAnimation;

        public bool canDraw;
        public bool canDrawShot;

        //effect
        private Texture2D[] windUpR = new Texture2D[4];
        private Texture2D[] windUpL = new Texture2D[4];
        private Texture2D[] windUpU = new Texture2D[4];
        private Texture2D[] windUpD = new Texture2D[4];

        /// <summary>
        /// Draw indexes these flight sprites directly by direction.
        /// </summary>
        private Texture2D[] shotArrow = new Texture2D[4];

        private bool[] Isshot = new bool[4];

        /// <summary>
        /// Indexes the wind-up arrays from 0 to 3; Draw uses windUpL for direction 0, windUpU for
        /// 1, windUpR for 2 and windUpD for 3.
        /// </summary>
        private int windUpNum;
        /// <summary>
        /// Counts updates toward the next wind-up frame; speedMax is the threshold before
        /// screen.level is subtracted.
        /// </summary>
        private int windUpSpeed;
        private int speedMax;

        

        public arrow(Vector2 position, float scale, float rotation, Color color)
        {
           
            Position = position;
            // The 70-pixel offset applies only here. setPosition and shootDirection overwrite
            // Position without it.
            Position.X += 70;
            Position.Y += 70;
            Scale = scale;
            Rotation = rotation;
            Color = color;


            num = 0;
            count = 0;
            countMax = 3;
            direction = 0;

            doneAnimation = false;

            canDraw = false;

            canDrawShot = false;

            //effect
            windUpNum = 0;
            windUpSpeed = 0;
            speedMax = 10;

            for (int i = 0; i < Isshot.Length; i++) Isshot[i] = false;


        }

        public void LoadContent(ContentManager contentManager, string assetname)
        {
            texture = contentManager.Load<Texture2D>(assetname);
            width = texture.Width;
            height = texture.Height;

            // windUpU loads the same assets as windUpL, and all four windUpD entries are one
            // asset.
            windUpR[0] = contentManager.Load<Texture2D>("gameImage/arrow/shortR");
            windUpR[1] = contentManager.Load<Texture2D>("gameImage/arrow/short2R");
            windUpR[2] = contentManager.Load<Texture2D>("gameImage/arrow/short3R");
            windUpR[3] = contentManager.Load<Texture2D>("gameImage/arrow/short5R");

            windUpL[0] = contentManager.Load<Texture2D>("gameImage/arrow/short");
            windUpL[1] = contentManager.Load<Texture2D>("gameImage/arrow/short2");
            windUpL[2] = contentManager.Load<Texture2D>("gameImage/arrow/short3");
            windUpL[3] = contentManager.Load<Texture2D>("gameImage/arrow/short5");

            windUpU[0] = contentManager.Load<Texture2D>("gameImage/arrow/short");
            windUpU[1] = contentManager.Load<Texture2D>("gameImage/arrow/short2");
            windUpU[2] = contentManager.Load<Texture2D>("gameImage/arrow/short3");
            windUpU[3] = contentManager.Load<Texture2D>("gameImage/arrow/short5");

            windUpD[0] = contentManager.Load<Texture2D>("gameImage/arrow/shortU");
            windUpD[1] = contentManager.Load<Texture2D>("gameImage/arrow/shortU");
            windUpD[2] = contentManager.Load<Texture2D>("gameImage/arrow/shortU");
            windUpD[3] = contentManager.Load<Texture2D>("gameImage/arrow/shortU");



            shotArrow[0] = contentManager.Load<Texture2D>("gameImage/arrow/shotArrowL");
            shotArrow[1] = contentManager.Load<Texture2D>("gameImage/arrow/shotArrowU");
            shotArrow[2] = contentManager.Load<Texture2D>("gameImage/arrow/shotArrowR");
            shotArrow[3] = contentManager.Load<Texture2D>("gameImage/arrow/shotArrowD");

            

            // A zero origin puts each sprite's top-left corner at Position before Draw applies its
            // per-direction offsets.
            Origin = new Vector2(0, 0);

        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {

            Vector2 newOrigin;

            // Nothing is drawn until shootDirection sets canDraw. canDrawShot then chooses
            // between the flying sprite and the current wind-up frame.
            if(canDraw)
            {
            if (canDrawShot)
            {
                newOrigin = new Vector2(Origin.X, Origin.Y);

                // Lowering an origin coordinate moves the sprite the other way on screen: for
                // direction 3 an origin X of -20 draws it 20 pixels right of Position at scale 1,
                // and for direction 0 an origin Y of -10 draws it 10 pixels lower.
                switch (direction)
                {
                    case 3:
                        newOrigin.X = Origin.X - 20;
                        spriteBatch.Draw(shotArrow[direction], Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);
                        break;

                    case 2:
                        newOrigin.Y = Origin.Y - 20;
                        spriteBatch.Draw(shotArrow[direction], Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);

                        break;

                    case 1:
                        newOrigin.X = Origin.X - 20;
                        spriteBatch.Draw(shotArrow[direction], Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);

                        break;

                    case 0:
                        newOrigin.Y = Origin.Y - 10;
                        spriteBatch.Draw(shotArrow[direction], Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);
                        break;
                }





            }





            else
            {
                newOrigin = new Vector2(Origin.X, Origin.Y);



                // Offsets follow the current frame's size; for direction 0 a frame 60 pixels wide
                // gives an origin X of 60 / 2 + 20 = 50, drawing it 50 pixels left of Position at
                // scale 1.
                switch (direction)
                {
                    case 3:
                        newOrigin.X = newOrigin.X - (windUpD[windUpNum].Width / 2);

                        spriteBatch.Draw(windUpD[windUpNum],
                            Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);

                        break;

                    case 2:
                        newOrigin.X = newOrigin.X + (windUpR[windUpNum].Width / 4);
                        newOrigin.Y = newOrigin.Y - (windUpR[windUpNum].Height / 6);
                        spriteBatch.Draw(windUpR[windUpNum],
                            Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);
                        break;

                    case 1:
                        newOrigin.Y = newOrigin.Y + (windUpU[windUpNum].Height);
                        spriteBatch.Draw(windUpU[windUpNum], Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);
                        break;

                    case 0:
                        newOrigin.X = newOrigin.X + (windUpL[windUpNum].Width / 2) + 20;
                        spriteBatch.Draw(windUpL[windUpNum],
                            Position, null, Color, Rotation, newOrigin, Scale, SpriteEffects.None, 0f);
                        break;
                }
            }
            }
        }

        public void Update(GameTime gameTime)
        {


            if (canDraw)
            {
                // A frame advances once windUpSpeed exceeds speedMax - screen.level. At level 2 that
                // takes 9 updates, about 0.3 s at the 30 updates per second set in Game1. At level
                // 9 it takes 2 updates, and from level 10 on every update advances a frame.
                if (windUpNum < windUpR.Length - 1)
                {
                    windUpSpeed++;
                    if (windUpSpeed > (speedMax - screen.level))
                    {


                        windUpNum++;
                        windUpSpeed = 0;

                    }
                }
                else
                {
                    // Once index 3 has been reached, the next update wraps windUpNum to 0 and
                    // switches to flight. windUpNum keeps cycling after that, but Draw shows only
                    // the flight sprite while canDrawShot is set.
                    windUpNum = 0;
                    canDrawShot = true;

                }

                if (canDrawShot)
                {
                    flyAnimation();
                }

            }
            else
            {
                // Clearing canDrawShot while canDraw is off makes the next shot begin with the
                // wind-up.
                canDrawShot = false;

            }

        }


        public void flyAnimation()
        {

            // doneAnimation is set when the arrow leaves the screen and is cleared only by reset,
            // so until then the arrow stays where it stopped.
            if (!doneAnimation)
                move();

        }

        public void move()
        {
            // Each update moves 10 × (level + 1) pixels; at level 2 that is 30 pixels, so crossing
            // the 800-pixel width from X 0 takes about 27 updates.
            int speed = screen.level;

            int moveNum = 10;
            switch (direction)
            {
                case 0:

                    

                    Position.X += moveNum + (moveNum * speed);

                    break;

                case 1:

                    

                    Position.Y += moveNum + (moveNum * speed);

                    break;

                case 2:

                    
                    Position.X -= moveNum + (moveNum * speed);
                    break;

                case 3:

                    

                    Position.Y -= moveNum + (moveNum * speed);

                    break;

            }





            // Only the top-left Position is tested, so a sprite partly off screen counts as on it
            // until Position itself passes the bounds; exactly 0, 800 or 480 still counts as
            // inside.
            if ((Position.Y > 480) || (Position.Y < 0) || Position.X < 0 || Position.X > 800)
            {
                canDraw = false;
                doneAnimation = true;
            }


        }

        /// <summary>
        /// Directions 0 and 1 start at the given point, direction 2 starts 400 pixels to its right
        /// and direction 3 400 pixels below it; this fits move, where 2 travels toward lower X and
        /// 3 toward lower Y. Apart from Position and direction, only num and canDraw change, and
        /// the wind-up state is left as reset or the constructor set it.
        /// </summary>
        public void shootDirection(int directionLo, Vector2 position)
        {

            direction = directionLo;

            switch (direction)
            {
                case 0:

                    Position.Y = position.Y;
                    Position.X = position.X;
                    break;

                case 1:
                    Position.Y = position.Y;
                    Position.X = position.X;
                    break;

                case 2:

                    Position.Y = position.Y;
                    Position.X = position.X + 400;
                    break;

                case 3:
                    Position.Y = position.Y + 400;
                    Position.X = position.X;
                    break;




            }

            num = 0;
            canDraw = true;




        }

        /// <summary>
        /// Without a hit the given life comes back unchanged, and with one it comes back one
        /// higher; the test runs whether or not the arrow is being drawn.
        /// </summary>
        public int checkCollision(int life,playerClassSpace.playerClass player1)
        {
            if (BoundingBox.Intersects(player1.BoundingBox))
            {
                life++;
            }

            return life;
        }

        public void setPosition(int x, int y)
        {
            Position.X = x;
            Position.Y = y;
        }


        /// <summary>
        /// Restores every field the constructor sets except Position, Scale, Rotation and Color.
        /// </summary>
        public void reset()
        {

            
           
            num = 0;
            count = 0;
            countMax = 3;
            direction = 0;

            doneAnimation = false;

            canDraw = false;

            canDrawShot = false;

            //effect
            windUpNum = 0;
            windUpSpeed = 0;
            speedMax = 10;

            for (int i = 0; i < Isshot.Length; i++) Isshot[i] = false;
        }



    }
}
