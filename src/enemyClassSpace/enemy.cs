using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using AllDataClass;
using activitySpace;
using playerClassSpace;

namespace enemyClassSpace
{
    /// <summary>
    /// An enemy claims a free lane cell of Alldata.checkered (row direction % 2, column
    /// whichRact), flashes a warning over the lane while its arrow winds up, lets the arrow fly,
    /// then frees the cell and claims another. switchActivity % 2 picks the arrow in play.
    /// </summary>
    class enemy
    {
        Texture2D texture;

        public Vector2 Position;

        public float Rotation = 0;
        public Color Color = Color.White;
        public float Scale = 1.0f;

        public int direction;
        public int whichRact;
        public int switchActivity;

        public bool stopAllAninmation;
        public bool reRun;

        // Set while the enemy needs a lane cell, until canRandom claims one; a stopped enemy needs
        // none.
        bool reRandom;

        private static Random rand = new Random();

        // The lane warning's two frames: image1 for horizontal lanes, image2 for vertical ones.
        private Texture2D[] image1 = new Texture2D[2];
        private Texture2D[] image2 = new Texture2D[2];
        private Rectangle damgeRect;
        private int flashCount;
        private int flashSpeed = 4;

        private arrow[] activity = new arrow[2];

        public enemy(Vector2 position, float scale, float rotation, Color color)
        {
            Position = position;
            Scale = scale;
            Rotation = rotation;
            Color = color;

            direction = 0;
            whichRact = 0;
            switchActivity = 0;
            stopAllAninmation = false;
            reRun = true;
            reRandom = true;
        }

        public void LoadContent(ContentManager contentManager, string assetname)
        {
            texture = contentManager.Load<Texture2D>(assetname);
        }

        public void setImage1(ContentManager contentManager, string a, string b)
        {
            image1[0] = contentManager.Load<Texture2D>(a);
            image1[1] = contentManager.Load<Texture2D>(b);
        }

        public void setImage2(ContentManager contentManager, string a, string b)
        {
            image2[0] = contentManager.Load<Texture2D>(a);
            image2[1] = contentManager.Load<Texture2D>(b);
        }

        public void setActivity(ContentManager contentManager, string a, string b)
        {
            activity[0] = new arrow(Position, Scale, Rotation, Color);
            activity[0].LoadContent(contentManager, a);
            activity[1] = new arrow(Position, Scale, Rotation, Color);
            activity[1].LoadContent(contentManager, b);
        }

        /// <summary>
        /// Claims a free cell of Alldata.checkered at random when the enemy needs a lane. Eight
        /// enemies hold at most eight of the twelve cells, so a free one is always found.
        /// </summary>
        public void canRandom()
        {
            if (reRun && reRandom)
            {
                do
                {
                    direction = rand.Next(4);
                    whichRact = rand.Next(6);
                }
                while (Alldata.checkered[direction % 2][whichRact] == 1);
                Alldata.checkered[direction % 2][whichRact] = 1;
                reRandom = false;
            }
        }

        /// <summary>
        /// Starts the arrow in play along the claimed lane, once per claim.
        /// </summary>
        public void directionRandom(Point bgPoint)
        {
            arrow shot = activity[switchActivity % 2];
            if (reRun && !reRandom && !shot.canDraw)
            {
                Vector2 start;
                if (direction % 2 == 0)
                {
                    start = new Vector2(bgPoint.X, bgPoint.Y + whichRact * 70);
                    damgeRect = new Rectangle(bgPoint.X, bgPoint.Y + whichRact * 70, 420, 70);
                }
                else
                {
                    start = new Vector2(bgPoint.X + whichRact * 70, bgPoint.Y);
                    damgeRect = new Rectangle(bgPoint.X + whichRact * 70, bgPoint.Y, 70, 420);
                }
                shot.shootDirection(direction, start);
            }
        }

        public void Update(GameTime gameTime)
        {
            arrow shot = activity[switchActivity % 2];
            shot.Update(gameTime);
            flashCount++;
            if (shot.doneAnimation)
            {
                Alldata.checkered[direction % 2][whichRact] = 0;
                shot.reset();
                reRandom = true;
            }
            if (reRandom && stopAllAninmation)
            {
                reRun = false;
                reRandom = false;
            }
        }

        public void reset()
        {
            if (reRun && !reRandom)
            {
                Alldata.checkered[direction % 2][whichRact] = 0;
            }
            activity[0].reset();
            activity[1].reset();
            reRandom = true;
            reRun = true;
            stopAllAninmation = false;
        }

        public int checkCollision(int life, playerClass player)
        {
            arrow shot = activity[switchActivity % 2];
            if (shot.canDrawShot)
            {
                return shot.checkCollision(life, player);
            }
            return life;
        }

        public void drawDamge(SpriteBatch spriteBatch)
        {
            arrow shot = activity[switchActivity % 2];
            if (shot.canDraw && !shot.canDrawShot)
            {
                Texture2D[] image = direction % 2 == 0 ? image1 : image2;
                spriteBatch.Draw(image[(flashCount / flashSpeed) % 2], damgeRect, Color.White);
            }
        }

        public void drawActivity(SpriteBatch spriteBatch)
        {
            activity[switchActivity % 2].Draw(spriteBatch);
        }
    }
}
