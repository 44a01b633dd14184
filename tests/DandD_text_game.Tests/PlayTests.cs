/*
 * Movement, stairs, potions, fights, the dragon, death and traps are tested. Scenario methods lay
 * a row of tiles east of the start at x 10, z 10 with Lay, set player fields and call Play. Run
 * plays them in a child process, and State reads the final STATE line, whose row field lists the
 * tiles at z 10 to 15 on x 10. Some Facts call Potion, Player, SmallEnemy and BossEnemy members in
 * this process through Capture.
 */
using System.Text.RegularExpressions;
using Xunit;
using static DandD_text_game.Tests.Pty;

namespace DandD_text_game.Tests
{
    public class PlayTests
    {
        internal static void Room()
        {
            Lay(1, 0);
            // This builds a 5 by 6 floor of 1s, x 10 to 14 and z 10 to 15, with a blocking 12
            // inside at (11, 11).
            for (int x = 10; x <= 14; x++)
                for (int z = 10; z <= 15; z++)
                    Game.array[x, 0, z] = 1;
            Game.array[11, 0, 11] = 12;
            Play();
        }

        internal static void Stairs()
        {
            Lay(1, 0, 5);
            Game.array[10, 1, 10] = 6;
            Play();
        }

        internal static void Potion()
        {
            Lay(1, 0, 3);
            // Lowered health and stamina leave room for one potion of each, and the poison is
            // there for q to cure.
            Player.health = 85;
            Player.ispoisoned = true;
            Player.stamina = 80;
            Player.healthPotionAmount = Player.staminaPotionAmount = 1;
            Play();
        }

        internal static void Enemies()
        {
            // Floor cells separate a zombie (4), a spider (40) and a bat (400). Wisdom 51 lets the
            // player escape.
            Lay(1, 0, 1, 4, 1, 40, 1, 400);
            Player.wisdom = 51;
            Play();
        }

        internal static void TiredAndPoisoned()
        {
            Lay(1, 0, 1, 4, 1);
            Player.stamina = 0;
            Player.health = 50;
            Player.ispoisoned = true;
            Play();
        }

        internal static void Dragon()
        {
            // The dragon (7) sits on level 2, the top level of Lay's map. Wisdom 20 is the least
            // that lets the player fight it.
            Lay(1, 2, 1, 7);
            Player.wisdom = 20;
            Play();
            Game.Main();
        }

        internal static void Death()
        {
            Lay(3, 0, 1, 1);
            // Health 1 with poison means the first move's poison kills. The potions and the sword
            // show whether the new game resets them.
            Player.health = 1;
            Player.ispoisoned = true;
            Player.healthPotionAmount = Player.staminaPotionAmount = 2;
            Player.AquireItem("Sword", 5);
            Play();
            Game.Main();
        }

        internal static void DeathInFight()
        {
            Lay(3, 0, 1, 4);
            Player.health = 1;
            Player.wisdom = 51;
            Play();
            Game.Main();
        }

        internal static void Trap()
        {
            Lay(1, 0, 1, 10);
            Player.poisonresistance = 100;
            Play();
        }

        internal static void WiseTrap()
        {
            Lay(1, 0, 1, 10);
            Player.wisdom = 100;
            Play();
        }

        [Fact]
        public void Keys_and_arrows_move_one_cell_onto_the_floor_and_not_into_walls()
        {
            // Traced from (10, 10): d, Right, d, Right reach z 14; a, Left go back to z 12; s,
            // Down, s go to x 13; w, Up return to x 11. a is blocked by the 12 at (11, 11). w
            // reaches x 10, the next w hits wall, and x is invalid. That leaves (10, 12).
            var (screen, _) = Run("PlayTests.Room", "~Level:", "d", Right, "d", Right, "a", Left, "s", Down, "s", "w", Up,
                "a", "w", "w", "x", "p");

            Assert.Equal(("10", "12"), (State(screen, "x"), State(screen, "z")));
            Assert.Contains("Invalid input, type 'H' for help", screen);
        }

        [Fact]
        public void F_on_stairs_up_and_space_on_stairs_down_change_the_level()
        {
            var (screen, _) = Run("PlayTests.Stairs", "~Level:", "f", "~You are now on level 1.", " ", "~You are now on level 0.", "p");

            Assert.Contains("Level: 1/2", screen);
            Assert.Equal("0", State(screen, "y"));
        }

