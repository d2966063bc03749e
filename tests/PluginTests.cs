/*
 * These tests check the plugin through its console output. The static constructor sends Console to
 * one shared writer, runs Program.Main once and keeps the printed text. Each test then either
 * compares that text, replays with the setting switched off, or drives the game stubs directly.
 */
using System;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using CozinhaLivre;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// This writer is shared by every test, so a test that clears it and reads it back sees only
    /// what was printed in between.
    /// </summary>
    private static readonly StringWriter output = new StringWriter();
    private static readonly string start;

    static PluginTests()
    {
        Console.SetOut(output);
        Program.Main(new[] { "FreeCooking.dll" });
        start = output.ToString();
    }

    [Fact]
    public void TheStartCraftsKnownFoodsWithoutIngredients()
    {
        // Each line names a crafted item and the ingredients left afterwards. After each "Food
        // without ingredients" line, the count stays at 10.
        Assert.Equal("Free Cooking 1.0.1\nFood without ingredients: Stew\nStew: 10 left\n" +
                     "Food without ingredients: Stew\nStew: 10 left\n" +
                     "Food without ingredients: Feast\nFeast: 10 left\n" +
                     "Torch: 8 left\nPie: 6 left\nStew: 0 left\n", start);
    }

    [Fact]
    public void SettingOffMakesEveryCraftPay()
    {
        // The setting is a private instance field, so the test reads it by reflection from
        // Plugin.Inst and changes it in place.
        ConfigEntry<bool> enabled = (ConfigEntry<bool>)typeof(Plugin)
            .GetField("Ligado", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(Plugin.Inst);
        enabled.Value = false;
        output.GetStringBuilder().Clear();
        Program.Play();
        enabled.Value = true;
        // With the setting off, Stew is charged each time: 10 to 7 to 4.
        Assert.Equal("Stew: 7 left\nStew: 4 left\nCannot craft Feast\n" +
                     "Torch: 2 left\nPie: 0 left\nCannot craft Stew\n", output.ToString());
    }

    [Fact]
    public void OtherPlayersChecksAndUseOutsideCraftingPay()
    {
        Player local = new Player { m_ingredients = 10, m_knownRecipes = { "Stew" } };
        Player other = new Player { m_ingredients = 10, m_knownRecipes = { "Stew" } };
        Player.m_localPlayer = local;
        Recipe stew = Program.Food("Stew", 20f, 3), dear = Program.Food("Stew", 20f, 30);
        InventoryGui gui = new InventoryGui();
        gui.Select(stew, false);
        gui.DoCrafting(other);
        // These checks expect false when a player lacks the items, whether the player is not the
        // local one, discover is set, or a quality level of 4 raises the need.
        Assert.False(other.HaveRequirementItems(dear, false, 1));
        Assert.False(local.HaveRequirementItems(dear, true, 1));
        Assert.False(local.HaveRequirementItems(stew, false, 4));
        gui.DoCrafting(local);
        local.ConsumeResources(stew, 1);
        // Both players end at 7. The other player pays through the crafting window. The local
        // player ends at 7 after both a craft and a direct ConsumeResources, so the test expects
        // only one of these to charge it.
        Assert.Equal(7, other.m_ingredients);
        Assert.Equal(7, local.m_ingredients);
    }
}
