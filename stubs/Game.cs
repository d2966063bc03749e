// Stand-in for the game: only what the plugin patches and reads, with plain rules.
using System;
using System.Collections.Generic;

public class ItemDrop
{
    public ItemData m_itemData = new ItemData();

    public class ItemData
    {
        public SharedData m_shared = new SharedData();

        public class SharedData
        {
            public string m_name;
            public float m_food, m_foodStamina, m_foodEitr;
        }
    }
}

public class Recipe
{
    public ItemDrop m_item = new ItemDrop();
    public int m_amount;
}

public class Player
{
    public static Player m_localPlayer;
    public int m_ingredients;
    public List<string> m_knownRecipes = new List<string>();

    public bool IsRecipeKnown(string name)
    {
        return m_knownRecipes.Contains(name);
    }

    /// <summary>
    /// This stub ignores discover and counts every requirement as one ingredient total times the
    /// quality level. The game checks each listed resource instead.
    /// </summary>
    public bool HaveRequirementItems(Recipe piece, bool discover, int qualityLevel)
    {
        return m_ingredients >= piece.m_amount * qualityLevel;
    }

    public void ConsumeResources(Recipe piece, int qualityLevel)
    {
        m_ingredients -= piece.m_amount * qualityLevel;
    }
}

public class InventoryGui
{
    private Recipe m_craftRecipe;
    private ItemDrop.ItemData m_craftUpgradeItem;

    public void Select(Recipe recipe, bool upgrade)
    {
        m_craftRecipe = recipe;
        m_craftUpgradeItem = upgrade ? recipe.m_item.m_itemData : null;
    }

    public void DoCrafting(Player player)
    {
        int quality = m_craftUpgradeItem == null ? 1 : 2;
        string name = m_craftRecipe.m_item.m_itemData.m_shared.m_name;
        if (!player.HaveRequirementItems(m_craftRecipe, false, quality))
        {
            Console.WriteLine("Cannot craft " + name);
            return;
        }
        player.ConsumeResources(m_craftRecipe, quality);
        Console.WriteLine(name + ": " + player.m_ingredients + " left");
    }
}
