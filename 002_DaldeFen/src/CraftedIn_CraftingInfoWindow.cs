/*
 * Adds values for the crafting info window's UI bindings by running after
 * XUiC_CraftingInfoWindow.GetBindingValue. Each recognised binding name reads the window's
 * selected recipe and turns its crafting area into localized text, an icon name or a
 * "true"/"false" flag. It writes that into value and sets __result to true, so the binding counts
 * as resolved. Colour and check-sprite bindings are passed to YE_ReadText, which also needs the
 * window's recipe list. Any other binding name leaves the original value and result untouched.
 */
using HarmonyLib;


namespace DaldeFen
{
    internal class CraftedIn_CraftingInfoWindow
    {
        /// <summary>
        /// This attribute names the Harmony target type, which lets the PatchAll call in CraftedIn
        /// pick up this nested class.
        /// </summary>
        [HarmonyPatch (typeof(XUiC_CraftingInfoWindow))]
        internal class CraftingInfoWindowPatch
        {
            /// <summary>
            /// Harmony fills ___recipe and ___recipeList from the window's private fields of those
            /// names. The ref parameters let this postfix overwrite the binding's outcome.
            /// </summary>
            [HarmonyPatch(nameof(XUiC_CraftingInfoWindow.GetBindingValue))]
            [HarmonyPostfix]
            static void Postfix(XUiC_CraftingInfoWindow __instance, ref bool __result, ref string value, ref string bindingName, ref Recipe ___recipe, ref XUiC_RecipeList ___recipeList)
            {

                // A null name matches no branch, so the original result stands.
                if (bindingName != null)
                {
                    // The branches share this buffer, but only one can match a given name, so it
                    // is still empty when each branch starts.
                    string text = string.Empty;
                    if (bindingName == "craftedin")
                    {
                        // With no recipe, an unknown item class or a null crafting area, the
                        // binding resolves to an empty string instead of the game's value.
                        if (___recipe != null)
                        {
                            ItemClass itemClass = ItemClass.GetForId(___recipe.itemValueType);
                            if (itemClass != null)
                            {
                                if (___recipe.craftingArea != null)
                                {
                                    // An empty crafting area is shown as the backpack. For
                                    // example, area "forge" gives the localized "xuiCraftedIn"
                                    // label, ": ", then the localized "forge".
                                    if (___recipe.craftingArea.Length > 0)
                                    {
                                        text = $"{Localization.Get("xuiCraftedIn")}: {Localization.Get(___recipe.craftingArea)}";

                                    }
                                    else
                                    {
                                        text = $"{Localization.Get("xuiCraftedIn")}: {Localization.Get("Backpack")}";
                                    }
                                }
                            }
                        }
                        // This is set even when text stayed empty, so the binding always counts as
                        // handled.
                        value = text;
                        __result = true;
                    }
                    // This does the same lookup as "craftedin" but uses the localized "AreaName"
                    // label.
                    if (bindingName == "craftingAreaNameComplet")
                    {
                        if (___recipe != null)
                        {
                            ItemClass itemClass = ItemClass.GetForId(___recipe.itemValueType);
                            if (itemClass != null)
                            {
                                if (___recipe.craftingArea != null)
                                {
                                    if (___recipe.craftingArea.Length > 0)
                                    {
                                        text = $"{Localization.Get("AreaName")}: {Localization.Get(___recipe.craftingArea)}";

                                    }
                                    else
                                    {
                                        text = $"{Localization.Get("AreaName")}: {Localization.Get("Backpack")}";
                                    }
                                }
                            }
                        }
                        value = text;
                        __result = true;
                    }
                    // This gives the localized area name alone, with no label prefix.
                    if (bindingName == "craftingAreaName")
                    {
                        if (___recipe != null)
                        {
                            ItemClass itemClass = ItemClass.GetForId(___recipe.itemValueType);
                            if (itemClass != null)
                            {
                                if (___recipe.craftingArea != null)
                                {
                                    if (___recipe.craftingArea.Length > 0)
                                    {
                                        text = Localization.Get(___recipe.craftingArea);
                                    }
                                    else
                                    {
                                        text = Localization.Get("Backpack");
                                    }
                                }
                            }
                        }
                        value = text;
                        __result = true;
                    }
                    if (bindingName == "craftingAreaIcon")
                    {
                        // This is the fallback sprite when the recipe, item class or area is
                        // missing.
                        text = "ui_sprite_empty";
                        if (___recipe != null)
                        {
                            ItemClass itemClass = ItemClass.GetForId(___recipe.itemValueType);
                            if (itemClass != null)
                            {
                                if (___recipe.craftingArea != null)
                                {
                                    if (___recipe.craftingArea.Length > 0)
                                    {
                                        // A workstation recipe takes its icon from the workstation
                                        // data looked up by area name.
                                        WorkstationData workstationData = CraftingManager.GetWorkstationData(___recipe.craftingArea);
                                        text = workstationData.WorkstationIcon;
                                    }
                                    else
                                    {
                                        // Backpack recipes get a fixed hammer sprite instead of a
                                        // workstation icon.
                                        text = "ui_game_symbol_hammer";
                                    }
                                }
                            }
                        }
                        value = text;
                        __result = true;
                    }
                    // The colour depends on whether the selected recipe-list entry is at the
                    // current workstation.
                    if (bindingName == "showCraftingColor")
                    {
                        value = YE_ReadText.ShowCrafting(___recipe, ___recipeList, __instance);
                        __result = true;
                    }
                    // This gives "true" only when the recipe's item class exists and its crafting
                    // area is non-empty, so backpack recipes give "false".
                    if (bindingName == "hascraftingArea")
                    {
                        text = "false";
                        if (___recipe != null)
                        {
                            ItemClass itemClass = ItemClass.GetForId(___recipe.itemValueType);
                            if (itemClass != null)
                            {
                                if (___recipe.craftingArea != null)
                                {
                                    if (___recipe.craftingArea.Length > 0)
                                    {
                                        text = "true";

                                    }
                                }
                            }
                        }
                        value = text;
                        __result = true;
                    }
                    // This returns a check or cross sprite name, using the same workstation test
                    // as showCraftingColor.
                    if (bindingName == "craftingAreaCheck")
                    {
                        value = YE_ReadText.ShowCraftingSprite(___recipe, ___recipeList, __instance);
                        __result = true;
                    }
                }
            }
        }
    }
}
