/*
 * Holds the mod's name strings, the one-time content setup and the edit callbacks that Loader
 * registers with GOSLMA. Init clones the halberd blueprint into a new unit, builds two move
 * objects from the same Head_up move, adds one of the mod's behaviours to each, and gives both to
 * the unit. The other callbacks are empty or only test a condition, so registering them changes
 * nothing yet.
 */
using UnityEngine;
using Landfall.TABS;
using SLMA;
using DM;
namespace DordaTia
{
    public static class UManager
    {
        /// <summary>
        /// Also used as the Harmony id and in the load log lines, so changing it changes both.
        /// </summary>
        public static string modname = "SFT";
        public static string modder = "NorriRo";
        static string com;

        public static void SetRiders(UnitBlueprint me, UnitBlueprint[] riders) => SLMA.s.SetField(me, "Riders", riders);
        public static void EditBlueprint(UnitBlueprint unit, DM.LandfallContentDatabase db)
        {
            
        }

        public static void EditClothes(GameObject cloth, CharacterItem item, PropItemData data, Unit unit, int index, DM.LandfallContentDatabase db)
        {
            
        }

        public static void EditProjectiles(GameObject proj, ProjectileHit projhit, Unit unit, DM.LandfallContentDatabase db)
        {
        }


        public static void EditCombatMoves(GameObject move, int index, Unit unit, DM.LandfallContentDatabase db)
        {
            // Exact, case-sensitive match on the entity name; only a unit named exactly "unit
            // name" reaches the inner check.
            if (unit.unitBlueprint.Entity.Name == "unit name")
            {
                if (move.GetComponentInChildren<DodgeMove>())
                {
                }
            }
        }

        public static void CodeAfterSpawn(Unit unit, DM.LandfallContentDatabase db)
        {
        }

        public static void Init(DM.LandfallContentDatabase db)
        {
            UnitBlueprint 鸡兵 = SLMATool.CreateUnit("鸡兵", (UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_RENAISSANCE_HALBERD"], (Faction)SLMALoader.SDic["factions"]["Renaissance"], (Sprite)SLMALoader.SDic["sprites"]["Icons_128x128_Halberd"]);
            // Both moves are copies of the same Head_up template and differ only in name, numeric
            // id and the behaviour added afterwards.
            GameObject 飞雷神 = UPool.MyPool.AddObject("飞雷神（切勿兵编内测试用）", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, null, 981563, true);
            飞雷神.AddComponent<趋势技能>();
            GameObject 嗦血技能 = UPool.MyPool.AddObject("嗦血", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, null, 981564, true);
            嗦血技能.AddComponent<嗦血>();
            ChineseLibrary.技能设置(鸡兵, new GameObject[] { 飞雷神, 嗦血技能 });
        }



        public static void EditWeapons(GameObject weapon, Team team, Unit unit, MeleeWeapon melee, RangeWeapon range, DM.LandfallContentDatabase db)
        {

        }

    }

}
