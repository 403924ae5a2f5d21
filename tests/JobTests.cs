using System.IO;

using GTA;
using ScriptHookVDotNet2;
using Xunit;

namespace SimeonDealerShip.Tests
{
    // Each test starts the host on the built script and feeds it typed lines, as the start command does.
    public class JobTests
    {
        static string Run(params string[] lines)
        {
            StringWriter output = new StringWriter();
            new Host(typeof(Main).Assembly, output).Run(new StringReader(string.Join("\n", lines)));
            return output.ToString();
        }

        [Fact]
        public void EachContactOpensItsMenuAfterTheRing()
        {
            string output = Run("P", "Return", "wait 2100", "Back",
                "P", "Down", "Return", "wait 2100", "Back",
                "P", "Down", "Down", "Return", "wait 2100");

            Assert.Contains("Notify: Thanks For Calling ~g~Simeon Dealership\n--- screen ---\nSimeon Dealer Ship\nSimeon Buys Your Cars\n> ~r~You Are Not In A Car", output);
            Assert.Contains("Notify: Thanks For Calling ~b~Simeon Mechanic\n--- screen ---\n[shopui_title_carmod2]\nVehicle Services\n> Set This Car To ~y~Primary", output);
            Assert.Contains("Notify: Thanks For Calling ~b~Premium Deluxe Motorsport\n--- screen ---\n[shopui_title_carmod]\nBuy Cars\n> Super Cars", output);
        }
    }
}
