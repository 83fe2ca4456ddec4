/*
 * Drives the drone patch on the radial menu. Deploy puts a player and its owned entities into the
 * current world, and CreateChatEntry makes the game's chat-entry call that the patch hooks. Hover
 * sets the selected entry and runs one Update frame of the given length. The tests pin down when
 * the drone button is added, that clicking it runs no command, and that a long enough hover opens
 * the radial window with the drone.
 */
using System.Linq;
using Xunit;

public class RemoteDroneControlTests : GameTest
{
    /// <summary>
    /// xUnit builds a new test class instance per test, so each test gets a fresh radial whose
    /// separate RadialWindow is what the mod opens.
    /// </summary>
    readonly XUiC_Radial radial = new XUiC_Radial { xui = new XUi { RadialWindow = new XUiC_Radial() } };

    static EntityDrone Deploy(params Entity[] owned)
    {
        var player = new EntityPlayerLocal { entityId = 1 };
        GameManager.Instance.World.AddEntity(player);
        foreach (Entity entity in owned)
        {
            GameManager.Instance.World.AddEntity(entity);
            player.ownedEntities.Add(new OwnedEntityData { Id = entity.entityId });
        }
        // Gives the first drone among the owned entities, or null when there is none.
        return owned.OfType<EntityDrone>().FirstOrDefault();
    }

    void CreateChatEntry(int commandIdx = 9) =>
        radial.CreateRadialEntry(commandIdx, "ui_game_symbol_chat", "UIAtlas", "", Localization.Get("inpActChatName"), false);

    void Hover(string spriteName, float seconds)
    {
        // A fresh entry carrying only a sprite name, since the tests expect the hovered button to
        // be recognised by its sprite.
        radial.mCurrentlySelectedEntry = new RadialEntry { icon = new XUiV_Sprite { SpriteName = spriteName } };
        UnityEngine.Time.deltaTime = seconds;
        radial.Update(seconds);
    }

    [Fact]
    public void ChatEntryBringsTheDroneButton()
    {
        Deploy(new EntityDrone { entityId = 2 });
        CreateChatEntry();
        RadialEntry button = radial.entries[1];
        // The button comes right after the chat entry, with command 27, the drone-controls sprite
        // and the localized "Drone".
        Assert.Equal((27, "ui_game_symbol_dronecontrols", "Drone"), (button.commandIdx, button.icon.SpriteName, button.selectionText));
        Assert.Equal(2, radial.entries.Count);
    }

    [Fact]
    public void NoDroneButtonWithoutADeployedDroneFirstOrForOtherEntries()
    {
        Deploy();
        CreateChatEntry();
        Assert.Single(radial.entries);

        // The same radial keeps its entries across these cases: a count of 2 means only this chat
        // entry was added, because the drone is not the first owned entity.
        GameManager.Instance.World = new World();
        Deploy(new Entity { entityId = 3 }, new EntityDrone { entityId = 2 });
        CreateChatEntry();
        Assert.Equal(2, radial.entries.Count);

        GameManager.Instance.World = new World();
        Deploy(new EntityDrone { entityId = 2 });
        CreateChatEntry(8);
        // A count of 3 again means only the entry itself was added, since an entry with command 8
        // brings no button.
        Assert.Equal(3, radial.entries.Count);
    }

    [Fact]
    public void ClickingTheDroneButtonRunsNoCommand()
    {
        Deploy(new EntityDrone { entityId = 2 });
        CreateChatEntry();
        radial.mCurrentlySelectedEntry = radial.entries[1];
        radial.handleMenuCommand();
        // Clicking the drone button records no command, while the chat entry below still records
        // its 9.
        Assert.Empty(radial.commandsRun);

        radial.mCurrentlySelectedEntry = radial.entries[0];
        radial.handleMenuCommand();
        Assert.Equal(new[] { 9 }, radial.commandsRun);
    }

    [Fact]
    public void HoveringOverFourTenthsOfASecondOpensTheRadialWindowWithTheDrone()
    {
        EntityDrone drone = Deploy(new EntityDrone { entityId = 2 });
        // A single 0.25 s frame stays under the threshold; the second frame brings the total to
        // 0.5 s and opens the window.
        Hover("ui_game_symbol_dronecontrols", 0.25f);
        Assert.False(radial.xui.RadialWindow.isOpen);
        Hover("ui_game_symbol_dronecontrols", 0.25f);
        Assert.True(radial.xui.RadialWindow.isOpen);
        // Slot 1 of the entity data holds the drone and slot 3 the primary player, following
        // SetCurrentEntityData's argument order.
        Assert.Same(drone, radial.xui.RadialWindow.currentEntityData[1]);
        Assert.Same(GameManager.Instance.World.GetPrimaryPlayer(), radial.xui.RadialWindow.currentEntityData[3]);
    }

    [Fact]
    public void ABrokenHoverStartsOver()
    {
        Deploy(new EntityDrone { entityId = 2 });
        Hover("ui_game_symbol_dronecontrols", 0.25f);
        // Hovering another sprite resets the count, so the following 0.25 s alone does not open
        // the window.
        Hover("ui_game_symbol_chat", 0.25f);
        Hover("ui_game_symbol_dronecontrols", 0.25f);
        Assert.False(radial.xui.RadialWindow.isOpen);
    }
}