        [Fact]
        public void F_picks_up_potions_q_drinks_health_and_cures_poison_and_e_drinks_stamina()
        {
            var (screen, _) = Run("PlayTests.Potion", "~Level:", "q", "e", "f", "~You've found", "p");

            var found = Regex.Match(screen, @"You've found (\d) (health|stamina) potions");
            Assert.True(found.Success);
            string count = found.Groups[1].Value;
            // Only the found kind is nonzero, because q and e emptied both before f. For example,
            // 2 health potions give 2,0.
            Assert.Equal(found.Groups[2].Value == "health" ? count + ",0" : "0," + count, State(screen, "potions"));
            Assert.InRange(int.Parse(count), 1, 3);
            Assert.Equal("2,0,0,0,0,0", State(screen, "row"));
            // q takes health from 85 to 95 and cures the poison; e takes stamina from 80 to 90.
            Assert.Equal(("95", "False", "90"), (State(screen, "health"), State(screen, "poisoned"), State(screen, "stamina")));
        }

        [Fact]
        public void Potions_stop_at_20_carried_and_are_not_drunk_when_there_are_none_or_at_the_maximum()
        {
            Lay(1, 0, 3);
            Player.healthPotionAmount = 15;
            Player.staminaPotionAmount = 5;
            // 15 and 5 make 20 carried, so the pickup is refused and the potion stays on its cell.
            Assert.Contains("You cannot carry any more potions.", Capture("", () => new Potion().pickUpPotion()));
            Assert.Equal((3, 15, 5), (Game.array[10, 0, 10], Player.healthPotionAmount, Player.staminaPotionAmount));

            var player = new Player();
            Player.ispoisoned = false;
            Player.health = Player.maxhealth = Player.stamina = Player.maxstamina = 100;
            Assert.Contains("You health is at maximum", Capture("", player.ConsumeHealthPotion));
            Assert.Contains("Your stamina is at maximum", Capture("", player.ConsumeStaminaPotion));
            Assert.Equal((15, 5), (Player.healthPotionAmount, Player.staminaPotionAmount));

            Player.health = Player.stamina = 95;
            player.ConsumeHealthPotion();
            player.ConsumeStaminaPotion();
            // At 95 of 100, each potion stops at the maximum, and one of each is used.
            Assert.Equal((100, 100, 14, 4), (Player.health, Player.stamina, Player.healthPotionAmount, Player.staminaPotionAmount));

            Player.health = 50;
            Player.healthPotionAmount = Player.staminaPotionAmount = 0;
            Assert.Contains("You dont have any health potions", Capture("", player.ConsumeHealthPotion));
            Assert.Contains("You dont have any stamina potions", Capture("", player.ConsumeStaminaPotion));
            Assert.Equal(50, Player.health);
        }

        [Fact]
        public void Stepping_on_an_enemy_starts_a_fight_that_1_escapes_and_2_fights_and_a_beaten_enemy_gives_wisdom()
        {
            var (screen, _) = Run("PlayTests.Enemies", "~Level:", "d", "~press 1 to escape", "1\r", "~You escape", "d", "d",
                "~press 1 to escape", "2\r", "d", "d", "~press 1 to escape", "2\r", "p");

            foreach (string enemy in new[] { "zombie", "Spider", "bat" })
                Assert.Contains("You are getting attacked by a " + enemy + ".", screen);
            // The zombie the player escaped from stays 4, while the beaten spider and bat read 2.
            // Each win gives 5 wisdom: 51 + 5 + 5 = 61.
            Assert.Equal("1,4,1,2,1,2", State(screen, "row"));
            Assert.Equal("61", State(screen, "wisdom"));

            Lay(1, 0, 4);
            Player.health = 1;
            // An enemy with 1 health dies before it strikes, so the player at 1 health survives
            // and the enemy's cell turns 2.
            string fight = Capture("", () => new SmallEnemy { enemyHealth = 1 }.fight());
            Assert.DoesNotContain("Enemy deals", fight);
            Assert.DoesNotContain("The enemy attack missed you.", fight);
            Assert.Equal(2, Game.array[10, 0, 10]);
        }

        [Fact]
        public void Escape_or_fight_takes_only_1_or_2_and_an_enemy_that_cannot_be_escaped_is_fought()
        {
            Lay(1, 0, 4);
            Player.wisdom = 51;
            // 3 is refused with a prompt and read again; 1 then escapes, leaving the enemy's 4 in
            // place.
            string screen = Capture("3\n1\n", () => new SmallEnemy().Attack());
            Assert.Contains("Please enter 1 or 2.", screen);
            Assert.Contains("You escape the monster!", screen);
            Assert.Equal(4, Game.array[10, 0, 10]);

            Player.wisdom = 0;
            Player.health = 100;
            screen = Capture("", () => new SmallEnemy().Attack());
            Assert.Contains("You can't escape.", screen);
            // With wisdom 0 the fight is forced. Winning leaves a 2 and raises wisdom from 0 to 5.
            Assert.Equal((2, 5), (Game.array[10, 0, 10], Player.wisdom));
        }

