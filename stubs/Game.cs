// Stand-in for the game that loads the mods: only the members the mods call, plus the few public
// fields through which the game's loader, the example and the tests set its state. Not the game.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

/// <summary>
/// Unlike the game's radial, which creates its entry widgets here, this stub only appends a
/// RadialEntry with the command index, sprite name and selection text, and ignores the atlas, text
/// and highlight arguments.
/// </summary>
public interface IModApi
{
    void InitMod(Mod _modInstance);
}

public class Mod
{
}

public static class Log
{
    public static void Out(string _text) => System.Console.WriteLine(_text);
}

public static class Localization
{
    public static readonly Dictionary<string, string> dictionary = new Dictionary<string, string>();

    public static string Get(string _key) => Get(_key, false);

    public static string Get(string _key, bool _option) => dictionary.TryGetValue(_key, out string text) ? text : _key;

    /// <summary>Reads a mod's Config/Localization.txt: a header, then one "Key,english" row a key.</summary>
    public static void LoadFile(string _path)
    {
        foreach (string[] cells in File.ReadAllLines(_path).Skip(1).Select(line => line.Split(new[] { ',' }, 2)).Where(cells => cells.Length == 2))
        {
            dictionary[cells[0]] = cells[1];
        }
    }
}

public class Entity : UnityEngine.Object
{
    public int entityId;
    public World world;
}

public class EntityDrone : Entity
{
}

public class OwnedEntityData
{
    public int Id;
}

public class EntityPlayerLocal : Entity
{
    public readonly List<OwnedEntityData> ownedEntities = new List<OwnedEntityData>();

    public int OwnedEntityCount => ownedEntities.Count;

    public OwnedEntityData[] GetOwnedEntities() => ownedEntities.ToArray();
}

public class TileEntity
{
}

public class World
{
    public readonly Dictionary<int, Entity> entities = new Dictionary<int, Entity>();
    public readonly Dictionary<int, TileEntity> tileEntities = new Dictionary<int, TileEntity>();

    public void AddEntity(Entity _entity)
    {
        _entity.world = this;
        entities[_entity.entityId] = _entity;
    }

    public EntityPlayerLocal GetPrimaryPlayer() => entities.Values.OfType<EntityPlayerLocal>().FirstOrDefault();

    public Entity GetEntity(int _id) => entities.TryGetValue(_id, out Entity entity) ? entity : null;

    public TileEntity GetTileEntity(int _id) => tileEntities.TryGetValue(_id, out TileEntity tileEntity) ? tileEntity : null;
}

public class GameManager
{
    public static GameManager Instance = new GameManager();
    public World World = new World();
}

public class XUi
{
    public XUiC_Radial RadialWindow;
}

public class XUiController
{
    public XUi xui;
    public readonly Dictionary<string, string> CustomAttributes = new Dictionary<string, string>();
}

public class XUiV_Sprite
{
    public string SpriteName;
}

public class RadialEntry
{
    public int commandIdx;
    public XUiV_Sprite icon;
    public string selectionText;
}

public class XUiC_Radial : XUiController
{
    public readonly List<RadialEntry> entries = new List<RadialEntry>();
    public RadialEntry mCurrentlySelectedEntry;
    public readonly List<int> commandsRun = new List<int>();
    public bool isOpen;
    public object[] currentEntityData;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreateRadialEntry(int _commandIdx, string _icon, string _atlas, string _text, string _selectionText, bool _highlighted)
    {
        entries.Add(new RadialEntry { commandIdx = _commandIdx, icon = new XUiV_Sprite { SpriteName = _icon }, selectionText = _selectionText });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void handleMenuCommand()
    {
        if (mCurrentlySelectedEntry != null)
        {
            commandsRun.Add(mCurrentlySelectedEntry.commandIdx);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update(float _dt)
    {
    }

    public void Open() => isOpen = true;

    public void SetCurrentEntityData(World _world, Entity _entity, TileEntity _tileEntity, EntityPlayerLocal _player)
    {
        currentEntityData = new object[] { _world, _entity, _tileEntity, _player };
    }
}

public class DataItem<T>
{
    public T Value;
}

public class ItemClass
{
    public static readonly Dictionary<int, ItemClass> list = new Dictionary<int, ItemClass>();
    public DataItem<string>[] RepairTools;

    public static ItemClass GetForId(int _id) => list.TryGetValue(_id, out ItemClass itemClass) ? itemClass : null;
}

public class ItemValue
{
    public int type;
}

public class ItemStack
{
    public ItemValue itemValue;

    public bool IsEmpty() => itemValue == null || itemValue.type == 0;
}

public class Recipe
{
    public int itemValueType;
    public string craftingArea;
    public bool wildcardForgeCategory;
}

public static class XUiM_Recipes
{
    static readonly List<Recipe> recipes = new List<Recipe>();

    public static List<Recipe> GetRecipes() => recipes;
}

public class WorkstationData
{
    public string WorkstationIcon;
}

public static class CraftingManager
{
    public static readonly Dictionary<string, WorkstationData> workstations = new Dictionary<string, WorkstationData>();

    public static WorkstationData GetWorkstationData(string _area) => workstations.TryGetValue(_area, out WorkstationData data) ? data : null;
}

public class XUiC_RecipeEntry
{
    public bool IsCurrentWorkstation;
}

public class XUiC_RecipeList : XUiController
{
    public XUiC_RecipeEntry SelectedEntry;
}

public class XUiC_CraftingInfoWindow : XUiController
{
    public Recipe recipe;
    public XUiC_RecipeList recipeList;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool GetBindingValue(ref string value, string bindingName) => false;
}

public class XUiC_ItemInfoWindow : XUiController
{
    public ItemClass itemClass;
    public ItemStack itemStack;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool GetBindingValue(ref string value, string bindingName) => false;
}
