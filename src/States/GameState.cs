/*
 * Runs one worksheet of the quiz. It restores level, worksheet, score and progress flags from
 * GameDataManager, loads that worksheet's questions from a JSON content file, and shows them one
 * at a time as a question with four answer buttons. Each frame, Update reads the touch panel; a
 * press on any answer button moves to the next question, adding score for the correct one (plus a
 * bonus coin if fast) or taking a life for a wrong one. Draw renders everything from the same
 * fields. When lives reach zero or the questions run out, Update saves progress where needed and
 * switches the game to another state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Ganitha_Podda_2D.Controls;
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Ganitha_Podda_2D.Sprites;
using Sprite = Ganitha_Podda_2D.Sprites.Sprite;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Newtonsoft.Json;

namespace Ganitha_Podda_2D.States
{
    /// <summary>
    /// Holds the per-run counters as fields: the constructor seeds them from saved data, Update
    /// changes them and writes them back on paper end, and the Player object receives copies of
    /// score and lives after each answer for display.
    /// </summary>
    public class GameState : State
    {
        //Textures
        private readonly Texture2D texture;
        private readonly Texture2D _livesTexture;
        private readonly Texture2D _levelTexture;
        private readonly Texture2D _scoreTexture;
        public Texture2D _background;

        // question
        private GameQuestion _question;
        private Player _player;
        /// <summary>
        /// Replaced wholesale by ReadQuestions; AddQuestion indexes into it with _currentQuestion.
        /// </summary>
        private ObservableCollection<GanithaPoddaQuestion> _questionList;

        //Question Positions
        private readonly Vector2 questionPosition;
        private readonly Vector2 answerOnePosition;
        private readonly Vector2 answerTwoPosition;
        private readonly Vector2 answerThreePosition;
        private readonly Vector2 answerFourPosition;
        private readonly Vector2 _scorePosition;
        private readonly Vector2 _livesPosition;
        private readonly Vector2 _levelPosition;

        //Question Fonts
        private readonly SpriteFont questionFont;
        private readonly SpriteFont answerFont;
        private readonly SpriteFont _scoreFont;
        private readonly SpriteFont _livesFont;

        //Game
        private int _lives = 3;
        /// <summary>
        /// Zero-based index into _questionList of the question on screen; it goes past the last
        /// index once every question is answered, which is what ends the paper in Update.
        /// </summary>
        private int _currentQuestion;
        private int _currentWorksheet = 1;
        private int _score;
        private int _level = 1;
        private int _completed;
        private int _active;
        /// <summary>
        /// Seconds since the current question appeared, accumulated in Update and reset to 0 after
        /// each answer; SetBonus compares it with _questionTime.
        /// </summary>
        public float _timer;
        /// <summary>
        /// Seconds allowed per question for this worksheet, read from the QuestionTime table in the
        /// constructor.
        /// </summary>
        private int _questionTime = 1;

        //Collections
        private List<Sprite> _coinssprites;
        /// <summary>
        /// Single animation set, keyed "up", shared by every bonus coin sprite that SetBonus
        /// creates.
        /// </summary>
        private Dictionary<string, Animation> _goldanimations;

        //GameData Manager
        GameDataManager gameDataManager;

        /// <summary>
        /// Everything the layout depends on is loaded first, because the answer positions below are
        /// computed from the answer button texture size and the panel positions from the lives and
        /// level textures.
        /// </summary>
        public GameState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            //Loads background image
            _background = content.Load<Texture2D>("Background/game");

            //Load the Fonts
            questionFont = content.Load<SpriteFont>("Fonts/question");
            answerFont = content.Load<SpriteFont>("Fonts/answer");
            _scoreFont = content.Load<SpriteFont>("Fonts/score");
            _livesFont = content.Load<SpriteFont>("Fonts/lives");

            // load the question button image contents
            texture = content.Load<Texture2D>("Buttons/answerbutton");
            _levelTexture = content.Load<Texture2D>("Buttons/level");
            _livesTexture = content.Load<Texture2D>("Buttons/lives");
            _scoreTexture = content.Load<Texture2D>("Buttons/score");

            // Coins built from this dictionary are drawn and updated from _coinssprites until each
            // flags itself removed.
            _goldanimations=new Dictionary<string, Animation>()
            {{"up",new Animation(content.Load<Texture2D>("Sprites/gold"),10) } };

            _coinssprites = new List<Sprite>();

            var screenWidth = Constants.Width;
            var screenHeidth = Constants.Height;
            var width = texture.Width;
            var totalWidth = width * 4;
            // The four answer buttons share one texture, so their combined width is four times its
            // width, and this is half of what is left of the screen. For example, a 1280-wide
            // screen with 200-wide buttons gives totalWidth 800 and remaingWidth 240.
            var remaingWidth = (screenWidth - totalWidth) / 2;

            //Position for the question
            questionPosition = new Vector2(screenWidth / 2 - 100, screenHeidth / 2 - texture.Height / 2);

            //Position for the answers
            answerOnePosition = new Vector2(remaingWidth / 2, screenHeidth / 4 * 3 - texture.Height / 2);
            // The gaps are a quarter of the leftover space at each edge and a third of
            // remaingWidth between buttons. Continuing the example, the buttons start at x 120,
            // 400, 680 and 960, so the last one ends at 1160 and leaves the same 120 margin on the
            // right. All four sit centred on the line three quarters down the screen.
            answerTwoPosition = new Vector2(remaingWidth / 2 + width + remaingWidth / 3, screenHeidth / 4 * 3 - texture.Height / 2);
            answerThreePosition = new Vector2(remaingWidth / 2 + width * 2 + remaingWidth / 3 * 2, screenHeidth / 4 * 3 - texture.Height / 2);
            answerFourPosition = new Vector2(remaingWidth / 2 + width * 3 + remaingWidth / 3 * 3, screenHeidth / 4 * 3 - texture.Height / 2);

            //Position for Score and lives
            _scorePosition = new Vector2(50, 60);
            // Right-aligns the lives panel with a 50-pixel margin, mirroring the score panel at x
            // 50.
            _livesPosition = new Vector2(screenWidth - (_livesTexture.Width + 50), 60);
            // Centres the level panel horizontally.
            _levelPosition = new Vector2(screenWidth / 2 - _levelTexture.Width / 2, 40);

            //Get the data from gamedatamanager
            gameDataManager = GameDataManager.Load();
            // Lives come from the saved level, not from any saved lives count, so each new
            // GameState starts with the full allowance for that level: 3, 2 or 1.
            _lives = GetLives(gameDataManager.GameData.Level);
            _score = gameDataManager.GameData.Score;
            _currentWorksheet = gameDataManager.GameData.CurrentWorkSheet;
            _level = gameDataManager.GameData.Level;
            _completed = gameDataManager.GameData.Completed;
            // _completed and _active are flags read back from saved data; Update checks them every
            // frame to leave for the completed or buy screens.
            _active = gameDataManager.GameData.Active;

            //Get the current question paper
            ReadQuestions(_currentWorksheet);

            //Get time to answer
            _questionTime = QuestionTime(_currentWorksheet);

            //Add character 
            _player = AddPlayer(_scoreFont, _livesFont, _scorePosition, _livesPosition, _levelPosition, _levelTexture, _livesTexture, _scoreTexture, _score, _lives, _level);
        }

        //Load the user character
        protected Player AddPlayer(SpriteFont font, SpriteFont livesFont, Vector2 scorePosition,
            Vector2 livesPosition, Vector2 levelPosition, Texture2D levelTexture, Texture2D livesTexture, Texture2D scoreTexture, int score, int lives,int level)
        {
            // Player receives both fonts, the three panel positions and textures, and the starting
            // score, lives and level; Update later pushes new values into its _score and _lives
            // fields.
            var player = new Player();
            player.Initialize(font, livesFont, scorePosition, livesPosition, levelPosition, levelTexture, livesTexture, scoreTexture, score, lives, level);
            return player;
        }

        /// <summary>
        /// Builds the GameQuestion for the entry at _currentQuestion, read from the field rather
        /// than passed in, so callers must set the index first. It returns null once the index
        /// reaches the list's end, and Update and Draw then treat the question as absent.
        /// </summary>
        protected GameQuestion AddQuestion(ObservableCollection<GanithaPoddaQuestion> questionList, Texture2D texture, SpriteFont questionFont,
            SpriteFont answerFont, Vector2 questionPosition, Vector2 answerOnePosition, Vector2 answerTwoPosition,
            Vector2 answerThreePosition, Vector2 answerFourPosition)
        {

            if (_currentQuestion < questionList.Count)
            {
                var modelQuestion = questionList[_currentQuestion];
                var question = new GameQuestion();
                // CA is handed on as the correct answer number, which CheckUserInput later matches
                // against buttons 1 to 4.
                question.Initialize(texture, questionFont, answerFont, questionPosition, answerOnePosition, answerTwoPosition,
                    answerThreePosition, answerFourPosition, modelQuestion.Q, modelQuestion.A1, modelQuestion.A2, modelQuestion.A3, modelQuestion.A4, modelQuestion.CA);
                return question;
            }
            return null;
        }

        // If user selected the correct answers playMusic
        void PlayCorrectMusic()
        {
            // Each sound plays through an instance held by the game object, so the same instance
            // is reused on every answer.
            _game._correctInstance.Play();
        }

        // Stop the playing music
        void StopCorrectMusic()
        {
            _game._correctInstance.Stop();
        }

        // If user selected the wrong answer
        void PlayIncorrectMusic()
        {
            _game._incorrectInstance.Play();
        }

        // Stop the playing music
        void StopIncorrectMusic()
        {
            _game._incorrectInstance.Stop();
        }

        //Plays the bonus sound
        protected void PlayBonusMusic()
        {
            _game._bonusInstance.Play();
        }

        // Check the user answer
        private bool CheckUserInput(Texture2D texture, Vector2 answerOnePosition,
            Vector2 answerTwoPosition, Vector2 answerThreePosition,
            Vector2 answerFourPosition, TouchCollection touchCollection, int correctAnswer)
        {
            // Reports true only if a touch that is pressed or moving lands on the button whose
            // number is correctAnswer. The other three buttons are never tested here, so a press
            // elsewhere simply yields false, and any correctAnswer outside 1 to 4 reaches the
            // default case and always yields false.
            var isCorrectAnswer = false;

            // check the user clicking the correct answer
            if (touchCollection.Count > 0)
            {
                foreach (var touch in touchCollection)
                {
                    if (touch.State == TouchLocationState.Pressed || touch.State == TouchLocationState.Moved)
                    {
                        
                        // The raw touch is converted by ResolutionScaling before hit-testing, so
                        // it is compared against the same layout positions used for drawing.
                        var position = ScalingClever.ResolutionScaling.Position(touch.Position);
                        // A 1×1 rectangle turns the touch point into something
                        // Rectangle.Intersects can test against a button's bounds.
                        var touchArea = new Rectangle((int)position.X, (int)position.Y, 1, 1);
                        switch (correctAnswer)
                        {
                            case 1:
                                var answerOne =
                                    new Rectangle((int)answerOnePosition.X, (int)answerOnePosition.Y, texture.Width, texture.Height);

                                if (touchArea.Intersects(answerOne))
                                {
                                    isCorrectAnswer = true;
                                }
                                break;
                            case 2:
                                var answerTwo =
                                new Rectangle((int)answerTwoPosition.X, (int)answerTwoPosition.Y, texture.Width, texture.Height);

                                if (touchArea.Intersects(answerTwo))
                                {
                                    isCorrectAnswer = true;
                                }
                                break;
                            case 3:
                                var answerThree =
                                new Rectangle((int)answerThreePosition.X, (int)answerThreePosition.Y, texture.Width, texture.Height);

                                if (touchArea.Intersects(answerThree))
                                {
                                    isCorrectAnswer = true;
                                }
                                break;
                            case 4:
                                var answerFour =
                                new Rectangle((int)answerFourPosition.X, (int)answerFourPosition.Y, texture.Width, texture.Height);

                                if (touchArea.Intersects(answerFour))
                                {
                                    isCorrectAnswer = true;
                                }
                                break;
                            default:
                                isCorrectAnswer = false;
                                break;
                        }
                    }
                }
            }
            return isCorrectAnswer;
        }

        // Check the user answer
        private bool CheckValidUserInput(Texture2D texture, Vector2 answerOnePosition,
            Vector2 answerTwoPosition, Vector2 answerThreePosition,
            Vector2 answerFourPosition, TouchCollection touchCollection)
        {
            // Reports whether a newly pressed touch landed on any of the four answer buttons.
            // Update uses this as a gate, so taps on the background or panels neither score nor
            // cost a life.
            var isValidInput = false;

            // check the user clicking any answer
            if (touchCollection.Count > 0)
            {
                foreach (var touch in touchCollection)
                {
                    if (touch.State == TouchLocationState.Pressed)
                    {
                        var position = ScalingClever.ResolutionScaling.Position(touch.Position);
                        var touchArea = new Rectangle((int)position.X, (int)position.Y, 1, 1);
                        var answerOne =
                            new Rectangle((int)answerOnePosition.X, (int)answerOnePosition.Y, texture.Width, texture.Height);
                        if (touchArea.Intersects(answerOne))
                        {
                            isValidInput = true;
                        }

                        var answerTwo =
                            new Rectangle((int)answerTwoPosition.X, (int)answerTwoPosition.Y, texture.Width, texture.Height);
                        if (touchArea.Intersects(answerTwo))
                        {
                            isValidInput = true;
                        }
                        var answerThree =
                            new Rectangle((int)answerThreePosition.X, (int)answerThreePosition.Y, texture.Width, texture.Height);
                        if (touchArea.Intersects(answerThree))
                        {
                            isValidInput = true;
                        }
                        var answerFour =
                            new Rectangle((int)answerFourPosition.X, (int)answerFourPosition.Y, texture.Width, texture.Height);
                        if (touchArea.Intersects(answerFour))
                        {
                            isValidInput = true;
                        }
                    }
                }
            }
            return isValidInput;
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            // The clear is only seen where the background texture does not cover the screen.
            _graphicsDevice.Clear(Color.CornflowerBlue);
            spriteBatch.Begin();

            //Loads background image
            spriteBatch.Draw(_background, new Vector2(0, 0), Color.White);

            //Draws Score, level and lives buttons
            spriteBatch.Draw(_scoreTexture, _scorePosition, Color.White);
            // Draw order sets layering: background, then status panels, question, player and
            // coins, each later item painted over earlier ones.
            spriteBatch.Draw(_livesTexture, _livesPosition, Color.White);
            spriteBatch.Draw(_levelTexture, _levelPosition, Color.White);


            //get the current question from the list of questions and draw it
            if (_question != null)
            {
                // _question is null after the last question or for an empty list, so nothing is
                // drawn then.
                _question.Draw(spriteBatch);
            }

            // draw the character
             if (_player != null)
            {
                _player.Draw(spriteBatch);
            }

            //Draws Coins
            foreach (Sprite sprite in _coinssprites)
            {
                // Coins that flagged themselves removed are skipped here, even before PopBonus has
                // taken them out of the list.
                if (!sprite.isRemoved)
                    sprite.Draw(spriteBatch);
            }

            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // Time accumulates every frame, including before the first answer, so on the first
            // question _timer counts from when the state started updating.
            _timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // get the current state of the touch panel
            TouchCollection touchCollection = TouchPanel.GetState();

            // The constructor builds no question, so one is built here while the first question is
            // still pending, giving _question a value before input is checked.
            if (_currentQuestion == 0)
            {
                _question = AddQuestion(_questionList, texture, questionFont, answerFont, questionPosition, answerOnePosition,
                           answerTwoPosition, answerThreePosition, answerFourPosition);
            }

            // make sure the question is vaild and the user did click the screen...
            if (_question != null && touchCollection.Count > 0)
            {
                // Only the first touch's state is checked, and only its initial Pressed frame
                // counts. Holding a finger down therefore gives one answer, not one per frame.
                if (touchCollection[0].State == TouchLocationState.Pressed)
                {
                    if (CheckValidUserInput(texture, answerOnePosition, answerTwoPosition, answerThreePosition, answerFourPosition, touchCollection))
                    {
                        //check the user answer is correct or wrong
                        if (CheckUserInput(texture, answerOnePosition, answerTwoPosition, answerThreePosition, answerFourPosition,
                     touchCollection, _question._correctAnswer))
                        {
                            // Stopping before playing restarts the sound from the beginning when
                            // the previous answer's sound is still running.
                            StopCorrectMusic();
                            PlayCorrectMusic();
                            // A correct answer is worth 2 points. SetBonus may add 5 more, so a
                            // fast correct answer adds 7 in total.
                            _score = _score + 2;
                            _player._score = _score;

                            // This must run before _timer is reset below, because it judges speed
                            // by the time taken on the question just answered.
                            SetBonus(_questionTime, _timer);
                            // Moving the index and rebuilding the question happens for right and
                            // wrong answers alike, so every question is asked exactly once per
                            // paper.
                            _currentQuestion++;
                            _question = AddQuestion(_questionList,
                                texture, questionFont, answerFont, questionPosition, answerOnePosition, answerTwoPosition,
                                answerThreePosition, answerFourPosition);
                            _timer = 0;
                        }
                        else
                        {
                            StopIncorrectMusic();
                            PlayIncorrectMusic();

                            // A wrong answer costs one life and is not repeated. The lives check
                            // further down ends the game in this same frame once the count reaches
                            // 0.
                            _lives--;
                            _player._lives = _lives;
                            _currentQuestion++;
                            _question = AddQuestion(_questionList,
                                texture, questionFont, answerFont, questionPosition, answerOnePosition, answerTwoPosition,
                                answerThreePosition, answerFourPosition);
                            _timer = 0;
                        }
                    }
                }
            }
            // Coin animations advance every frame whether or not there was input.
            PopBonus(gameTime);

            if (_lives == 0)
            {
                // The return stops this frame here, so no paper-completion save happens after game
                // over.
                _game.ChangeState(new GameOverState(_game, _graphicsDevice, _content));
                return;
            }

            // The saved completed flag sends the player to the completion screen as soon as this
            // state updates.
            if (_completed == 1)
            {
                _game.ChangeState(new GameCompletedState(_game,_graphicsDevice,_content));
            }

            // Reaching the worksheet numbered Constants.FreePapers while the saved _active flag is
            // 0 diverts to the purchase screen.
            if (_currentWorksheet == Constants.FreePapers && _active == 0)
            {
                _game.ChangeState(new BuyGameState(_game, _graphicsDevice, _content));
            }

            // True once _currentQuestion has moved past the last index; with an empty question
            // list it is already true on the first frame.
            if (_currentQuestion > _questionList.Count - 1)
            {
                //If complet level and paper then save game and move to level completed screen.
                if (_level == Constants.TotalLevels && _currentWorksheet == Constants.TotalPapers)
                {
                    // The loaded GameData object itself is modified, so any saved fields not set
                    // here keep their loaded values when it is saved again.
                    var data = gameDataManager.GameData;
                    data.Score = _score;
                    data.Level = _level;
                    data.Active = _active;
                    // Completed=1 is what sends later GameState instances straight to the
                    // completed screen through the check above.
                    data.Completed = 1;
                    data.CurrentWorkSheet = _currentWorksheet;
                    data.Medal = Constants.TotalLevels;
                    GameDataManager.Save(new GameDataManager(data));
                    _game.ChangeState(new GameCompletedState(_game, _graphicsDevice, _content));
                }
                else if (_currentWorksheet == Constants.TotalPapers)
                {
                    // Finishing the last paper of a level below Constants.TotalLevels records that
                    // level as the medal and moves to worksheet 1 of the next level. For example,
                    // finishing the last paper on level 1 saves Medal 1, Level 2 and
                    // CurrentWorkSheet 1. If the level is already above TotalLevels, the medal
                    // stays 0 and level and worksheet are saved unchanged.
                    int medal = 0;
                    if (_level < Constants.TotalLevels)
                    {
                        medal = _level;
                        _level++;
                        _currentWorksheet = 1;
                    }
                    var data = gameDataManager.GameData;
                    data.Score = _score;
                    data.Level = _level;
                    data.CurrentWorkSheet = _currentWorksheet;
                    data.Medal = medal;
                    GameDataManager.Save(new GameDataManager(data));
                    _game.ChangeState(new LevelCompletedState(_game, _graphicsDevice, _content));
                }
                else
                {
                    // A paper before the last one just moves to the next worksheet, for example
                    // worksheet 3 becomes 4. A worksheet number above Constants.TotalPapers wraps
                    // to worksheet 1 of the next level.
                    if (_currentWorksheet < Constants.TotalPapers)
                    {
                        _currentWorksheet++;
                    }
                    else
                    {
                        _currentWorksheet = 1;
                        _level++;
                    }
                    var data = gameDataManager.GameData;
                    data.Score = _score;
                    data.Level = _level;
                    data.CurrentWorkSheet = _currentWorksheet;
                    // Medal is not set in this branch, so the value loaded at construction is
                    // saved back unchanged.
                    GameDataManager.Save(new GameDataManager(data));
                    _game.ChangeState(new PaperCompletedState(_game, _graphicsDevice, _content));
                }
            }
        }

        /// <summary>
        /// Every coin is updated first, then flagged coins are removed in a separate pass, because
        /// removing items from a List inside its own foreach throws.
        /// </summary>
        void PopBonus(GameTime gt)
        {
            foreach (Sprite sprite in _coinssprites)
                sprite.Update(gt, _coinssprites);
            for (int i = 0; i < _coinssprites.Count; i++)
            {
                if (_coinssprites[i].isRemoved)
                {
                    _coinssprites.RemoveAt(i);
                    // Stepping the index back after RemoveAt keeps the item that shifted into slot
                    // i from being skipped.
                    i--;
                }
            }
        }

        void SetBonus(int timeForOneQuestion, float elapsedTime)
        {
            // Integer division halves the allowed time, rounding down. With 4 seconds per question
            // an answer under 2 seconds earns the bonus, with 10 seconds the limit is 5, and with
            // an odd time such as 5 the limit is 2.
            if (elapsedTime < timeForOneQuestion / 2)
            {
                PlayBonusMusic();
                // Each bonus creates a new coin sprite at a fixed spot; it stays in _coinssprites
                // until its own update flags it removed.
                var bonus = new Sprite(_goldanimations)
                {
                    Position = new Vector2(80, 350),
                };
                _coinssprites.Add(bonus);
                _score = _score + 5;
                _player._score = _score;
            }
        }

        /// <summary>
        /// Reads Questions from Asset file with json format.
        /// {
        /// "Questions":[
        /// {"Q":"","A1":"","A2":"","A3":"","A4":"","CA"},
        /// {"Q":"","A1":"","A2":"","A3":"","A4":"","CA"},
        /// {"Q":"","A1":"","A2":"","A3":"","A4":"","CA"}]
        /// }
        /// </summary>
        /// <param name="worksheet"></param>
        public void ReadQuestions(int worksheet)
        {

            // The worksheet number selects the file, for example worksheet 3 opens
            // Content/Papers/paper3.json; a missing file throws here from the constructor.
            using (Stream stream = TitleContainer.OpenStream($"Content/Papers/paper{worksheet}.json"))
            {
                // The file is decoded as UTF-16 (Encoding.Unicode), so its text must be saved in
                // that encoding unless a byte order mark says otherwise.
                using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.Unicode))
                {
                    var json = reader.ReadToEnd();
                    // The anonymous object only supplies the shape for Json.NET: a root object
                    // whose Questions array maps to GanithaPoddaQuestion items.
                    var anonymousDictionary = new
                    {
                        Questions = new List<GanithaPoddaQuestion>()
                    };
                    var questions = JsonConvert.DeserializeAnonymousType(json, anonymousDictionary);
                    // The collection is replaced, not appended to, so only the requested
                    // worksheet's questions remain.
                    _questionList = new ObservableCollection<GanithaPoddaQuestion>(questions.Questions);
                }
            }
        }

        /// <summary>
        /// Level 1 gives 3 lives, level 2 gives 2, and any other value, including 0 or negative,
        /// gives 1.
        /// </summary>
        private int GetLives(int level)
        {
            if (level == 1)
            {
                return 3;
            }
            else if (level == 2)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }

        private int QuestionTime( int worksheet)
        {
            // Entry n-1 is the per-question time in seconds for worksheet n, so worksheet 1 gets 4
            // and worksheet 10 gets 10.
            var time = new int[] {4,4,4,4,4,4,4,4,4,10,4,8,4,10,4,8,4,10,6,10,6,10,
            10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,
            10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10 };

            // A worksheet of 0 or one beyond the table's length throws IndexOutOfRangeException,
            // so saved worksheet numbers must stay within the table.
            return time[worksheet - 1];
        }
    }
}