        [Fact]
        public void A_spider_can_poison_and_a_bat_can_bite_stamina_away()
        {
            // Huge player health and an enemy with 300 health keep the fight going for many
            // rounds, so the poison and bite effects are expected to show.
            Player.health = Player.maxhealth = 10000;
            Player.ispoisoned = false;
            Player.poisonresistance = -1;
            Lay(3, 0, 40);
            Assert.Contains("You were poisoned by the spider.", Capture("", () => new SmallEnemy { enemyHealth = 300 }.fight()));
            Assert.True(Player.ispoisoned);

            Lay(3, 0, 400);
            Player.attack = 0;
            Assert.Contains("The bite from the bat reduced your stamina.", Capture("", () => new SmallEnemy { enemyHealth = 300 }.fight()));
        }

        [Fact]
        public void Without_stamina_an_enemy_cannot_be_engaged_and_poison_costs_1_health_a_turn()
        {
            var (screen, _) = Run("PlayTests.TiredAndPoisoned", "~Level:", "d", "~You need stamina engage this enemy.", "d", "p");

            // The player stays on the start, so the enemy's 4 is untouched and no cell turns 2.
            Assert.Equal("1,4,1,0,0,0", State(screen, "row"));
            // 47 is 50 after three poison losses of 1.
            Assert.Equal("47", State(screen, "health"));
        }

        [Fact]
        public void The_dragon_is_fought_with_2_and_the_victory_leads_back_to_the_title_menu()
        {
            // After the win, Enter leads to the title menu. From Play (selection 1), Up wraps to
            // Quit, giving exit code 0.
            var (screen, code) = Run("PlayTests.Dragon", "~Level:", "d", "~Press 2 to fight", "2\r", "~YOU DEFEATED THE DRAGON", "\r",
                "~Quit:", Up, Enter);

            Assert.Equal(0, code);

            Lay(1, 2, 7);
            Player.wisdom = 20;
            Player.health = 1;
            // A dragon with 1 health falls before it deals damage, so the player at 1 health wins.
            string fight = Capture("\n", () => new BossEnemy { enemyHealth = 1 }.fight());
            Assert.Contains("YOU DEFEATED THE DRAGON", fight);
            Assert.DoesNotContain("Dragon deals", fight);

            Player.wisdom = 20;
            Player.health = 1;
            fight = Capture("\n", () => new BossEnemy { enemyHealth = 1000 }.fight());
            Assert.Single(Regex.Matches(fight, "ANNOUNCE YOUR DEATH"));
            Assert.DoesNotContain("YOU DEFEATED THE DRAGON", fight);
        }

        [Fact]
        public void Below_20_wisdom_the_player_runs_from_the_dragon_and_1_escapes_it()
        {
            Lay(1, 2, 7);
            Player.wisdom = 19;
            Assert.Contains("You chose to run away.", Capture("", () => new BossEnemy().attackPlayer()));

            Player.wisdom = 20;
            Assert.Contains("You escaped the monster!", Capture("1\n", () => new BossEnemy().attackPlayer()));
        }

        [Fact]
        public void Death_shows_the_death_screen_and_Enter_leads_to_the_title_menu_and_a_fresh_player()
        {
            // Poison takes the last health on the first move. After Enter the cursor is on
            // Extended Mode (selection 3), so Up, Up reach Play for a fresh game.
            var (screen, _) = Run("PlayTests.Death", "~Level:", "d", "~ANNOUNCE YOUR DEATH", "\r", "~Quit:", Up, Up, Enter,
                "~Level:", "p");

            // The first STATE line belongs to the dead player; the last, from the new game, shows
            // a full reset.
            Assert.Equal("0", State(screen, "health", first: true));
            Assert.Equal(("100", "0,0", ""), (State(screen, "health"), State(screen, "potions"), State(screen, "items")));
        }

        [Fact]
        public void A_player_killed_in_a_fight_sees_one_death_screen_and_goes_back_to_the_title_menu()
        {
            // From Extended Mode (selection 3), Down, Down reach Quit, so the process ends without
            // p.
            var (screen, code) = Run("PlayTests.DeathInFight", "~Level:", "d", "~press 1 to escape", "2\r", "~ANNOUNCE YOUR DEATH", "\r",
                "~Quit:", Down, Down, Enter);

            Assert.Single(Regex.Matches(screen, "ANNOUNCE YOUR DEATH"));
            Assert.Equal(0, code);
        }

        [Fact]
        public void A_trap_costs_20_health_and_at_100_wisdom_is_deactivated_instead()
        {
            var (screen, _) = Run("PlayTests.Trap", "~Level:", "d", "~You accidently set off a trap.", "p");
            // 100 less the trap's 20 is 80, and the trap cell turns 2 either way.
            Assert.Equal(("80", "1,2,0,0,0,0"), (State(screen, "health"), State(screen, "row")));

            (screen, _) = Run("PlayTests.WiseTrap", "~Level:", "d", "~You deactivate the trap.", "p");
            Assert.Equal(("100", "1,2,0,0,0,0"), (State(screen, "health"), State(screen, "row")));
        }
    }
}
