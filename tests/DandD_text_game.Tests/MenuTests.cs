/*
 * Menus and help are tested here. A null scenario runs the built game itself, while Title, Room
 * and RoomThenMain are scenarios that Pty.Main runs in a child process. customdifficulty and Help
 * read whole lines, so two Facts call them in this process through Capture, feeding answers and
 * then checking MainMenu and Game fields.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static DandD_text_game.Tests.Pty;

namespace DandD_text_game.Tests
{
    public class MenuTests
    {
        internal static void Title() => Game.Main();

        internal static void Room()
        {
            Lay(1, 0, 1, 1);
            Play();
        }

        internal static void RoomThenMain()
        {
            Room();
            Game.Main();
        }

        [Fact]
        public void The_game_starts_on_the_title_menu_and_Quit_ends_it()
        {
            // From Play, four Downs reach Quit, the fifth entry, and the game then exits with code
            // 0.
            var (screen, code) = Run(null, "~Quit:", Down, Down, Down, Down, Enter);

            foreach (string label in new[] { "Play:", "Options:", "Extended Mode:", "Extended Mode 2:", "Quit:" })
                Assert.Contains(label, screen);
            Assert.Equal(0, code);
        }

        [Fact]
        public void The_title_menu_wraps_both_ways_and_Enter_starts_the_pick()
        {
            // Down six times from Play wraps to Options; 0 backs out of it; Up twice from Options wraps to Quit.
            var (screen, code) = Run(null, "~Quit:", Down, Down, Down, Down, Down, Down, Enter, "~how many levels", "0\r",
                "~Quit:", Up, Up, Enter);

            Assert.DoesNotContain("Level:", screen);
            Assert.Equal(0, code);
        }

        [Fact]
        public void A_game_started_from_Options_has_the_levels_rooms_and_chances_chosen_there()
        {
            // The answers are 5, 100, 30 and 40. Five levels show as Level: 0/4 and are stored as
            // maxlevels 6.
            var (screen, _) = Run("MenuTests.Title", "~Quit:", Down, Enter, "~how many levels", "5\r", "~how many rooms", "100\r",
                "~chance of spawning potions", "30\r", "~chance of spawning enemies", "40\r", "~Level:", "p");

            Assert.Contains("The game will have 5 levels", screen);
            Assert.Contains("Level: 0/4", screen);
            Assert.Equal("6", State(screen, "levels"));
            Assert.Equal("100,100", State(screen, "rooms"));
            Assert.Equal("30,40", State(screen, "chances"));
        }

        [Fact]
        public void Play_from_the_menu_keeps_3_to_10_levels_after_an_Options_or_Extended_Mode_game()
        {
            // The title cursor starts on MainMenu.selection. After the Options game it is back on
            // Play, so Enter plays; Down, Down then reach Extended Mode (0/50), and Up, Up return
            // to Play.
            var (screen, _) = Run("MenuTests.Title", "~Quit:", Down, Enter, "~how many levels", "10\r", "~how many rooms", "100\r",
                "~chance of spawning potions", "30\r", "~chance of spawning enemies", "40\r", "~Level: 0/9", "o",
                "~Quit:", Enter, "~Level:", "o", "~Quit:", Down, Down, Enter, "~Level: 0/50", "o", "~Quit:", Up, Up, Enter, "~Level:", "p");

            var tops = Regex.Matches(screen, @"Level: 0/(\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToList();
            // The map is redrawn often, so runs of one top are collapsed; neighbouring games here
            // always have different tops.
            tops = tops.Where((t, i) => i == 0 || tops[i - 1] != t).ToList();
            Assert.Equal(4, tops.Count);
            Assert.Equal((9, 50), (tops[0], tops[2]));
            Assert.InRange(tops[1], 1, 7);
            Assert.InRange(tops[3], 1, 7);
            Assert.InRange(int.Parse(State(screen, "levels")), 3, 9);
        }

        [Fact]
        public void Options_asks_again_for_answers_it_cannot_take_and_backs_out_on_0_or_quit()
        {
            Game.menu = true;
            MainMenu.selection = 2;
            // Answering 0 at the first question backs out and leaves the selection alone.
            Capture("0\n", () => new MainMenu().customdifficulty());
            Assert.False(Game.menu);
            Assert.Equal(2, MainMenu.selection);

            Game.menu = true;
            Capture("5\n0\n", () => new MainMenu().customdifficulty());
            Assert.False(Game.menu);
            Assert.Equal((50, 500), (MainMenu.minrooms, MainMenu.maxrooms));

            // 11 levels, odd or out of range rooms and chances are asked again; 60 and 50 together ask both again.
            Game.menu = true;
            MainMenu.selection = 2;
            // 11 is over the level limit, 121 is odd, and 600, 48, 101 and -1 are out of range. 60
            // and 50 pass one by one but not together, so both are asked again, and 40 and 50 are
            // taken.
            string screen = Capture("11\n5\n121\n600\n48\n120\n101\n60\n-1\n50\n40\n50\n", () => new MainMenu().customdifficulty());
            // Five levels become 6 for both bounds, one more than typed.
            Assert.Equal((6, 6), (MainMenu.minlevels, MainMenu.maxlevels));
            Assert.Equal((120, 120), (MainMenu.minrooms, MainMenu.maxrooms));
            Assert.Equal((40, 50), (Game.potionchance, Game.enemychance));
            Assert.Equal(2, Regex.Matches(screen, "chance of spawning potions").Count);
            Assert.Equal(1, MainMenu.selection);
            Assert.True(Game.menu);

            Capture("5\n100\n30\nquit\n", () => new MainMenu().customdifficulty());
            // Quitting at the enemy question leaves both chances at 45, not the 30 typed.
            Assert.Equal((45, 45), (Game.potionchance, Game.enemychance));
            Assert.False(Game.menu);
        }

        [Fact]
        public void Help_shows_the_help_text_and_close_redraws_the_map()
        {
            var (screen, _) = Run("MenuTests.Room", "~Level:", "h", "~Enter 'close'", "close\r", "~Level:", "p");

            Assert.Contains("You are the ☻ simbol", screen);
            Assert.True(screen.LastIndexOf("Level: 0/2") > screen.IndexOf("simbol"));
            Assert.DoesNotContain("♦'s represent chests", screen);
        }

        [Fact]
        public void Help_has_the_inventory_chest_merchant_and_altar_lines_only_in_the_Extended_modes_and_shows_again_until_close()
        {
            Lay(4, 0, 1);
            // Help checks case: "Close" is refused and the text shows again before "close" closes
            // it.
            string screen = Capture("Close\nclose\n", MainMenu.Help);
            Assert.Equal(2, Regex.Matches(screen, "You are the ☻ simbol").Count);
            foreach (string line in new[] { "Pressing 'I' will open your inventory", "♦'s represent chests", "☺'s are merchants", "♀'s are altars" })
                Assert.Contains(line, screen);

            Lay(1, 0, 1);
            Assert.DoesNotContain("Pressing 'I'", Capture("close\n", MainMenu.Help));
        }

        [Fact]
        public void In_game_t_toggles_the_colours_o_returns_to_the_title_menu_and_p_quits()
        {
            // t before a move sets trippy. o opens the title menu, where the cursor is on Play
            // (selection 1); Enter starts a new game, which p quits.
            var (screen, code) = Run("MenuTests.RoomThenMain", "~Level:", "t", "d", "o", "~Quit:", Enter, "~Level:", "p");

            Assert.Equal("True", State(screen, "trippy", first: true));
            Assert.Contains("Quitting....", screen);
            Assert.Equal(0, code);
        }
    }
}
