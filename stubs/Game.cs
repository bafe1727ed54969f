/*
 * Stand-in for the game: its types as the mod names them, plain state, a spawn and a game mode.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Landfall.TABS;

namespace DM
{
    public class LandfallContentDatabase { }

    public class ContentDatabase
    {
        static readonly ContentDatabase instance = new ContentDatabase();
        public LandfallContentDatabase LandfallContentDatabase = new LandfallContentDatabase();
        public static ContentDatabase Instance() => instance;
    }
}

namespace Landfall.TABS
{
    public enum Team { Red, Blue }
    public interface ISaveLoaderService { }

    public class ServiceLocator : MonoBehaviour
    {
        static readonly List<object> services = new List<object>();
        public static void AddService(object service) => services.Add(service);
        public static T GetService<T>() => services.OfType<T>().FirstOrDefault();
    }

    public class Entity { public string Name; public Sprite Icon; }

    public class UnitBlueprint : Object
    {
        public Entity Entity = new Entity();
        public GameObject[] moves = new GameObject[0];
        public UnitBlueprint[] Riders;

        public Unit Spawn(Team team, Vector3 position)
        {
            var body = new GameObject(Entity.Name);
            var unit = body.AddComponent<Unit>();
            unit.Team = team;
            unit.unitBlueprint = this;
            unit.data = body.AddComponent<DataHandler>();
            unit.data.mainRig = body.AddComponent<Rigidbody>();
            unit.data.mainRig.position = position;
            foreach (var move in moves) Instantiate(move, body.transform).SetActive(true);
            return unit;
        }
    }

    public class Faction : Object { public List<UnitBlueprint> Units = new List<UnitBlueprint>(); }

    public class Unit : Component { public DataHandler data; public Team Team; public UnitBlueprint unitBlueprint; }

    public class TargetData { public Unit unit; }

    public class DataHandler : Component
    {
        public TargetData targetData = new TargetData();
        public Rigidbody mainRig;
        public float immunityForSeconds;
    }

    public class CharacterItem { }
    public class PropItemData { }
    public class ProjectileHit { }
    public class MeleeWeapon { }
    public class RangeWeapon { }
    public class DodgeMove : Component { }

    public class GameState
    {
        public abstract class GameStateListener : MonoBehaviour
        {
            public abstract void OnEnterBattleState();
            public abstract void OnEnterPlacementState();
        }
    }
}

namespace Landfall.TABS.GameMode
{
    public class GameModeService { public GameMode CurrentGameMode = new GameMode(); }

    public class GameMode
    {
        public WinConditionPropagator WinConditionPropagator = new WinConditionPropagator();
        public List<string> Told = new List<string>();
        public void OnWinnerDecided(Team team, string popup) => Told.Add($"OnWinnerDecided {team} {popup}");
        public void DecideWinner(Team team, string popup) => Told.Add($"DecideWinner {team} {popup}");
    }

    public class WinConditionPropagator { public bool Cleared; public void ClearAllWinConditions() => Cleared = true; }
}
