/*
 * Shared base for the tests. It loads the three mods once per process, seeding the same keys and
 * taking the same loader steps as the example program. Before each test it then resets the game's
 * static state, so no seeded items, recipes, workstations or hover time carry over.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// Harmony's patches are process-wide, so the mods are loaded once and no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does the game's part: loads each mod as the game does and gives every test a new world.</summary>
public abstract class GameTest
{
    /// <summary>
    /// Lazy runs the loader only on the first read of Value, in the first test's constructor, so
    /// each mod's InitMod runs once and later tests reuse the result.
    /// </summary>
    static readonly Lazy<bool> modsLoaded = new Lazy<bool>(() =>
    {
        // Four levels up from the test build's bin/<configuration>/<framework>/ output is the
        // folder that holds the mod folders.
        string repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        // These keys go in before any mod file loads, so a row with the same key in a mod's file
        // overwrites them.
        Localization.dictionary["inpActChatName"] = "Chat";
        Localization.dictionary["entityJunkDrone"] = "Drone";
        Localization.dictionary["workbench"] = "Workbench";
        Localization.dictionary["resourceWood"] = "Wood";
        foreach (var (folder, dll) in new[] { ("001_Harmony", "RemoteDroneControl"), ("002_DaldeFen", "CraftedIn"), ("003_AlreTia", "RepairWith") })
        {
            string localization = Path.Combine(repo, folder, "Config", "Localization.txt");
            // A mod without a Localization.txt is loaded without one.
            if (File.Exists(localization))
            {
                Localization.LoadFile(localization);
            }
            // Single throws if an assembly holds no IModApi type or more than one.
            Type modApi = Assembly.Load(dll).GetTypes().Single(type => typeof(IModApi).IsAssignableFrom(type));
            ((IModApi)Activator.CreateInstance(modApi)).InitMod(new Mod());
        }
        return true;
    });

    protected GameTest()
    {
        Assert.True(modsLoaded.Value);
        // Statics outlive each test instance; hoverTime is the mod's accumulated hover, and
        // without resetting it a hover from an earlier test would count toward this one.
        GameManager.Instance.World = new World();
        ItemClass.list.Clear();
        XUiM_Recipes.GetRecipes().Clear();
        CraftingManager.workstations.Clear();
        global::Harmony.DroneControlsHoverRadial.hoverTime = 0f;
    }

    protected static ItemClass AddItem(int id, params string[] repairTools)
    {
        // With no tools given, RepairTools is an empty array, not null.
        var itemClass = new ItemClass { RepairTools = repairTools.Select(tool => new DataItem<string> { Value = tool }).ToArray() };
        ItemClass.list[id] = itemClass;
        return itemClass;
    }

    protected static string Ask(XUiC_CraftingInfoWindow window, string binding)
    {
        // If a patch returned true without writing value, "stale" would remain and the caller's
        // equality check would fail.
        string value = "stale";
        Assert.True(window.GetBindingValue(ref value, binding));
        return value;
    }

    protected static string Ask(XUiC_ItemInfoWindow window, string binding)
    {
        string value = "stale";
        Assert.True(window.GetBindingValue(ref value, binding));
        return value;
    }

    protected static XUiC_CraftingInfoWindow CraftingWindow(Recipe recipe, bool atStation = true) =>
        new XUiC_CraftingInfoWindow { recipe = recipe, recipeList = new XUiC_RecipeList { SelectedEntry = new XUiC_RecipeEntry { IsCurrentWorkstation = atStation } } };

    protected static XUiC_ItemInfoWindow ItemWindow(int type) =>
        new XUiC_ItemInfoWindow { itemClass = ItemClass.GetForId(type), itemStack = new ItemStack { itemValue = new ItemValue { type = type } } };
}
