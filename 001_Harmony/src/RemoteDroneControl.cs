using HarmonyLib;
using System;
using System.Reflection;
using UnityEngine;

namespace Harmony
{
    public class RemoteDroneControl : IModApi
    {
        public void InitMod(Mod _modInstance)
        {
            Log.Out(" Loading Patch: " + GetType().ToString());
            var harmony = new HarmonyLib.Harmony(GetType().ToString());
            // Applies every [HarmonyPatch] class in this assembly, including the three patches
            // below.
            harmony.PatchAll(Assembly.GetExecutingAssembly());
        }
    }

    [HarmonyPatch(typeof(XUiC_Radial))]
    [HarmonyPatch("CreateRadialEntry")]
    [HarmonyPatch(new Type[] { typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool) })]
    public class DroneControlsRadialEntry
    {
        // Get player's spawned drone. There can only ever be one since the player gets
        // a new one each time they deploy it.
        public static EntityDrone GetPlayerDrone()
        {
            EntityPlayerLocal player = GameManager.Instance.World.GetPrimaryPlayer();

            // OwnedEntityCount of zero means nothing is deployed, so callers get null and skip the
            // drone button.
            if (player.OwnedEntityCount > 0)
            {
                // Only the first owned entity is checked; if it is not an EntityDrone the cast
                // gives null and no button is added.
                OwnedEntityData ownedEntity = player.GetOwnedEntities()[0];
                return GameManager.Instance.World.GetEntity(ownedEntity.Id) as EntityDrone;
            }
            return null;
        }

        public static void Postfix(XUiC_Radial __instance, int _commandIdx, string _icon, string _selectionText)
        {
            // _commandIdx 9 chat is after loot, inspect and secure.
            // If the name of the icon and the text are Chat
            // (Text value is in the localization but also just Chat in multiple languages) - then do work.
            if (_commandIdx == 9 && _icon == "ui_game_symbol_chat" && _selectionText == Localization.Get("inpActChatName", false))
            {
                EntityDrone drone = GetPlayerDrone();
                // Unity's bool conversion on the entity is false both for null and for a destroyed
                // object.
                if (drone) {
                    // Put our new drone control button on this menu
                    __instance.CreateRadialEntry(27, "ui_game_symbol_dronecontrols", "UIAtlas", "", Localization.Get("entityJunkDrone", false), false);
                }
            }
        }
    }

    // When our new drone control button is selected, skip the radial's own menu command
    [HarmonyPatch(typeof(XUiC_Radial))]
    [HarmonyPatch("handleMenuCommand")]
    public class DroneControlsCommand
    {
        public static bool Prefix(XUiC_Radial __instance)
        {
            if (__instance.mCurrentlySelectedEntry != null && __instance.mCurrentlySelectedEntry.icon.SpriteName == "ui_game_symbol_dronecontrols")
            {
                // Returning false makes Harmony skip the original handleMenuCommand, so clicking
                // the button runs no command of its own; the button only works by hovering.
                return false;
            }
            return true;
        }
    }

    // When you mouse over the new drone control button for more than .4 seconds,
    // the radial window is opened with the drone's entity data.
    [HarmonyPatch(typeof(XUiC_Radial))]
    [HarmonyPatch("Update")]
    public class DroneControlsHoverRadial
    {
        /// <summary>
        /// Static, so one timer is shared by every XUiC_Radial instance.
        /// </summary>
        public static float hoverTime = 0f;

        public static void Postfix(XUiC_Radial __instance)
        {
            if (__instance.mCurrentlySelectedEntry != null && __instance.mCurrentlySelectedEntry.icon.SpriteName == "ui_game_symbol_dronecontrols")
            {
                // Track how long our new button has been selected for
                hoverTime += Time.deltaTime;

                // Threshold is seconds of continuous selection; Time.deltaTime makes it frame-rate
                // independent, e.g. about 24 frames at 60 fps.
                if (hoverTime > 0.4f)
                {
                    EntityPlayerLocal player = GameManager.Instance.World.GetPrimaryPlayer();
                    EntityDrone drone = DroneControlsRadialEntry.GetPlayerDrone();
                    if (drone)
                    {
                        // Open the radial window and give it the drone's entity data
                        __instance.xui.RadialWindow.Open();
                        __instance.xui.RadialWindow.SetCurrentEntityData(player.world, drone, GameManager.Instance.World.GetTileEntity(drone.entityId), player);
                    }
                    // Resetting after firing means holding the pointer on the button reopens the
                    // window every 0.4 seconds, and also resets when no drone is found.
                    hoverTime = 0f;
                }
            }
            else
            {
                // Any other selection or none clears the timer, so the 0.4 seconds must be one
                // unbroken hover.
                hoverTime = 0f;
            }
        }
    }
}
