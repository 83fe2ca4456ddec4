/*
 * Static helpers that turn recipe and item data into strings for UI bindings. GetCraftArea formats
 * a list of crafting areas. ShowCrafting and ShowCraftingSprite pick a colour or a sprite by
 * whether the recipe list's selected entry is at the current workstation, and the XUi controller
 * can override each choice through custom attributes.
 */
using System.Collections.Generic;

namespace DaldeFen
{
    public class YE_ReadText
    {
        /// <summary>
        /// An empty list returns the incoming text unchanged; otherwise that text is replaced. For
        /// example, ["workbench","forge"] gives the localized xuiCraftedIn label, ": ", localized
        /// workbench, ", ", then localized forge.
        /// </summary>
        public static string GetCraftArea(string text, List<string> crafting)
        {
            for (int i = 0; i < crafting.Count; i++)
            {
                if (crafting.Count > 0 && i == 0)
                {
                    text = $"{Localization.Get("xuiCraftedIn")}: ";
                }
                text += Localization.Get(crafting[i]);
                // An empty area also appends the localized "Backpack" after its own lookup.
                if (crafting[i] == "")
                {
                    text += Localization.Get("Backpack");
                }
                if (crafting.Count > 1 && i < crafting.Count - 1)
                {
                    text += ", ";
                }
            }
            return text;
        }

        /// <summary>
        /// Returns the first repair tool's value as a string, or an empty string when the item or
        /// its repair tools are missing.
        /// </summary>
        public static string ShowRepairTools(ItemClass itemClass)
        {
            string text = string.Empty;
            if (itemClass != null)
            {
                if (itemClass.RepairTools != null && itemClass.RepairTools.Length > 0)
                {
                    text = itemClass.RepairTools[0].Value.ToString();
                }
            }
            return text;
        }

        /// <summary>
        /// Starts with the incorrect colour, taken from the attribute or a built-in default. It
        /// switches to the correct colour only when a recipe is given and the selected entry is at
        /// the current workstation, so recipeList is read only then.
        /// </summary>
        public static string ShowCrafting(Recipe recipe, XUiC_RecipeList recipeList, XUiController xui)
        {
            string text = "255,0,0,255";
            if (xui.CustomAttributes.ContainsKey("incorrect_area_color"))
            {
                text = xui.CustomAttributes["incorrect_area_color"];
            }
            if (recipe != null)
            {
                if (recipeList.SelectedEntry.IsCurrentWorkstation)
                {
                    if (xui.CustomAttributes.ContainsKey("correct_area_color"))
                    {
                        text = xui.CustomAttributes["correct_area_color"];
                    }
                    else
                    {
                        text = "0,255,145,255";
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Makes the same decision as ShowCrafting but returns sprite names, each with its own
        /// attribute key and default.
        /// </summary>
        public static string ShowCraftingSprite(Recipe recipe, XUiC_RecipeList recipeList, XUiController xui)
        {
            string text = "ui_game_symbol_x";
            if (xui.CustomAttributes.ContainsKey("incorrect_area_sprite"))
            {
                text = xui.CustomAttributes["incorrect_area_sprite"];
            }
            if (recipe != null)
            {
                if (recipeList.SelectedEntry.IsCurrentWorkstation)
                {
                    if (xui.CustomAttributes.ContainsKey("correct_area_sprite"))
                    {
                        text = xui.CustomAttributes["correct_area_sprite"];
                    }
                    else
                    {
                        text = "ui_game_symbol_check";
                    }
                }
            }
            return text;
        }
    }
}
