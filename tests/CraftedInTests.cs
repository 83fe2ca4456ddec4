/*
 * Checks the area text, icon and flag strings that the loaded mods give the crafting window, the
 * item window's list of stations, and ShowRepairTools. Each test first seeds the item list,
 * recipes and workstations that GameTest's constructor cleared. It then builds a window with the
 * base class's helpers and reads each binding through Ask, which also requires the binding to be
 * claimed.
 */
using Xunit;

public class CraftedInTests : GameTest
{
    /// <summary>
    /// The expected arrays below line up with this order, one string per binding.
    /// </summary>
    static readonly string[] areaBindings = { "craftedin", "craftingAreaNameComplet", "craftingAreaName", "craftingAreaIcon", "hascraftingArea" };

    static string[] AskAll(XUiC_CraftingInfoWindow window, params string[] bindings) => System.Array.ConvertAll(bindings, binding => Ask(window, binding));

    [Fact]
    public void CraftingWindowNamesTheRecipesArea()
    {
        AddItem(10);
        CraftingManager.workstations["workbench"] = new WorkstationData { WorkstationIcon = "ui_game_symbol_workbench" };

        // The area key "workbench" resolves through the seeded localization to "Workbench", and
        // the icon comes from the WorkstationData registered just above.
        Assert.Equal(new[] { "Crafted in: Workbench", "Area: Workbench", "Workbench", "ui_game_symbol_workbench", "true" },
            AskAll(CraftingWindow(new Recipe { itemValueType = 10, craftingArea = "workbench" }), areaBindings));
        // An empty area is expected to read as the backpack, with the hammer sprite and
        // hascraftingArea false, even though no workstation entry exists for it.
        Assert.Equal(new[] { "Crafted in: Backpack", "Area: Backpack", "Backpack", "ui_game_symbol_hammer", "false" },
            AskAll(CraftingWindow(new Recipe { itemValueType = 10, craftingArea = "" }), areaBindings));
        // With no recipe every text is empty, yet Ask still needs true, so each binding must be
        // claimed even when there is nothing to show.
        Assert.Equal(new[] { "", "", "", "ui_sprite_empty", "false" }, AskAll(CraftingWindow(null), areaBindings));
    }

    [Fact]
    public void StationCheckFollowsTheCurrentWorkstationAndTheLayoutsAttributes()
    {
        var recipe = new Recipe { itemValueType = 10, craftingArea = "workbench" };
        string[] check = { "showCraftingColor", "craftingAreaCheck" };
        Assert.Equal(new[] { "0,255,145,255", "ui_game_symbol_check" }, AskAll(CraftingWindow(recipe, atStation: true), check));
        Assert.Equal(new[] { "255,0,0,255", "ui_game_symbol_x" }, AskAll(CraftingWindow(recipe, atStation: false), check));

        foreach (bool atStation in new[] { true, false })
        {
            XUiC_CraftingInfoWindow window = CraftingWindow(recipe, atStation);
            // The layout's attributes replace the default colours and sprites for both outcomes.
            window.CustomAttributes["correct_area_color"] = "0,0,255,255";
            window.CustomAttributes["incorrect_area_color"] = "9,9,9,255";
            window.CustomAttributes["correct_area_sprite"] = "ok";
            window.CustomAttributes["incorrect_area_sprite"] = "no";
            Assert.Equal(atStation ? new[] { "0,0,255,255", "ok" } : new[] { "9,9,9,255", "no" }, AskAll(window, check));
        }
        // A bare window, with neither a recipe nor a recipe list, falls back to the incorrect
        // colour and sprite.
        Assert.Equal(new[] { "255,0,0,255", "ui_game_symbol_x" }, AskAll(new XUiC_CraftingInfoWindow(), check));
    }

    [Fact]
    public void ItemWindowListsEachStationThatMakesTheItemOnce()
    {
        AddItem(10);
        XUiM_Recipes.GetRecipes().AddRange(new[]
        {
            new Recipe { itemValueType = 10, craftingArea = "workbench" },
            new Recipe { itemValueType = 11, craftingArea = "chemistryStation" },
            new Recipe { itemValueType = 10, craftingArea = "forge", wildcardForgeCategory = true },
            new Recipe { itemValueType = 10, craftingArea = "" },
            new Recipe { itemValueType = 10, craftingArea = "workbench" },
        });
        // Only Workbench and Backpack appear, in recipe order: the item-11 recipe, the wildcard
        // forge recipe and the repeated workbench recipe add nothing.
        Assert.Equal("Crafted in: Workbench, Backpack", Ask(ItemWindow(10), "craftedin"));
        // Type 0, with no ItemClass registered, is an empty slot and gives empty text.
        Assert.Equal("", Ask(ItemWindow(0), "craftedin"));
    }

    [Fact]
    public void ShowRepairToolsGivesTheFirstToolOrNothing()
    {
        // Only the first of the two tools comes back, as the raw key rather than its localized
        // "Wood".
        Assert.Equal("resourceWood", DaldeFen.YE_ReadText.ShowRepairTools(AddItem(10, "resourceWood", "resourceIron")));
        Assert.Equal("", DaldeFen.YE_ReadText.ShowRepairTools(AddItem(11)));
        Assert.Equal("", DaldeFen.YE_ReadText.ShowRepairTools(null));
    }
}
