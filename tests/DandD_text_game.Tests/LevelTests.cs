/*
 * Level generation and map helpers are checked in this process. Generate sets the MainMenu size
 * and mode fields and runs a generator through Capture with no input; Cells and Count then scan
 * Game.array for tile codes. Other Facts draw a laid map, run CellularAutomata on a hand-made
 * grid, or call areaclear and IsOdd directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static DandD_text_game.Tests.Pty;

namespace DandD_text_game.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Returns every (x, z) on level y that holds the given tile, over the whole xmax by zmax
        /// grid.
        /// </summary>
        static IEnumerable<(int X, int Z)> Cells(int y, int tile) =>
            from x in Enumerable.Range(0, MainMenu.xmax) from z in Enumerable.Range(0, MainMenu.zmax)
            where Game.array[x, y, z] == tile select (x, z);

        /// <summary>
        /// Only levels 0 to maxlevels - 2 are counted; with maxlevels 52 that is the 51 levels 0 to
        /// 50.
        /// </summary>
        static int Count(int tile) => Enumerable.Range(0, MainMenu.maxlevels - 1).Sum(y => Cells(y, tile).Count());

        // Every level but the top one has one stairs up, standing under the stairs down of the level above; the top one has the dragon.
        static void AssertStairsAndDragon()
        {
            int top = MainMenu.maxlevels - 2;
            for (int y = 0; y < top; y++)
            {
                var (x, z) = Assert.Single(Cells(y, 5));
                Assert.Equal(6, Game.array[x, y + 1, z]);
            }
            Assert.Single(Cells(top, 7));
        }

        static void Generate(int selection, int levels, Action<Game> generate)
        {
            MainMenu.selection = selection;
            MainMenu.minlevels = levels;
            // For Play, 10 is only a ceiling that GenerateLevel lowers; the other modes keep the
            // count as given.
            MainMenu.maxlevels = selection == 1 ? 10 : levels;
            MainMenu.minrooms = 50;
            MainMenu.maxrooms = 500;
            Capture("", () => generate(new Game()));
        }

        [Fact]
        public void Play_makes_3_to_10_levels_from_a_start_room_at_the_centre_with_stairs_and_a_dragon_on_top()
        {
            Generate(1, 3, g => g.GenerateLevel());

            // maxlevels of 3 to 9 puts the top level, maxlevels - 2, at 1 to 7.
            Assert.InRange(MainMenu.maxlevels, 3, 9);
            Assert.Equal(1, Game.array[MainMenu.xmax / 2, 0, MainMenu.zmax / 2]);
            AssertStairsAndDragon();
        }

        [Fact]
        public void Extended_Mode_makes_51_levels_with_merchants_shrines_levers_chests_traps_and_hidden_rooms_and_shows_defence_attack_and_gold()
        {
            Generate(3, 52, g => g.GenerateLevel());

            Assert.Equal(52, MainMenu.maxlevels);
            // The merchant, shrine, lever, chest, trap and hidden-room codes must each occur
            // somewhere.
            foreach (int tile in new[] { 9, 90, 900, 8, 10, 11 })
                Assert.True(Count(tile) > 0, "no tile " + tile);
            AssertStairsAndDragon();
            Player.positiony = 0;
            string panel = Capture("", Game.drawlevel);
            foreach (string line in new[] { "Defence:", "Attack:", "Gold:" })
                Assert.Contains(line, panel);
        }

        [Fact]
        public void Extended_Mode_2_makes_51_cave_levels_with_stairs_a_dragon_and_a_walkable_start()
        {
            Generate(4, 52, g => g.GenerateCaveLevel());

            AssertStairsAndDragon();
            Assert.True(Count(9) + Count(90) + Count(900) + Count(8) > 0);
            // Tiles 0 and 12 both stop movement, so the start cell must be neither.
            Assert.DoesNotContain(Game.array[Game.startpointx, 0, Game.startpointz], new[] { 0, 12 });
        }

        [Fact]
        public void Play_outside_the_Extended_modes_has_no_merchants_chests_or_traps_and_no_defence_on_the_panel()
        {
            Generate(1, 3, g => g.GenerateLevel());

            Assert.Equal(0, Count(9) + Count(90) + Count(900) + Count(8) + Count(10) + Count(11));
            Player.positiony = 0;
            Assert.DoesNotContain("Defence:", Capture("", Game.drawlevel));
        }

        [Fact]
        public void The_map_draws_the_player_stairs_chest_merchant_shrine_and_lever_as_glyphs_in_rows_of_one_length()
        {
            Lay(3, 0, 2, 5, 6, 8, 9, 90, 900);

            string map = Capture("", Game.drawlevel);

            Assert.Contains("☻↑↓♦☺♀↔", map);
            // The only control character allowed is \n, so a stray \r or escape code fails.
            Assert.DoesNotMatch(@"[\x00-\x09\x0b-\x1f]", map);
            var rows = map.Split('\n').Where(r => r.StartsWith("║")).Select(r => r.Count(c => !char.IsControl(c))).Distinct();
            // Every bordered row must have the same count of printable characters, zmax + 1.
            Assert.Equal(MainMenu.zmax + 1, Assert.Single(rows));
        }

        [Fact]
        public void Cellular_automata_clears_a_lonely_cell_and_fills_a_surrounded_one()
        {
            Game.array = new int[MainMenu.xmax, 1, MainMenu.zmax];
            Game.array[5, 0, 5] = Game.array[5, 0, 6] = 14;   // two together: one neighbour each
            for (int x = 9; x <= 11; x++)
                for (int z = 9; z <= 13; z++)
                    Game.array[x, 0, z] = x == 10 && z == 11 ? 0 : 14;   // a block of three by five with a hole in the middle

            // Cells of 14 with few 14 neighbours turn to 7, and the hole with eight 14 neighbours
            // becomes 14. The pair goes, and the block's 14 cells grow to 15.
            Game.CellularAutomata(0, 14, 7);

            Assert.Equal((7, 7), (Game.array[5, 0, 5], Game.array[5, 0, 6]));
            Assert.Equal(15, Cells(0, 14).Count());
        }

        [Fact]
        public void Items_keep_their_distance_from_potions_enemies_start_and_stairs_and_rooms_come_in_even_numbers()
        {
            var game = new Game();
            Game.array = new int[MainMenu.xmax, 1, MainMenu.zmax];
            // (12, 9) lies two cells and one cell from (10, 10). Codes 1, 3, 4 and 6 there block
            // the area, but 40 does not.
            Assert.True(game.areaclear(3, 10, 0, 10));
            foreach (int tile in new[] { 1, 3, 4, 6 })
            {
                Game.array[12, 0, 9] = tile;
                Assert.False(game.areaclear(3, 10, 0, 10));
            }
            Game.array[12, 0, 9] = 40;
            Assert.True(game.areaclear(3, 10, 0, 10));

            Assert.True(Game.IsOdd(121));
            Assert.False(Game.IsOdd(120));
        }
    }
}
