/*
 * Plays worksheets through the Play helper from given saved progress, reading private fields of
 * the current state by name to check the question, score, lives and level. The helpers open the
 * saved worksheet and answer the current question right or wrong using its marked answer. The
 * facts cover scoring by answer speed and losing lives, as well as finishing a worksheet, a level
 * and the game. They also cover the high score cups, and every paper's marked answer is checked
 * against the true result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Ganitha_Podda_2D.Models;
using Ganitha_Podda_2D.States;
using Microsoft.Xna.Framework.Audio;
using Newtonsoft.Json.Linq;
using Xunit;
using Sprite = Ganitha_Podda_2D.Sprites.Sprite;

namespace Ganitha_Podda_2D.Tests
{
    public class WorksheetTests
    {
        /// <summary>
        /// Saved progress on the given worksheet; the defaults give level 1, no score and no medal.
        /// </summary>
        static GameData Progress(int worksheet, int level = 1, int score = 0, int medal = 0) =>
            new GameData { CurrentWorkSheet = worksheet, Level = level, Score = score, Medal = medal };

        /// <summary>Menu, Play, and the worksheet's first frame.</summary>
        static GameState Open(GameData saved)
        {
            Play.Menu(saved);
            Play.Button(1);
            Play.Frame();
            return (GameState)Play.Current;
        }

        static GameQuestion Question => Play.Get<GameQuestion>(Play.Current, "_question");

        static Player Hud => Play.Get<Player>(Play.Current, "_player");

        static void Right() => Play.Answer(Question._correctAnswer);

        /// <summary>
        /// Maps answers 1, 2, 3, 4 to 2, 3, 4, 1, so the tap is always a different but still valid
        /// answer.
        /// </summary>
        static void Wrong() => Play.Answer(Question._correctAnswer % 4 + 1);

        [Fact]
        public void Play_opens_the_saved_worksheet_with_the_lives_of_the_saved_level()
        {
            Open(Progress(5, level: 2, score: 40));
            var paper = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Content/Papers/paper5.json")));
            Assert.Equal((string)paper["Questions"][0]["Q"], Question._questionText);
            Assert.Equal(SoundState.Stopped, Play.Game._titleInstance.State);
            // Level 2 starts with two lives and keeps the saved score of 40.
            Assert.Equal((40, 2, 2), (Hud._score, Hud._lives, Hud._level));
        }

        [Fact]
        public void A_quick_correct_tap_adds_seven_with_a_rising_gold_coin_and_a_slow_one_adds_two()
        {
            Open(null);
            Right();
            var coin = Assert.Single(Play.Get<List<Sprite>>(Play.Current, "_coinssprites"));
            Assert.Equal(7, Hud._score);
            Play.Frame();
            // The coin's smaller Y after one frame is how the test sees it rising.
            Assert.True(coin.Position.Y < 350);

            // Over half of worksheet 1's 4 s per question; the coin's second is over too.
            Play.Wait(3);
            Right();
            // 7 + 2 = 9: the slow answer adds only two and leaves no coin.
            Assert.Equal(9, Hud._score);
            Assert.Empty(Play.Get<List<Sprite>>(Play.Current, "_coinssprites"));
        }

        [Fact]
        public void A_wrong_tap_costs_a_life_and_the_next_question_comes()
        {
            Open(Progress(1, score: 6));
            var first = Question;
            Wrong();
            // The score stays at 6 and the one lost life leaves two.
            Assert.Equal((6, 2), (Hud._score, Hud._lives));
            Assert.NotSame(first, Question);
        }

        [Fact]
        public void A_finished_worksheet_is_saved_and_the_next_one_starts_after_four_seconds()
        {
            Open(Progress(3, score: 10));
            for (var question = 0; question < 5; question++)
                Right();
            Assert.IsType<PaperCompletedState>(Play.Next);
            // Five quick answers add 5 x 7 = 35 to 10, giving 45, and the saved worksheet moves on
            // to 4 in the same level.
            Assert.Equal((4, 45, 1), (Play.Saved.CurrentWorkSheet, Play.Saved.Score, Play.Saved.Level));

            Play.Frame();
            Play.Wait(4.1);
            Play.Frame();
            Assert.Equal(4, Play.Get<int>(Play.Current, "_currentWorksheet"));
        }

        [Fact]
        public void Losing_the_last_life_on_the_last_question_is_game_over_then_the_menu_and_nothing_is_saved()
        {
            Open(Progress(7, score: 30));
            Right();
            Right();
            // Two right and three wrong answers use the worksheet's five questions and end on the
            // last life.
            Wrong();
            Wrong();
            Wrong();
            Assert.IsType<GameOverState>(Play.Next);
            Play.Frame();
            Play.Wait(5.1);
            Assert.IsType<MenuState>(Play.Next);
            // The saved progress still holds the worksheet and score it was opened with.
            Assert.Equal((7, 30), (Play.Saved.CurrentWorkSheet, Play.Saved.Score));
        }

        [Fact]
        public void Finishing_worksheet_60_of_a_level_saves_the_next_level_with_its_medal_and_Next_opens_it()
        {
            Open(Progress(Constants.TotalPapers, level: 1, score: 100));
            for (var question = 0; question < 5; question++)
                Right();
            Assert.IsType<LevelCompletedState>(Play.Next);
            var saved = Play.Saved;
            // Worksheet 60 of level 1 saves level 2, worksheet 1, medal 1 and a score of 100 + 35
            // = 135.
            Assert.Equal((2, 1, 1, 135), (saved.Level, saved.CurrentWorkSheet, saved.Medal, saved.Score));

            Play.Frame();
            Play.Button(2);
            Assert.IsType<MenuState>(Play.Next);
            Play.Game.ChangeState(null);
            // Play on the menu then opens level 2 at worksheet 1 from the saved progress.
            Play.Button(1);
            Play.Frame();
            Assert.Equal((2, 1), (Play.Get<int>(Play.Current, "_level"), Play.Get<int>(Play.Current, "_currentWorksheet")));
        }

        [Fact]
        public void Finishing_the_last_level_completes_the_game_until_Reset()
        {
            Open(Progress(Constants.TotalPapers, level: Constants.TotalLevels, score: 300, medal: 2));
            for (var question = 0; question < 5; question++)
                Right();
            Assert.IsType<GameCompletedState>(Play.Next);
            // Completing the last level marks the game completed and raises the medal from 2 to 3.
            Assert.Equal((1, 3), (Play.Saved.Completed, Play.Saved.Medal));

            Play.Frame();
            Play.Button(2, actOnRelease: true);
            Assert.IsType<MenuState>(Play.Next);
            Play.Frame();
            Play.Button(1);
            Play.Frame();
            // While Completed is saved, Play from the menu goes to the completed screen instead of
            // a worksheet.
            Assert.IsType<GameCompletedState>(Play.Next);

            Play.Frame();
            Play.Button(1, actOnRelease: true);
            Assert.IsType<MenuState>(Play.Next);
            var saved = Play.Saved;
            // Button 1 here resets everything to worksheet 1 of level 1 with no medal or score.
            Assert.Equal((0, 1, 1, 0, 0), (saved.Completed, saved.CurrentWorkSheet, saved.Level, saved.Medal, saved.Score));
        }

        [Fact]
        public void High_score_shows_the_cup_of_the_saved_medal_and_Play_again_opens_the_worksheet()
        {
            // Medal 1 shows the silver cup, while medals 2 and 3 both show the gold cup.
            foreach (var (medal, cup) in new[] { (1, "Buttons/silvercup"), (2, "Buttons/goldcup"), (3, "Buttons/goldcup") })
            {
                Play.Menu(Progress(12, score: 250, medal: medal));
                Play.Button(2);
                Play.Frame();
                var highScore = (HighScoreState)Play.Current;
                Assert.Equal((250, cup), (highScore._score, highScore._medal.Name));
            }
            // Play again on the last loop's screen opens its saved worksheet, 12.
            Play.Button(1);
            Play.Frame();
            Assert.Equal(12, Play.Get<int>(Play.Current, "_currentWorksheet"));
        }

        [Fact]
        public void Every_paper_loads_with_four_different_answers_and_the_right_one_marked()
        {
            var state = Open(null);
            for (var paper = 1; paper <= Constants.TotalPapers; paper++)
            {
                state.ReadQuestions(paper);
                var questions = Play.Get<ObservableCollection<GanithaPoddaQuestion>>(state, "_questionList");
                Assert.NotEmpty(questions);
                foreach (var question in questions)
                {
                    var answers = new[] { question.A1, question.A2, question.A3, question.A4 };
                    Assert.Equal(4, answers.Distinct().Count());
                    var terms = question.Q.Split(' ');
                    // Each question reads as "a op b" split on spaces, so "6 x 7" gives a = 6, b =
                    // 7 and 42; any other operator is taken as integer division.
                    int a = int.Parse(terms[0]), b = int.Parse(terms[2]);
                    var result = terms[1] switch { "+" => a + b, "-" => a - b, "x" => a * b, _ => a / b };
                    // CA counts answers from 1, so it indexes the array at CA - 1.
                    Assert.Equal(result.ToString(), answers[question.CA - 1]);
                }
            }
        }
    }
}
