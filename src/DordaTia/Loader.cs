/*
 * Starts the mod once the game's services exist. It waits for a ServiceLocator and a save-loader
 * service, pauses 0.3 s of real time, then prepares SLMALoader, runs UManager.Init, applies
 * Harmony patches and registers UManager's callbacks. Last, it passes every loaded UnitBlueprint
 * to UManager.EditBlueprint and logs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SLMA;
using BepInEx;
using HarmonyLib;
using Landfall.TABS;
using DM;

namespace DordaTia
{
    [BepInPlugin("dordaTia", "dordaTia", "1.0.0")] //3 unique identifier, mod name, version
    internal class Loader : BaseUnityPlugin
    {
        void Awake()
        {
            StartCoroutine(call());
        }
        private IEnumerator call()
        {
            // WaitUntil re-checks its condition every frame, so the setup below runs only after
            // both services are found.
            yield return new WaitUntil(() => FindObjectOfType<ServiceLocator>() != null);
            yield return new WaitUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null);
            yield return new WaitForSecondsRealtime(0.3f);
            SLMALoader.GetInstance();
            
            var db = ContentDatabase.Instance().LandfallContentDatabase;
            UManager.Init(db);
            new Harmony(UManager.modname).PatchAll();

            GOSLMA.EditWeapons.Add(UManager.EditWeapons);
            GOSLMA.EditClothes.Add(UManager.EditClothes);
            GOSLMA.EditCombatMoves.Add(UManager.EditCombatMoves);
            GOSLMA.CodeAfterSpawn.Add(UManager.CodeAfterSpawn);
            GOSLMA.EditProjectiles.Add(UManager.EditProjectiles);

            // FindObjectsOfTypeAll also returns assets outside any scene, so loaded but unplaced
            // blueprints are edited too.
            foreach (var resource in Resources.FindObjectsOfTypeAll<UnitBlueprint>())
            {
                UManager.EditBlueprint(resource, db);
            }
            Debug.Log("Loaded " + UManager.modname + " Successfully");
            Debug.Log(UManager.modname + " is made in SFT by NorriRo");
            Debug.Log(UManager.modder + " wished you a pleasant trip");
        }
    }
}
