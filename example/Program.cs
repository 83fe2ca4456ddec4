// Does the game's part for the three mods: loads the localization and a small world into the
// game's stand-in, loads each mod as the game's loader does, then makes the game's calls that the
// mods patch and prints what comes back.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

// 1. The game's own keys; each mod's keys come with the mod below.
string repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
foreach (var (key, text) in new[] { ("inpActChatName", "Chat"), ("entityJunkDrone", "Drone"), ("workbench", "Workbench"), ("resourceWood", "Wood") })
{
    Localization.dictionary[key] = text;
}

// 2. A player with a deployed drone; a club (repaired with wood) made at the workbench, in the
// backpack and as a wildcard forge recipe; a bandage made in the backpack.
World world = GameManager.Instance.World;
var player = new EntityPlayerLocal { entityId = 1 };
player.ownedEntities.Add(new OwnedEntityData { Id = 2 });
world.AddEntity(player);
world.AddEntity(new EntityDrone { entityId = 2 });
ItemClass.list[10] = new ItemClass { RepairTools = new[] { new DataItem<string> { Value = "resourceWood" } } };
ItemClass.list[11] = new ItemClass { RepairTools = new DataItem<string>[0] };
var clubAtWorkbench = new Recipe { itemValueType = 10, craftingArea = "workbench" };
var bandageInBackpack = new Recipe { itemValueType = 11, craftingArea = "" };
XUiM_Recipes.GetRecipes().AddRange(new[] { clubAtWorkbench, new Recipe { itemValueType = 10, craftingArea = "" },
    new Recipe { itemValueType = 10, craftingArea = "forge", wildcardForgeCategory = true }, bandageInBackpack });
CraftingManager.workstations["workbench"] = new WorkstationData { WorkstationIcon = "ui_game_symbol_workbench" };

// 3. Each mod's Config/Localization.txt and IModApi class, as the game's loader finds them.
foreach (var (folder, assembly) in new[] { ("001_Harmony", "RemoteDroneControl"), ("002_DaldeFen", "CraftedIn"), ("003_AlreTia", "RepairWith") })
{
    string localization = Path.Combine(repo, folder, "Config", "Localization.txt");
    if (File.Exists(localization))
    {
        Localization.LoadFile(localization);
    }
    Type modApi = Assembly.Load(assembly).GetTypes().Single(type => typeof(IModApi).IsAssignableFrom(type));
    ((IModApi)Activator.CreateInstance(modApi)).InitMod(new Mod());
}

// 4. The game's calls.
var radial = new XUiC_Radial { xui = new XUi { RadialWindow = new XUiC_Radial() } };
radial.CreateRadialEntry(9, "ui_game_symbol_chat", "UIAtlas", "", Localization.Get("inpActChatName"), false);
Console.WriteLine("Radial entries: " + string.Join("; ", radial.entries.Select(entry => $"{entry.commandIdx} {entry.icon.SpriteName} \"{entry.selectionText}\"")));
radial.mCurrentlySelectedEntry = radial.entries.Last();
UnityEngine.Time.deltaTime = 0.125f;
for (int frame = 1; frame <= 4; frame++)
{
    radial.Update(UnityEngine.Time.deltaTime);
    Console.WriteLine($"{radial.mCurrentlySelectedEntry.selectionText} button selected for {frame * UnityEngine.Time.deltaTime} s: radial window open = {radial.xui.RadialWindow.isOpen}");
}
Console.WriteLine($"Radial window holds entity {((Entity)radial.xui.RadialWindow.currentEntityData[1]).entityId} ({radial.xui.RadialWindow.currentEntityData[1].GetType().Name})");
radial.handleMenuCommand();
Console.WriteLine($"Clicked {radial.mCurrentlySelectedEntry.selectionText}: commands run = [{string.Join(", ", radial.commandsRun)}]");

foreach (var (name, recipe, atWorkstation) in new[] { ("club at the workbench", clubAtWorkbench, true), ("bandage in the backpack", bandageInBackpack, false) })
{
    var window = new XUiC_CraftingInfoWindow { recipe = recipe, recipeList = new XUiC_RecipeList { SelectedEntry = new XUiC_RecipeEntry { IsCurrentWorkstation = atWorkstation } } };
    Console.WriteLine($"Crafting window, {name}:");
    foreach (string binding in new[] { "craftedin", "craftingAreaNameComplet", "craftingAreaName", "craftingAreaIcon", "hascraftingArea", "showCraftingColor", "craftingAreaCheck", "repairwith" })
    {
        string value = "";
        window.GetBindingValue(ref value, binding);
        Console.WriteLine($"  {binding} = {value}");
    }
}

foreach (var (name, type) in new[] { ("club", 10), ("empty slot", 0) })
{
    var window = new XUiC_ItemInfoWindow { itemClass = ItemClass.GetForId(type), itemStack = new ItemStack { itemValue = new ItemValue { type = type } } };
    Console.WriteLine($"Item window, {name}:");
    foreach (string binding in new[] { "craftedin", "repairwith" })
    {
        string value = "";
        window.GetBindingValue(ref value, binding);
        Console.WriteLine($"  {binding} = {value}");
    }
}
