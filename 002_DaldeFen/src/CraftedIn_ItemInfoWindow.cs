/*
 * Adds a "craftedin" binding to the item info window by running after its GetBindingValue. For the
 * displayed stack, it collects each distinct crafting area across all known recipes that produce
 * the stack's item type, skipping wildcard forge-category recipes. It then hands that list to
 * YE_ReadText.GetCraftArea, which builds one localized, comma-separated line.
 */
using HarmonyLib;
using System.Collections.Generic;

namespace DaldeFen
{
    [HarmonyPatch(typeof(XUiC_ItemInfoWindow))]
    internal class CraftedIn_ItemInfoWindow
    {
        [HarmonyPatch(nameof(XUiC_ItemInfoWindow.GetBindingValue))]
        [HarmonyPostfix]
        static void Postfix(XUiC_ItemInfoWindow __instance, ref bool __result, ref string value, ref string bindingName, ref ItemClass ___itemClass, ref ItemStack ___itemStack)
        {

            if (bindingName != null)
            {
                string text = string.Empty;
                
                if (bindingName == "craftedin")
                {
                    if (___itemStack != null)
                    {
                        if (!___itemStack.IsEmpty())
                        {
                            if (___itemStack.itemValue != null)
                            {
                                // The Contains check keeps each area once, so two recipes made at
                                // the same workstation list it only once.
                                List<string> itemStackCrafting = new List<string>();
                                foreach (Recipe recipe in XUiM_Recipes.GetRecipes())
                                {
                                    // Null areas are skipped, but an empty area is kept and later
                                    // shown as the backpack.
                                    if (recipe.craftingArea != null)
                                    {
                                        if (recipe.itemValueType == ___itemStack.itemValue.type)
                                        {
                                            if (!recipe.wildcardForgeCategory)
                                            {
                                                if (!itemStackCrafting.Contains(recipe.craftingArea))
                                                {
                                                    itemStackCrafting.Add(recipe.craftingArea);
                                                }
                                            }
                                        }
                                    }
                                }
                                text = YE_ReadText.GetCraftArea(text, itemStackCrafting);
                            }
                        }
                    }
                    // An empty or missing stack, or one with no matching recipe, still resolves
                    // the binding, to an empty string.
                    value = text;
                    __result = true;
                }
            }
        }
    }
}
