/*
 * Lets the local player craft food whose recipe they know without holding or spending its
 * ingredients. Awake reads the Enabled setting, looks up two private InventoryGui fields by
 * reflection and applies every Harmony patch in the assembly. The requirement-check patch reports
 * success for such food, so the recipe can be crafted. The DoCrafting prefix sets the shared
 * pularCusto flag, which makes the ConsumeResources prefix skip spending, and the DoCrafting
 * postfix clears the flag.
 */
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace CozinhaLivre
{
    [BepInPlugin("renrivo.FreeCooking", "Free Cooking", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        public static Plugin Inst;
        public static bool pularCusto;

        private BepInEx.Configuration.ConfigEntry<bool> Ligado;
        void Awake()
        {
            Inst = this;
            Ligado = Config.Bind("General","Enabled",true,
             "Known food recipes craft without using ingredients. Only your own game needs this mod.");
            // If either field lookup returns null, the DoCrafting prefix stops early and
            // ingredients are spent as usual.
            CampoReceita = typeof(InventoryGui)
               .GetField("m_craftRecipe", System.Reflection.BindingFlags.Instance |
                                          System.Reflection.BindingFlags.NonPublic);
            CampoUpgrade = typeof(InventoryGui)
               .GetField("m_craftUpgradeItem", System.Reflection.BindingFlags.Instance |
                                               System.Reflection.BindingFlags.NonPublic);
            new Harmony("renrivo.FreeCooking").PatchAll(typeof(Plugin).Assembly);
            Logger.LogInfo("Free Cooking 1.0.1");
        }

        public static bool Ativo()
        {
            return Inst != null && Inst.Ligado.Value;
        }


        public static System.Reflection.FieldInfo CampoReceita, CampoUpgrade;

        public void Avisar(string nome)
        {
            Logger.LogInfo("Food without ingredients: " + nome);
        }

        /// <summary>
        /// Counts an item as food if any of health, stamina or eitr is above zero, then checks the
        /// item's shared name against the player's known recipes.
        /// </summary>
        public static bool ComidaConhecida(Player jogador, Recipe receita)
        {
            if (jogador == null || receita == null || receita.m_item == null)
                return false;
            if (receita.m_item.m_itemData == null ||
                receita.m_item.m_itemData.m_shared == null)
                return false;
            ItemDrop.ItemData.SharedData dados = receita.m_item.m_itemData.m_shared;
            if (dados.m_food <= 0f && dados.m_foodStamina <= 0f && dados.m_foodEitr <= 0f)
                return false;
            return jogador.IsRecipeKnown(dados.m_name);
        }
    }

    [HarmonyPatch(typeof(Player), "HaveRequirementItems")]
    public static class ItensDaComida
    {
        static bool Prefix(Player __instance, Recipe piece, bool discover,
                           int qualityLevel, ref bool __result)
        {
            // Discovery checks and quality levels above 1 (upgrades) keep the normal check, so
            // only first-level crafting is free.
            if (!Plugin.Ativo() || discover || qualityLevel > 1)
                return true;
            if (__instance != Player.m_localPlayer)
                return true;
            if (!Plugin.ComidaConhecida(__instance, piece))
                return true;
            // Returning false skips the original method, so this true is the final result.
            __result = true;
            return false;
        }
    }

    [HarmonyPatch(typeof(InventoryGui), "DoCrafting")]
    public static class CraftDaComida
    {
        static void Prefix(InventoryGui __instance, Player player)
        {
            // Resets first so a true left over from an earlier call cannot make this craft free.
            Plugin.pularCusto = false;
            if (!Plugin.Ativo() || player != Player.m_localPlayer)
                return;
            if (Plugin.CampoUpgrade == null || Plugin.CampoReceita == null)
                return;
            // A non-null upgrade item means an upgrade, which still costs ingredients.
            if (Plugin.CampoUpgrade.GetValue(__instance) != null)
                return;
            Recipe receita = Plugin.CampoReceita.GetValue(__instance) as Recipe;
            if (!Plugin.ComidaConhecida(player, receita))
                return;
            Plugin.pularCusto = true;
            Plugin.Inst.Avisar(receita.m_item.m_itemData.m_shared.m_name);
        }

        static void Postfix()
        {
            // Clears the flag so ConsumeResources calls made outside DoCrafting charge normally.
            Plugin.pularCusto = false;
        }
    }

    [HarmonyPatch(typeof(Player), "ConsumeResources")]
    public static class NaoGastaComida
    {
        static bool Prefix()
        {
            // Returning false skips ConsumeResources entirely while the flag is set.
            return !Plugin.pularCusto;
        }
    }
}
