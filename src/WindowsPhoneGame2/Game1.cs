using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;

namespace WindowsPhoneGame2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {

        screenStandart currentScreen;
        hightScreen scoreScreen;
        MainScreen mainScreen;
        screen gameScreen;


        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Screen selector: 0 is the menu, 1 is play, 2 is high scores, 3 exits. Because it is
        /// public and static, other classes can set it. mainScreenControl acts on whatever value it
        /// holds when called.
        /// </summary>
        public static int state;

        
        SpriteFont spriteFont;
        bool backHeld;

        public Game1()

           
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // This is an 800x480 landscape back buffer. The off-screen bounds in arrow assume
            // these sizes.
            graphics.PreferredBackBufferHeight = 480;
            graphics.PreferredBackBufferWidth = 800;


            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft
                | DisplayOrientation.LandscapeRight;
            
            // 333333 ticks is 33.3 ms, which gives 30 updates a second. Arrow frame timing and
            // flight speed count updates, so changing this changes the game's pace.
            TargetElapsedTime = TimeSpan.FromTicks(333333);

            InactiveSleepTime = TimeSpan.FromSeconds(1);

            


            


        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            state = 0;

            
            
            base.Initialize();
            
        }

        public void noneEvent(object obj,EventArgs e)
        {
            
        }

        public void scoreTomain(object obj, EventArgs e)
        {
            
             

            mainScreen = new MainScreen(new EventHandler(mainScreenControl), this.GraphicsDevice,spriteFont, base.Content);
            currentScreen = mainScreen;

            scoreScreen = null;
            
        }

        /// <summary>
        /// Every screen is given this handler. It builds a fresh screen for the current state and
        /// drops the others, so no screen keeps its data across switches.
        /// </summary>
        public void mainScreenControl(object obj,EventArgs e)
        {
            
            if (state==0)
            {

                mainScreen = new MainScreen(new EventHandler(mainScreenControl), this.GraphicsDevice,spriteFont, base.Content);
                currentScreen = mainScreen;
                gameScreen = null;
                scoreScreen = null;


             

            }
            else if (state == 1)
            {
              
                gameScreen = new screen(new EventHandler(mainScreenControl), this.GraphicsDevice,spriteFont, base.Content);
                currentScreen = gameScreen;
                scoreScreen = null;
                mainScreen = null;
            }
            else if(state== 2)
            {
                scoreScreen = new hightScreen(new EventHandler(mainScreenControl),this.GraphicsDevice,spriteFont,base.Content);
                currentScreen = scoreScreen;
                gameScreen = null;
                mainScreen = null;
            }
            else if (state==3)
            {
                
                this.Exit();
            }
            

        }

        

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {

            spriteBatch = new SpriteBatch(GraphicsDevice);
            
            // Load the font before building any screen, since each screen takes it in its
            // constructor.
            spriteFont = Content.Load<SpriteFont>("Font1");

            mainScreen = new MainScreen(new EventHandler(mainScreenControl), this.GraphicsDevice,spriteFont,base.Content);


            currentScreen = mainScreen;
            
          
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {

            // From play or high scores, Back returns to a fresh menu and sets state to 0. From the
            // menu, or any other state, it exits. A held Back counts once.
            bool back = GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed;
            if (back && !backHeld)
            {

                switch (state)
                {
                    case 1:
                        mainScreen = new MainScreen(new EventHandler(mainScreenControl), this.GraphicsDevice, spriteFont, base.Content);
                        currentScreen = mainScreen;
                        scoreScreen = null;
                        gameScreen = null;
                         state = 0;
                        break;
                    case 2:
                        mainScreen = new MainScreen(new EventHandler(mainScreenControl), this.GraphicsDevice, spriteFont, base.Content);
                        currentScreen = mainScreen;
                        scoreScreen = null;
                        gameScreen = null;
                        state = 0;
                        break;
                    default:
                        this.Exit();
                        break;
                }

            }
            backHeld = back;

            currentScreen.Update(gameTime);

            

            base.Update(gameTime);
        }



        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            // Screens draw inside this single Begin/End pair. Calling Begin again before End
            // throws, so screens must not begin the batch themselves.
            spriteBatch.Begin();

            currentScreen.Draw(spriteBatch);

            spriteBatch.End();

            base.Draw(gameTime);
        }

       

        


    }
}
