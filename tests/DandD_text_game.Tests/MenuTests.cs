using Xunit;
using static DandD_text_game.Tests.Pty;

namespace DandD_text_game.Tests
{
    public class MenuTests
    {
        [Fact]
        public void The_game_starts_on_the_title_menu_and_Quit_ends_it()
        {
            var (screen, code) = Run(null, "~Quit:", Down, Down, Down, Down, Enter);

            foreach (string label in new[] { "Play:", "Options:", "Extended Mode:", "Extended Mode 2:", "Quit:" })
                Assert.Contains(label, screen);
            Assert.Equal(0, code);
        }
    }
}
