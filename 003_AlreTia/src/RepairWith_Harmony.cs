/*
 * Adds a "repairwith" UI binding to the crafting and item info windows that shows the localized
 * name of an item's first repair tool. Both Harmony postfixes run after the game's GetBindingValue
 * and act only on that binding name, leaving all others as they were. Both get the tool name from
 * YE_ReadText.ShowRepairTools. InitMod applies every patch in this assembly when the mod loads.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace AlreTia
{
	[HarmonyPatch(typeof(XUiC_CraftingInfoWindow))]
	internal class Repair_CraftingInfoWindow
	{
		[HarmonyPatch("GetBindingValue")]
		[HarmonyPostfix]
		private static void Postfix(XUiC_CraftingInfoWindow __instance, ref bool __result, ref string value, ref string bindingName, ref Recipe ___recipe)
        {
			if (bindingName != null)
			{
				string tempStr = string.Empty;
				// For this binding the postfix always reports it as handled, and the value stays
				// empty when there is no recipe or no repair tool.
				if (bindingName == "repairwith")
				{
					if (___recipe != null)
					{
						// The tool is looked up on the item class the recipe produces.
						ItemClass itemClass = ItemClass.GetForId(___recipe.itemValueType);
						string RepairToolName = YE_ReadText.ShowRepairTools(itemClass);
						if (!string.IsNullOrEmpty(RepairToolName))
						{
							tempStr = string.Format("{0}: {1}",
							Localization.Get("xuiRepairWith", false),
							Localization.Get(RepairToolName, false));
						}
					}
					value = tempStr;
					__result = true;
				}                
			}
        }
	}
	
	[HarmonyPatch(typeof(XUiC_ItemInfoWindow))]
	internal class Repair_ItemInfoWindow
	{
		[HarmonyPatch("GetBindingValue")]
		[HarmonyPostfix]
		private static void Postfix(XUiC_ItemInfoWindow __instance, ref bool __result, ref string value, ref string bindingName, ref ItemClass ___itemClass, ref ItemStack ___itemStack)
        {
			if (bindingName != null)
			{
				string tempStr = string.Empty;
				if (bindingName == "repairwith")
				{
					// A missing or empty stack leaves the label blank.
					if (___itemStack != null && !___itemStack.IsEmpty())
					{
						string RepairToolName = YE_ReadText.ShowRepairTools(___itemClass);
						if (!string.IsNullOrEmpty(RepairToolName))
						{
							tempStr = string.Format("{0}: {1}",
							Localization.Get("xuiRepairWith", false),
							Localization.Get(RepairToolName, false));
						}
					}
					value = tempStr;
					__result = true;
				}                
			}
        }
	}

	public class RepairWith : IModApi
	{
		public void InitMod(Mod _modInstance)
		{
			Debug.Log("[AlreTia] : Loading Patch");
			// The Harmony id is the class's full name, "AlreTia.RepairWith".
			var harmony = new Harmony(GetType().ToString());
			harmony.PatchAll(Assembly.GetExecutingAssembly());
		}
	}
	
	internal class YE_ReadText
	{
		public static string ShowRepairTools(ItemClass itemClass)
		{
			string RepairToolName = string.Empty;
						
			if (itemClass != null)
			{
				if (itemClass.RepairTools != null && itemClass.RepairTools.Length > 0)
				{
					// Only the first repair tool listed is shown, even if more are set.
					RepairToolName = itemClass.RepairTools[0].Value.ToString();
				}			
			}
			return RepairToolName;
		}
	}
}
