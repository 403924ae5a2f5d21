/*
 * Runs the script assembly under the host once per run, feeding it the lines a player would type,
 * then checks the printed text and the static Game and World state. Each new Host resets the
 * player, money, time and vehicles, so assertions on Game or World describe only the latest Run.
 * Menus are reached with typed keys: P opens the phone, and Down and Return choose a contact. A
 * wait of 2100 outlasts the ring before the contact's menu is drawn. Shorter waits of 50 let
 * frames pass before the next line is taken.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using GTA;
using ScriptHookVDotNet2;
using Xunit;

namespace SimeonDealerShip.Tests
{
    // Each test starts the host on the built script and feeds it typed lines, as the start command does, then
    // reads the world and what the script showed. The ring (2 s) and the delivery (5 s) are real waits.
    public class JobTests
    {
        /// <summary>
        /// Joining the lines into one reader makes the host stop once they run out. Every notice,
        /// subtitle and changed screen lands in the returned string, because the host points UI
        /// output at the writer.
        /// </summary>
        static string Run(params string[] lines)
        {
            StringWriter output = new StringWriter();
            new Host(typeof(Main).Assembly, output).Run(new StringReader(string.Join("\n", lines)));
            return output.ToString();
        }

        [Fact]
        public void EachContactOpensItsMenuAfterTheRingAndExitClosesTheDealer()
        {
            // Three calls in one run. The first opens the dealer, and two Downs with Return reach
            // its Exit line, after which the screen empties. The second calls the next contact and
            // leaves with Back. The third calls the last contact and leaves its menu open.
            string output = Run("P", "Return", "wait 2100", "Down", "Down", "Return",
                "P", "Down", "Return", "wait 2100", "Back",
                "P", "Down", "Down", "Return", "wait 2100");

            Assert.Contains("Calling Simeon DealerShip...\nNotify: Thanks For Calling ~g~Simeon Dealership\n--- screen ---\nSimeon Dealer Ship\nSimeon Buys Your Cars\n> ~r~You Are Not In A Car", output);
            Assert.Contains("> ~r~Exit\n--- screen: empty ---", output);
            Assert.Contains("Calling Simeon Mechanic...\nNotify: Thanks For Calling ~b~Simeon Mechanic\n--- screen ---\n[shopui_title_carmod2]\nVehicle Services\n> Set This Car To ~y~Primary", output);
            Assert.Contains("Calling Premium Deluxe Motorsport...\nNotify: Thanks For Calling ~b~Premium Deluxe Motorsport\n--- screen ---\n[shopui_title_carmod]\nBuy Cars\n> Super Cars", output);
        }

        [Fact]
        public void SellingPaysTheOfferLessDeductionsThenPauses()
        {
            // With no car, Return on the dealer's first line only shows the refusal. Then a car is
            // made at body 450 and sold with the next Return, and status reports it. A second car
            // made after the sale is then refused by the same menu.
            string output = Run("money 1000", "P", "Return", "wait 2100", "Return",
                "car", "damage 450 1000", "wait 50", "Return", "wait 50", "status",
                "car", "P", "Return", "wait 2100", "Return", "wait 50");

            Assert.Contains("> ~r~You Are Not In A Car", output);
            Match offer = Regex.Match(output, @"> <<Sell>> \| Simeon Offers (\d{3}),(\d{3})\$ ~r~-90000~r~\$\n(.*\n){2}Subtitle: ~g~CAR SOLD\n--- screen: empty ---");
            Assert.True(offer.Success, output);
            // The offer prints with a thousands comma, so 412,345 gives groups 412 and 345, joined
            // as 412345. The balance is then 1000 + 412345 - 90000 = 323345.
            Assert.Equal(1000 + int.Parse(offer.Groups[1].Value + offer.Groups[2].Value) - 90000, Game.Player.Money);
            Assert.Contains("Player at (0, 0, 0) on foot\nVehicle 1: Oracle at (2, 0, 0), health 450, engine 1000, broken doors: none, Locked, no longer needed\n", output);

            Assert.Contains("> ~r~Simeon Does Not Take Cars At This Moment", output);
            // The sold car stays first in the list, so the second car, made by the later car line,
            // holds the player and is unlocked.
            Assert.Equal(World.GetAllVehicles()[1], Game.Player.Character.CurrentVehicle);
            Assert.Equal(VehicleLockStatus.Unlocked, World.GetAllVehicles()[1].LockStatus);

            // A wreck (-360000) sold for a lower offer pays nothing. The offer is drawn at random, so a run with an
            // offer of 360000 or more is tried again.
            for (int tries = 0; tries < 4; tries++)
            {
                output = Run("money 1000", "car", "break Hood", "damage 0 100", "P", "Return", "wait 2100", "Return", "wait 50");
                offer = Regex.Match(output, @"Simeon Offers (\d{3}),(\d{3})\$ ~r~-360000~r~\$\n(.*\n){2}Subtitle: ~g~CAR SOLD");
                Assert.True(offer.Success, output);
                int price = int.Parse(offer.Groups[1].Value + offer.Groups[2].Value);
                // Math.Max matches a payout that cannot drop below zero. An offer of 350000 less
                // 360000 pays 0 and leaves the money at 1000.
                Assert.Equal(1000 + System.Math.Max(0, price - 360000), Game.Player.Money);
                if (price < 360000)
                {
                    break;
                }
            }
        }

        [Fact]
        public void DeductionsAddUpByThreshold()
        {
            // Each L prints the deduction for the current car, and the notices below pair with the
            // damage lines in order. For example, body 900 gives -40000 and body 0 gives -340000.
            // Breaking two doors moves -250000 to -260000, and the fresh car from the last car
            // line gives 0.
            string output = Run("car", "damage 901 101", "L", "damage 900 101", "L", "damage 500 101", "L",
                "damage 300 101", "L", "damage 100 101", "L", "damage 0 101", "L",
                "damage 1 100", "L", "break FrontLeftDoor", "break Trunk", "damage 2 100", "L", "car", "L");

            Assert.Contains("Notify: 0\nNotify: -40000\nNotify: -90000\nNotify: -140000\nNotify: -240000\nNotify: -340000\nNotify: -250000\nNotify: -260000\nNotify: 0\n", output);
        }

        [Fact]
        public void CarHealthTellsBodyEngineAndDoors()
        {
            // Return on the second dealer line prints three notices for the car. At 901 and 101
            // all read Fine. At 900 and 100 with the hood broken all read Damaged. After exit,
            // Return prints nothing.
            string output = Run("car", "P", "Return", "wait 2100", "Down", "Return",
                "damage 901 101", "Return", "damage 900 100", "break Hood", "Return", "exit", "Return");

            Assert.Contains("Notify: Body Health:1000  ~g~Fine\nNotify: Engine Health:1000  ~g~Fine\nNotify: Doors Condition: ~g~Fine\n"
                + "Notify: Body Health:901  ~g~Fine\nNotify: Engine Health:101  ~g~Fine\nNotify: Doors Condition: ~g~Fine\n", output);
            Assert.Contains("Notify: Body Health:900  ~r~Damaged\nNotify: Engine Health:100  ~r~Damaged\nNotify: Doors Condition: ~r~Damaged\n", output);
            // The thank-you notice and three times three lines: on foot it tells nothing.
            Assert.Equal(10, Regex.Matches(output, "Notify: ").Count);
        }

        [Fact]
        public void MechanicServesThePrimaryCar()
        {
            // The early steps run on foot and without a primary car, so only refusals show. Then a
            // damaged car is made primary and the player leaves it. The repair fails at money 100,
            // as the status before it shows, and succeeds after money 250.
            string output = Run("money 100", "P", "Down", "Return", "wait 2100", "Return",
                "Down", "Return", "Return", "Down", "Return", "Down", "Return", "Back",
                "car", "damage 400 50", "break Hood", "Up", "Return", "exit", "Down", "Return",
                "Down", "Return", "status", "money 250", "Return", "Down", "Return", "status", "Down", "Return");

            Assert.Contains("Notify: ~r~You Are Not In A Vehicle", output);
            Assert.Contains("> ~r~Lock Car\n  ~g~Unlock Car\nNotify: ~r~Please Select ~y~Primary ~r~Car Firs\n", output);
            Assert.Contains("> ~g~Unlock Car\nNotify: ~r~Please Select ~y~Primary ~r~Car Firs\n--- screen: empty ---\n"
                + "--- screen ---\n[shopui_title_carmod2]\nVehicle Services\n  Set This Car To ~y~Primary\n> ~b~Mechanic\n", output);
            Assert.Contains("Subtitle: ~y~Primary ~w~Car Selected", output);
            Assert.Contains("Notify: ~r~You Dont Have Enough ~g~Money\n", output);
            Assert.Contains("Vehicle 1: Oracle at (2, 0, 0), health 400, engine 50, broken doors: Hood, Unlocked\n", output);
            Assert.Contains("Subtitle: Car ~y~Repaired\n", output);
            Assert.Contains("Vehicle 1: Oracle at (2, 0, 0), health 1000, engine 1000, broken doors: none, Locked\n", output);

            Vehicle car = World.GetAllVehicles()[0];
            Assert.Equal(50, Game.Player.Money);
            Assert.False(Game.Player.Character.IsInVehicle());
            Assert.Equal(VehicleLockStatus.Unlocked, car.LockStatus);
        }

        [Fact]
        public void BuyingDeliversThePickedModelAheadForItsPrice()
        {
            // Money of 500000 buys exactly the Bati 801 at 500,000, so the balance ends at 0. Only
            // one vehicle exists because this run never types car.
            string output = Run("money 500000", "P", "Down", "Down", "Return", "wait 2100", "Down", "Return", "wait 50", "Back",
                "Down", "Down", "Down", "Down", "Return", "wait 50", "Up", "Return", "Up", "Return", "wait 50");

            Assert.Contains("~g~Sport Cars\n", output);
            Assert.Contains("  Lampadati Furore | 2,000,000$\n", output);
            Assert.Contains("[shopui_title_carmod]\nBuy Cars\n  Super Cars\n> Sport Cars\n", output);
            Assert.Contains("  Bati 801 | 500,000$\n> Carbon RS | 700,000$\n", output);
            Assert.Contains("> Bati 801 | 500,000$\n  Carbon RS | 700,000$\nNotify: Car Delivering....\nNotify: Car ~g~Delivered\n", output);

            Vehicle bike = Assert.Single(World.GetAllVehicles());
            // The expected model is written as a cast of a raw number. Unchecked lets the negative
            // int wrap into the uint-based enum.
            Assert.Equal(unchecked((VehicleHash)(-114291515)), bike.Model);
            // The player stands at the origin with heading 0, which faces +Y, so five metres ahead
            // is (0, 5, 0).
            Assert.Equal("(0, 5, 0)", bike.Position.ToString());
            Assert.Equal(0, Game.Player.Money);

            // BR8, Cyclone2 and DR1 (super), Obey 9F Cabrio (sport), Hotknife and Gauntlet (muscle).
            Run("money 8260000", "P", "Down", "Down", "Return", "wait 2100", "Return", "wait 50",
                "Down", "Down", "Down", "Down", "Return", "Down", "Down", "Down", "Down", "Down", "Return", "Down", "Down", "Return", "Back",
                "Down", "Return", "wait 50", "Down", "Down", "Down", "Return", "Back",
                "Down", "Return", "wait 50", "Down", "Down", "Down", "Down", "Down", "Return", "Down", "Down", "Down", "Down", "Down", "Return");

            // GetAllVehicles lists vehicles in the order they were made, so the hashes follow the
            // order of purchase. Money ending at 0 means the six prices add up to 8260000.
            Assert.Equal(new[] { 1492612435u, 386089410u, 1181339704u, 2833484545u, 37348240u, 2494797253u },
                World.GetAllVehicles().Select(vehicle => (uint)vehicle.Model));
            Assert.Equal(0, Game.Player.Money);
        }
    }
}
