/*
 * Handles input for the battle screen's menu. Each button handler logs, usually plays the click
 * clip through SoundManager5, and records the chosen action in the shared commandMode field. Some
 * handlers also lock the menu or pass the request to the tactical, calculation or main panel
 * controls. ButtonsFullSwitch locks and unlocks the menu buttons and the membrane as a pair, while
 * Show and Hide change whether the buttons are active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

using CoreSystem.SoundManager;
using CoreSystem.Expander;
using CoreSystem.Manager;
using TMPro;
using DG.Tweening;

using static UserDataSet;
using static CoreSystem.GameDatas;
using static CDEnum;

namespace BattleSystem
{
    public class BattleUiHandler : ComponentsBase
    {
        [SerializeField] private AudioClip click;
        [SerializeField] private AudioClip cancel;
        [SerializeField] private AudioClip others;

        [SerializeField] private TacticalInterfaceControl ctrlTactical;
        [SerializeField] private BattleCalc calc;
        [SerializeField] private FieldPanelControl field;
        [SerializeField] private MainPanelControl main;

        [SerializeField] private GameObject membrane;
        [SerializeField] private List<GameObject> menuButtons;
        [SerializeField] private List<GameObject> divisionArea;

        [SerializeField] private List<GameObject> diviButtons;
        [SerializeField] private List<GameObject> stanceButtons;
        [SerializeField] private List<GameObject> statusButtons;

        public List<GameObject> MENUs { get { return menuButtons; } }
        public List<GameObject> DIVISIONs { get { return divisionArea; } }
        public List<GameObject> DIVIs { get { return diviButtons; } }
        public List<GameObject> STANCEs { get { return stanceButtons; } }
        /// <summary>
        /// Each read copies main.statusUnitPanels into statusButtons, so whatever was assigned to
        /// that field in the Inspector is replaced on first access.
        /// </summary>
        public List<GameObject> UNITS { get { return statusButtons = main.statusUnitPanels; } }
        [SerializeField] private GameObject encountArea, fieldPanel;

        public GameObject ENCOUNT { get { return encountArea; } }
        public GameObject FIELD { get { return fieldPanel; } }

        public bool buttonEnable;
        public bool ButtonStatus;

        public int target = -1;

        void Start()
        {
            InitMenu();
        }

        private void InitMenu()
        {
            // NULL (-1) is the idle state that every handler moves away from.
            commandMode = CommandMode.NULL;
        }

        void Update()
        {

        }

        public void Show()
        {
            for (int i = 0; i < menuButtons.Count; i++)
            {
                menuButtons[i].SetActive(true);
                // ButtonStatus is only assigned inside the loop, so with an empty menuButtons list
                // Show and Hide leave it unchanged.
                ButtonStatus = true;
            }
            // Reappearing menus drop any command chosen before they were hidden.
            InitMenu();
        }

        public void Hide()
        {
            for (int i = 0; i < menuButtons.Count; i++)
            {
                menuButtons[i].SetActive(false);
                ButtonStatus = false;
            }
        }

        public void ButtonsFullSwitch(bool b)
        {
            // The membrane is active exactly when the buttons are disabled, the inverse of b.
            membrane.SetActive(!b);

            //メイン
            foreach (var x in MENUs)
                x.GetComponent<Button>().interactable = b;

            ButtonStatus = b;
        }

        public bool ViewEnemyTarget()
        {
            return true;
        }

        #region ボタン入力
        public void WinSkip(ButtonEventData b)
        {
            // The skip is allowed below difficulty 2 or with debugSwitch[2] set; for example
            // difficulty 1 passes, while difficulty 2 needs the debug flag. Otherwise the press is
            // ignored and no sound plays.
            if (_userData.gameData.difficulty < 2 || debugSwitch[2])
            {
                CDebug.Logx(BTL, "勝利スキップ");
                // Buttons are locked before the mode is set, so no second command can be pressed
                // while this one is pending.
                ButtonsFullSwitch(false);
                commandMode = BattleUiHandler.CommandMode.勝利Skip;

                SoundManager5.Instance.PlaySystem("", click);
            }
        }
        public void Escape(ButtonEventData b)
        {
            CDebug.Logx(BTL, "撤退");
            ButtonsFullSwitch(false);
            commandMode = BattleUiHandler.CommandMode.撤退;

            SoundManager5.Instance.PlaySystem("", click);
        }
        public void OpenTactical()
        {
            CDebug.Logx(BTL, "戦術選択パネル表示");
            SoundManager5.Instance.PlaySystem("", click);

            commandMode = BattleUiHandler.CommandMode.戦術スキル;
            // The parameterless overload passes -1 to View, while the int overload forwards its
            // argument.
            ctrlTactical.View(-1);
        }
        public void OpenTactical(int n)
        {
            CDebug.Logx(BTL, "戦術選択パネル表示");
            SoundManager5.Instance.PlaySystem("", click);

            commandMode = BattleUiHandler.CommandMode.戦術スキル;
            ctrlTactical.View(n);
        }
        public void CloseTactical()
        {
            CDebug.Logx(BTL, "戦術選択パネル消去");
            // Only the mode is cleared; no sound plays and ButtonStatus and the membrane are left
            // untouched.
            commandMode = CommandMode.NULL;
        }
        public void BattleStart()
        {
            CDebug.Logx(BTL, "戦闘開始");
            // Clears the calculator's unLockFlag before locking the menu. Unlike most handlers,
            // this plays no click.
            calc.unLockFlag = false;
            ButtonsFullSwitch(false);
            commandMode = BattleUiHandler.CommandMode.戦闘開始;
        }
        public void CloseInformation()
        {
            CDebug.Logx(BTL, "師団効果情報消去");
        }
        public void Option()
        {
            CDebug.Logx(BTL, "設定");
            SoundManager5.Instance.PlaySystem("", click);
            OptionControl.OnShow();
        }

        public void Status()
        {
            CDebug.Logx(BTL, "ステータス切替");
            SoundManager5.Instance.PlaySystem("", click);
            // Switches the status view through the main panel without changing commandMode.
            main.statusViewSelect();
        }

        public void Help()
        {
        }
        #endregion

        public override void ResetControlComponents()
        {
        }

        public override void SetControlComponents()
        {
        }

        /// <summary>
        /// An enum field defaults to 0, which is not a named member, until Start runs InitMenu and
        /// sets it to NULL.
        /// </summary>
        [HideInInspector] public CommandMode commandMode;

        [HideInInspector]
        public enum CommandMode
        {
            /// <summary>
            /// Values are spaced a thousand apart, with the dashed lines grouping the panel modes
            /// from 10000 upward apart from the battle-flow commands.
            /// </summary>
            NULL = -1,
            撤退 = 1000,
            勝利Skip = 2000,
            戦闘開始 = 3000,

            //------------------------
            戦術スキル = 10000,
            スキル一覧 = 11000,
            //------------------------
            ステータス = 12000,
            スタンス = 13000,
        }
    }
}
