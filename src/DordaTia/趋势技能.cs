/*
 * Once added to a unit, each frame it moves the unit onto its current target and destroys that
 * target, at most once per 0.05 s of game time. Separately, in battle, it clears all win conditions
 * and declares the unit's team the winner, once, using the popup text set in Start.
 */
using Landfall.TABS;
using UnityEngine;
using Landfall.TABS.GameMode;
namespace DordaTia
{
    public class 趋势技能 : GameState.GameStateListener
    {
        Unit unit;
        GameModeService gameModeService;
        float 计数器;
        bool 战斗中判断;
        bool 判断;
        private void Start()
        {
            unit = transform.root.GetComponent<Unit>();
            gameModeService = ServiceLocator.GetService<GameModeService>();
            战斗中判断 = false;
            计数器 = 0;
            弹窗 = "Destroy";
            判断 = true;
        }
        private void Update()
        {
            计数器 += Time.deltaTime;
            Unit 目标 = unit.data.targetData.unit;
            if (目标 != null && 计数器 > 0.05)
            {
                计数器 = 0;
                unit.data.mainRig.position = 目标.data.mainRig.position;
                Destroy(目标.gameObject);
            }

            // The target branch resets the counter once it passes 0.05, so this fires only on a
            // frame without a target: 0.04 + 0.03 = 0.07 with a target resets to 0 and skips,
            // without one it declares the win.
            if (战斗中判断 && 计数器 > 0.06)
            {
                战斗中判断 = false;
                gameModeService.CurrentGameMode.WinConditionPropagator.ClearAllWinConditions();
                gameModeService.CurrentGameMode.OnWinnerDecided(unit.Team, 弹窗);
                gameModeService.CurrentGameMode.DecideWinner(unit.Team, 弹窗);
            }
        }
        public float 时间;
        public string 弹窗;
        public override void OnEnterBattleState()
        {
            战斗中判断 = true;
        }
        public override void OnEnterPlacementState()
        {
        }
    }
}
