/*
 * Checks the buy screen that follows the last free worksheet, which appears only while the saved
 * data is not activated. No returns to the menu, and Yes asks the in-app billing service, whose
 * answer arrives on another thread. An unpaid answer shows a failure screen and saves nothing. A
 * paid one saves Active = 1 and keeps all other progress.
 */
using System.Threading;
using Ganitha_Podda_2D.Models;
using Ganitha_Podda_2D.States;
using Plugin.InAppBilling;
using Xunit;

namespace Ganitha_Podda_2D.Tests
{
    public class PurchaseTests
    {
        /// <summary>
        /// Progress ending on the last free worksheet with Active left unset, so Play leads to the
        /// buy screen.
        /// </summary>
        static readonly GameData FreeEnd = new GameData { CurrentWorkSheet = Constants.FreePapers, Level = 2, Score = 180, Medal = 1 };

        /// <summary>Menu, Play on the saved worksheet, and the frame that shows what follows.</summary>
        static void PlaySaved(GameData saved)
        {
            Play.Menu(saved);
            Play.Button(1);
            Play.Frame();
            Play.Frame();
        }

        /// <summary>Yes, then the billing service's answer, which comes off the game's thread.</summary>
        static State BuyAnswer()
        {
            Play.Button(1, actOnRelease: true);
            // Polls for up to 10 s for the requested state, since the billing answer is not
            // delivered within the button press.
            Assert.True(SpinWait.SpinUntil(() => Play.Next != null, 10000));
            return Play.Next;
        }

        [Fact]
        public void The_last_free_worksheet_opens_the_buy_screen_only_while_not_activated()
        {
            PlaySaved(FreeEnd);
            Assert.IsType<BuyGameState>(Play.Current);

            PlaySaved(new GameData { CurrentWorkSheet = Constants.FreePapers, Level = 1, Active = 1 });
            Assert.IsType<GameState>(Play.Current);
            Assert.Null(Play.Next);
        }

        [Fact]
        public void No_goes_to_the_menu()
        {
            PlaySaved(FreeEnd);
            Play.Button(2, actOnRelease: true);
            Assert.IsType<MenuState>(Play.Next);
        }

        [Fact]
        public void Yes_unpaid_says_activation_failed_then_the_menu_and_saves_nothing()
        {
            PlaySaved(FreeEnd);
            Assert.IsType<BuyFailedState>(BuyAnswer());
            Assert.Equal(0, Play.Saved.Active);

            Play.Frame();
            Play.Wait(2.1);
            Assert.IsType<MenuState>(Play.Next);
        }

        [Fact]
        public void Yes_paid_activates_the_game_keeping_the_progress_and_Play_opens_the_worksheet()
        {
            PlaySaved(FreeEnd);
            // The flag is cleared in finally so a failed assertion cannot leave later tests
            // paying.
            CrossInAppBilling.Current.PaymentAccepted = true;
            try
            {
                Assert.IsType<BuySucessState>(BuyAnswer());
            }
            finally
            {
                CrossInAppBilling.Current.PaymentAccepted = false;
            }
            var saved = Play.Saved;
            Assert.Equal((1, Constants.FreePapers, 2, 180, 1, 0), (saved.Active, saved.CurrentWorkSheet, saved.Level, saved.Score, saved.Medal, saved.Completed));

            Play.Frame();
            // The menu is requested just over two seconds after the success screen is entered.
            Play.Wait(2.1);
            Assert.IsType<MenuState>(Play.Next);
            Play.Frame();
            Play.Button(1);
            Play.Frame();
            Play.Frame();
            // Play from the menu reopens the last free worksheet, now without the buy screen.
            Assert.Equal(Constants.FreePapers, Play.Get<int>(Play.Current, "_currentWorksheet"));
        }
    }
}
