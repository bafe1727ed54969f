/*
 * Plays the game's part: makes the content the mod reads, loads the mod, then fights one battle.
 */
using System;
using System.Linq;
using System.Threading;
using BepInEx;
using DordaTia;
using Landfall.TABS;
using Landfall.TABS.GameMode;
using UnityEngine;

/// <summary>
/// An empty ISaveLoaderService. Main registers it only after the plugins have loaded and run a
/// frame, so a lookup through ServiceLocator.GetService finds nothing before that.
/// </summary>
public class SaveLoader : ISaveLoaderService { }

public static class Program
{
    public static UnitBlueprint Halberd;
    public static Faction Renaissance;
    /// <summary>
    /// The one game-mode service. Main and the tests read what it was told through
    /// CurrentGameMode.Told.
    /// </summary>
    public static GameModeService GameModes = new GameModeService();

    public static void Start()
    {
        // The nested initializer sets Name on the Entity the field already created instead of
        // replacing it. That name becomes the spawned GameObject's name.
        Halberd = new UnitBlueprint { name = "UNIT_RENAISSANCE_HALBERD", Entity = { Name = "Halberd" } };
        Renaissance = new Faction { name = "Renaissance" };
        // Kept by no variable: constructing them adds them to the live list, where
        // Resources.FindObjectsOfTypeAll can find them by name.
        new Sprite { name = "Icons_128x128_Halberd" };
        new GameObject("Head_up");
        new GameObject("ServiceLocator").AddComponent<ServiceLocator>();
        ServiceLocator.AddService(GameModes);
        // Adds one GameObject for each [BepInPlugin] class in UManager's assembly. Their Awake
        // runs here, and their Start runs on the next RunFrame.
        BaseUnityPlugin.LoadPlugins(typeof(UManager).Assembly);
    }

    public static void Frames(double seconds)
    {
        // Steps 0.02-second frames with a 20 ms sleep between them until the wall-clock time
        // passes, so real-time waits can expire. For 0.5 seconds that is at most about 25 frames.
        for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(20)) MonoBehaviour.RunFrame(0.02f);
    }

    /// <summary>
    /// Index 0 is the Red unit under test, and indexes 1 and 2 are Blue Halberds at x 10 and x 20.
    /// </summary>
    public static Unit[] Spawn(UnitBlueprint unit) => new[]
    {
        unit.Spawn(Team.Red, new Vector3()), Halberd.Spawn(Team.Blue, new Vector3 { x = 10 }), Halberd.Spawn(Team.Blue, new Vector3 { x = 20 })
    };

    // Each frame the unit targets the next live enemy; once none is left the last target stays.
    public static void Fight(Unit[] units, int frames)
    {
        // Reaches every live listener, including those on inactive objects, before any battle
        // frame runs.
        foreach (var l in Resources.FindObjectsOfTypeAll<GameState.GameStateListener>()) l.OnEnterBattleState();
        for (var i = 0; i < frames; i++)
        {
            var target = units[0].data.targetData;
            // The lambda `u => u` uses Object's bool conversion, so destroyed units are skipped
            // even though the array still holds them.
            target.unit = units.Skip(1).FirstOrDefault(u => u) ?? target.unit;
            MonoBehaviour.RunFrame(0.02f);
        }
    }

    public static void Main()
    {
        Start();
        // This frame runs each plugin's Start while no save-loader service exists yet.
        MonoBehaviour.RunFrame(0.02f);
        ServiceLocator.AddService(new SaveLoader());
        Frames(0.5);
        var units = Spawn(Renaissance.Units[0]);
        Console.WriteLine($"{units[0].gameObject.name}: {string.Join(", ", units[0].unitBlueprint.moves.Select(m => m.name))}");
        Frames(0.2);
        Fight(units, 20);
        var data = units[0].data;
        // Count(u => u) counts the units not yet destroyed. Subtracting one takes away the Red
        // unit, which is counted while it stands.
        Console.WriteLine($"immunity {data.immunityForSeconds}, position x {data.mainRig.position.x}, enemies left {units.Count(u => u) - 1}");
        Console.WriteLine($"told: {string.Join(", ", GameModes.CurrentGameMode.Told)}");
    }
}
