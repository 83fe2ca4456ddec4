/*
 * Checks the "repairwith" binding on both windows, and that a binding no mod handles keeps the
 * game's false result and value.
 */
using Xunit;

public class RepairWithTests : GameTest
{
    [Fact]
    public void CraftingWindowShowsTheRecipesRepairTool()
    {
        AddItem(10, "resourceWood");
        AddItem(11);
        // The tool key "resourceWood" is shown through its localized "Wood"; an item without
        // tools, or no recipe at all, gives empty text.
        Assert.Equal("Repair with: Wood", Ask(CraftingWindow(new Recipe { itemValueType = 10 }), "repairwith"));
        Assert.Equal("", Ask(CraftingWindow(new Recipe { itemValueType = 11 }), "repairwith"));
        Assert.Equal("", Ask(CraftingWindow(null), "repairwith"));
    }

    [Fact]
    public void ItemWindowShowsTheItemsRepairToolButNotForAnEmptySlot()
    {
        AddItem(10, "resourceWood");
        Assert.Equal("Repair with: Wood", Ask(ItemWindow(10), "repairwith"));
        // An ItemValue with the default type 0 makes the stack empty, so the text is empty even
        // though the item class has a tool.
        var emptySlot = new XUiC_ItemInfoWindow { itemClass = ItemClass.GetForId(10), itemStack = new ItemStack { itemValue = new ItemValue() } };
        Assert.Equal("", Ask(emptySlot, "repairwith"));
    }

    [Fact]
    public void ABindingNoModHandlesKeepsTheGamesAnswer()
    {
        AddItem(10, "resourceWood");
        string value = "game's own";
        // Both calls return false and leave the caller's value as it was.
        Assert.False(CraftingWindow(new Recipe { itemValueType = 10, craftingArea = "" }).GetBindingValue(ref value, "itemName"));
        Assert.False(ItemWindow(10).GetBindingValue(ref value, "itemName"));
        Assert.Equal("game's own", value);
    }
}
