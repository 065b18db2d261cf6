/*
 * Runs the game as a state machine: one current State gets Update and Draw every frame. A
 * requested next state is swapped in only at the start of the following Update. The game loads
 * every sound effect once and keeps one playable instance of each in public fields, so states such
 * as GameOverState can play and stop them through the game. All drawing is bracketed by
 * ResolutionScaling calls, so states draw in the fixed Constants coordinate space.
 */
using Android.OS;
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Ganitha_Podda_2D.States;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ScalingClever;

namespace Ganitha_Podda_2D
{
    public class Game1 : Game
    {
        public GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        State _currentState;
        /// <summary>
        /// Pending state set by ChangeState; null means no switch is waiting.
        /// </summary>
        State _nextState;
        public SoundEffect _titleMusic;
        public SoundEffect _correctMusic;
        public SoundEffect _incorrectMusic;
        public SoundEffect _bonusMusic;
        public SoundEffect _gameoverMusic;
        public SoundEffect _completeMusic;
        public SoundEffectInstance _titleInstance;
        public SoundEffectInstance _correctInstance;
        public SoundEffectInstance _incorrectInstance;
        public SoundEffectInstance _bonusInstance;
        public SoundEffectInstance _gameoverInstance;
        public SoundEffectInstance _completeInstance;

        /// <summary>
        /// This only queues the state, so a state can ask for a switch in the middle of its own
        /// Update without being replaced while that Update is still running. Only the last request
        /// before the next Update takes effect.
        /// </summary>
        public void ChangeState(State state)
        {
            _nextState = state;
        }

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.IsFullScreen = false;
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft;
        }

        protected override void Initialize()
        {
            // This must run before base.Initialize, because in MonoGame that call triggers
            // LoadContent, which also uses ResolutionScaling.
            ResolutionScaling.Initialize(this, new Point(Constants.Width, Constants.Height));
            base.Initialize();
        }

        protected override void LoadContent()
        {
            ResolutionScaling.LoadContent(this, new Point(Constants.Width, Constants.Height));
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            
            _titleMusic = Content.Load<SoundEffect>("Music/title");
            _correctMusic = Content.Load<SoundEffect>("Music/correct");
            _incorrectMusic = Content.Load<SoundEffect>("Music/incorrect");
            _bonusMusic = Content.Load<SoundEffect>("Music/bonus");
            _gameoverMusic = Content.Load<SoundEffect>("Music/gameover");
            _completeMusic = Content.Load<SoundEffect>("Music/complete");
            
            // Each instance is created once here and shared, so a sound started by one state can
            // be stopped later by another through these fields.
            _titleInstance = _titleMusic.CreateInstance();
            _correctInstance = _correctMusic.CreateInstance();
            _incorrectInstance = _incorrectMusic.CreateInstance();
            _bonusInstance = _bonusMusic.CreateInstance();
            _gameoverInstance = _gameoverMusic.CreateInstance();
            _completeInstance = _completeMusic.CreateInstance();
            
            // The first state is created here, so _currentState is already set when Update and
            // Draw first run.
            _currentState = new MenuState(this, graphics.GraphicsDevice, Content);
            
        }

        protected override bool BeginDraw()
        {
            // Scaling setup runs before any state draws in this frame.
            ResolutionScaling.BeginDraw(this);
            return base.BeginDraw();
        }

        protected override void EndDraw()
        {
            // The shared spriteBatch is handed to the scaling code before base.EndDraw presents
            // the frame.
            ResolutionScaling.EndDraw(this, spriteBatch);
            base.EndDraw();
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // The hardware Back button quits the app outright; after Exit, the process is also
            // killed.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                Exit();
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            }
            
            // The queued state is swapped in before updating, so it receives its first Update this
            // frame.
            if (_nextState != null)
            {
                _currentState = _nextState;
                _nextState = null;
            }
            _currentState.Update(gameTime);
            
            base.Update(gameTime);
        }
        
        protected override void Draw(GameTime gameTime)
        {
            // The background is cleared to white before the current state draws over it.
            GraphicsDevice.Clear(Color.White);
            _currentState.Draw(gameTime, spriteBatch);
            base.Draw(gameTime);
        }
    }
}
