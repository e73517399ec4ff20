using System;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// XNA's sprite batch keeps call order among sprites of equal layer depth when it sorts, and
    /// the game relies on it (GameState_Menu: "Calls on the same layer draw in call order").
    /// MonoGame's sort does not keep that order, so its batch is sorted stably before it draws.
    /// </summary>
    static class StableSpriteSort
    {
        static FieldInfo items, count, sortKey;

        public static void Apply()
        {
            Type batcher = typeof(SpriteBatch).Assembly.GetType("Microsoft.Xna.Framework.Graphics.SpriteBatcher");
            items = batcher.GetField("_batchItemList", BindingFlags.NonPublic | BindingFlags.Instance);
            count = batcher.GetField("_batchItemCount", BindingFlags.NonPublic | BindingFlags.Instance);
            sortKey = items.FieldType.GetElementType().GetField("SortKey");
            new Harmony("SYSAZA.StableSpriteSort").Patch(batcher.GetMethod("DrawBatch"),
                prefix: new HarmonyMethod(typeof(StableSpriteSort).GetMethod(nameof(Prefix), BindingFlags.NonPublic | BindingFlags.Static)));
        }

        static void Prefix(object __instance, ref SpriteSortMode sortMode)
        {
            if (sortMode != SpriteSortMode.BackToFront && sortMode != SpriteSortMode.FrontToBack && sortMode != SpriteSortMode.Texture)
                return;
            Array list = (Array)items.GetValue(__instance);
            object[] sorted = list.Cast<object>().Take((int)count.GetValue(__instance)).OrderBy(i => (float)sortKey.GetValue(i)).ToArray();
            Array.Copy(sorted, list, sorted.Length);
            sortMode = SpriteSortMode.Deferred;
        }
    }
}
