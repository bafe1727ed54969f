/*
 * Working replacement for the modding library: indexes the loaded content and makes units from it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Landfall.TABS;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SLMA
{
    public class SLMALoader
    {
        static SLMALoader instance;
        public static Dictionary<string, Dictionary<string, Object>> SDic = new Dictionary<string, Dictionary<string, Object>>();

        public static SLMALoader GetInstance()
        {
            if (instance == null)
            {
                instance = new SLMALoader();
                Index<UnitBlueprint>("blueprints");
                Index<Faction>("factions");
                Index<Sprite>("sprites");
                Index<GameObject>("moves");
            }
            return instance;
        }

        static void Index<T>(string key) where T : Object
        {
            SDic[key] = new Dictionary<string, Object>();
            foreach (var o in Resources.FindObjectsOfTypeAll<T>()) SDic[key][o.name] = o;
        }
    }

    public static class SLMATool
    {
        public static UnitBlueprint CreateUnit(string name, UnitBlueprint baseUnit, Faction faction, Sprite icon)
        {
            var unit = Object.Instantiate(baseUnit);
            unit.name = name;
            unit.Entity = new Entity { Name = name, Icon = icon };
            faction.Units.Add(unit);
            return unit;
        }
    }

    public class UPool
    {
        public static UPool MyPool = new UPool();
        Dictionary<int, GameObject> pool = new Dictionary<int, GameObject>();

        public GameObject AddObject(string name, GameObject original, bool hide, HideFlags flags, Sprite icon, int id, bool keep)
        {
            var copy = Object.Instantiate(original);
            copy.name = name;
            copy.hideFlags = flags;
            copy.SetActive(!hide);
            return pool[id] = copy;
        }
    }

    public static class GOSLMA
    {
        public static List<Delegate> EditWeapons = new List<Delegate>(), EditClothes = new List<Delegate>(),
            EditCombatMoves = new List<Delegate>(), CodeAfterSpawn = new List<Delegate>(), EditProjectiles = new List<Delegate>();
    }

    public static class s
    {
        public static void SetField(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static class ChineseLibrary
    {
        public static void 技能设置(UnitBlueprint unit, GameObject[] moves) => unit.moves = moves;
    }
}
