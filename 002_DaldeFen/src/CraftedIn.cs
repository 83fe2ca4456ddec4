/*
 * When the game loads the mod, it logs a line and applies every Harmony patch declared in this
 * assembly.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace DaldeFen
{
    public class CraftedIn : IModApi
    {
        public void InitMod(Mod _modInstance)
        {
            Debug.Log("[DaldeFen] : Loading Patch");

            var harmony = new Harmony(GetType().ToString());
            harmony.PatchAll(Assembly.GetExecutingAssembly());
        }
    }
}
