// Stand-in for the mod loader's start and the game's part: creates each [BepInPlugin] class of
// the assemblies named, calls its Awake, then crafts.
using System;
using System.Reflection;
using BepInEx;

public static class Program
{
    public static void Main(string[] args)
    {
        foreach (string path in args)
        {
            foreach (Type type in Assembly.LoadFrom(path).GetTypes())
            {
                if (type.GetCustomAttribute<BepInPlugin>() != null)
                {
                    type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Activator.CreateInstance(type), null);
                }
            }
        }
        Play();
    }

    public static Recipe Food(string name, float food, int amount)
    {
        Recipe recipe = new Recipe();
        recipe.m_item.m_itemData.m_shared.m_name = name;
        recipe.m_item.m_itemData.m_shared.m_food = food;
        recipe.m_amount = amount;
        return recipe;
    }

    // Known foods, one of them too dear, no food, an unknown recipe, and an upgrade.
    public static void Play()
    {
        Player player = new Player { m_ingredients = 10 };
        player.m_knownRecipes.AddRange(new[] { "Stew", "Feast", "Torch" });
        Player.m_localPlayer = player;
        Recipe stew = Food("Stew", 20f, 3);
        Recipe[] crafts = { stew, stew, Food("Feast", 30f, 20), Food("Torch", 0f, 2),
                            Food("Pie", 9f, 2), stew };
        InventoryGui gui = new InventoryGui();
        for (int i = 0; i < crafts.Length; i++)
        {
            gui.Select(crafts[i], i == 5);
            gui.DoCrafting(player);
        }
    }
}
