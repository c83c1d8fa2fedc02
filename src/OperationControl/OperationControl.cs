/*
 * Drives the operation screen: recovery of units and divisions, resource investment, division
 * targets and skills, and the recovery-rate selector. Each player action first asks the relevant
 * FunctionSet check for an error string. An empty string runs the action, plays a sound and
 * redraws the affected canvases; any other string is shown in a dialog instead. The recovery-rate
 * selection lives in the shared RecoveryFunction.parIndex, so every change to it is followed by a
 * redraw of the panels whose costs depend on it. OnOpen and OnClose run as coroutines that the
 * modal system drives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using TacticsSelectScene;

namespace OperationScene
{
    public class OperationControl : ControlBase, CoreSystem.IModalStartDelay
    {
        [SerializeField]
        [SetComponent("DivisionCanvas", null)] private DivisionsListHandler _DivisionCanvas;
        [SerializeField]
        [SetComponent("UnitInfoCanvas", null)] private UnitInfoHandler _UnitInfoCanvas;
        [SerializeField]
        [SetComponent("BottomCanvas", null)] private BottomMenuHandler _BottomCanvas;
        [SerializeField]
        [SetComponent("TacticsSelectCanvas", null)] private OperationTacSkillControl _TacticsSelectCanvas;
        [SerializeField]
        [SetComponent("OperationCanvas", null)] private OperationBaseHandler _OperationBaseHandler;
        [SerializeField]
        [SetComponent("OperationCanvas/button/health", null)] private ButtonExpander _health;
        [SerializeField]
        private AudioClip _recoveryAudio;
        [SerializeField]
        private AudioClip _investmentAudio;
        [SerializeField]
        private ValueControl _pagepar;
        private void Awake()
        {
            
        }
        /// <summary>
        /// Prepares the child canvases before this object is made the active modal. The unit panel
        /// starts empty, and the division list is given 0 and switched to its heal-cost mode.
        /// </summary>
        private void Start()
        {
            Debug.Log("OperationControl.Start".Red());
            this._BottomCanvas.UpdateData();
            this._UnitInfoCanvas.ClearData();
            this._DivisionCanvas.SetData(new object[]
            {
                0
            });
            this._DivisionCanvas.SetMenuMode(DivisionsListHandler.MenuMode.healcost);
            CoreModalControl.Instance.ActiveModal(base.gameObject);
        }
        private void Update()
        {
        }
        public override IEnumerator OnOpen()
        {
            // On a repeat open the view is already visible, so it only refreshes the data and
            // unlocks input, with no open animation and no information dialog.
            if (this.IsShow)
            {
                this._OperationBaseHandler.UpdateData();
                this._DivisionCanvas.UpdateData();
                this.OnUnlockInput();
            }
            else
            {
                // IsShow is set before the refresh, so a later OnOpen takes the short branch.
                this.IsShow = true;
                this._OperationBaseHandler.UpdateData();
                this._DivisionCanvas.UpdateData();
                // Writes the current rate label into _pagepar, and the label must be correct
                // before the open animation reveals it.
                this.SwitchParUpdatePage();
                if (this._FrontView != null)
                {
                    yield return this._FrontView.OpenMotion();
                }
                this.OnUnlockInputFirst();
                // Runs after input is unlocked and only on the first open.
                InformationCutinControl.Instance.SetDialogId(3, null);
            }
            yield break;
        }
        public override IEnumerator OnClose()
        {
            this.IsShow = false;
            // Input is locked before the close animation so clicks made during it are ignored.
            this.OnlockInput();
            if (this._FrontView != null)
            {
                yield return this._FrontView.CloseMotion(0.2f, 0f);
            }
            yield break;
        }
        public override void OnKeyUpdate()
        {
        }
        public override void OnRightClick()
        {
            // A right click acts like a click on the bottom menu's Command button.
            CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
        }
        public void OnSetSkill(ButtonEventData e)
        {
            // The clicked button's index selects which player division the tactics canvas edits.
            this._TacticsSelectCanvas.SetData(UserDataSet.Save.divisions.player, e.buttonIndex);
            CoreModalControl.Instance.ActiveModal(this._TacticsSelectCanvas.gameObject);
        }
        public void OnSetStrategy(ButtonEventData e)
        {
            FunctionSet.Instance.division.SetDivisionTarget(e.buttonIndex);
            this._DivisionCanvas.UpdateData();
        }
        public void OnAllDivisionTarget(ButtonEventData e)
        {
            FunctionSet.Instance.division.AllDivisionTarget(e.buttonIndex);
            this._DivisionCanvas.UpdateData();
        }
        /// <summary>
        /// The recovery entry points share one pattern: ErrorCheck returns an empty string when the
        /// action is allowed. Otherwise the message is queued as a Check dialog and no game data
        /// changes.
        /// </summary>
        public void OnUnitRecovery(UnitData unit)
        {
            string text = FunctionSet.Instance.recovery.ErrorCheck(RecoveryFunction.CheckType.UnitRecovery, unit, null);
            if (text.IsEmpty())
            {
                this.UnitRecovery(unit);
                return;
            }
            DialogControl.QueueDialog("", text, null, DialogControl.Mode.Check);
        }
        /// <summary>
        /// Runs without ErrorCheck, so callers must have validated first. Afterwards the costs,
        /// resources and division list are redrawn.
        /// </summary>
        public void UnitRecovery(UnitData unit)
        {
            Debug.Log("UnitRecovery");
            FunctionSet.Instance.recovery.UnitRecovery(unit);
            this.PlaySound(this._recoveryAudio);
            this._DivisionCanvas.UpdateData();
            this._OperationBaseHandler.UpdateData();
            this._BottomCanvas.UpdateData();
        }
        public void OnDivisionRecovery(DivisionData division)
        {
            string text = FunctionSet.Instance.recovery.ErrorCheck(RecoveryFunction.CheckType.DivisionRecovery, null, division);
            if (text.IsEmpty())
            {
                this.DivisionRecovery(division);
                return;
            }
            DialogControl.QueueDialog("", text, null, DialogControl.Mode.Check);
        }
        public void DivisionRecovery(DivisionData division)
        {
            Debug.Log("DivisionRecovery");
            FunctionSet.Instance.recovery.DivisionRecovery(division);
            this.PlaySound(this._recoveryAudio);
            this._DivisionCanvas.UpdateData();
            this._BottomCanvas.UpdateData();
        }
        public void OnAllUnitRecovery(ButtonEventData e)
        {
            string text = FunctionSet.Instance.recovery.ErrorCheck(RecoveryFunction.CheckType.AllUnitRecovery, null, null);
            if (text.IsEmpty())
            {
                this.AllUnitRecovery();
                return;
            }
            DialogControl.QueueDialog("", text, null, DialogControl.Mode.Check);
        }
        public void OnAllDivisionRecovery(ButtonEventData e)
        {
            string text = FunctionSet.Instance.recovery.ErrorCheck(RecoveryFunction.CheckType.AllDivisionRecovery, null, null);
            if (text.IsEmpty())
            {
                this.AllDivisionRecovery();
                return;
            }
            DialogControl.QueueDialog("", text, null, DialogControl.Mode.Check);
        }
        public void AllUnitRecovery()
        {
            Debug.Log("AllUnitRecovery");
            this.PlaySound(this._recoveryAudio);
            FunctionSet.Instance.recovery.AllUnitRecovery();
            this._DivisionCanvas.UpdateData();
            this._OperationBaseHandler.UpdateData();
            this._BottomCanvas.UpdateData();
        }
        public void AllDivisionRecovery()
        {
            Debug.Log("AllDivisionRecovery");
            this.PlaySound(this._recoveryAudio);
            FunctionSet.Instance.recovery.AllDivisionRecovery();
            this._DivisionCanvas.UpdateData();
            this._OperationBaseHandler.UpdateData();
            this._BottomCanvas.UpdateData();
        }
        /// <summary>
        /// The button index picks the resource to invest in, and ErrorCheck and Investment receive
        /// the same index.
        /// </summary>
        public void OnInvestment(ButtonEventData e)
        {
            int buttonIndex = e.buttonIndex;
            string text = FunctionSet.Instance.domestic.ErrorCheck(buttonIndex);
            if (text.IsEmpty())
            {
                this.Investment(buttonIndex);
                return;
            }
            DialogControl.QueueDialog("", text, null, DialogControl.Mode.Check);
        }
        /// <summary>
        /// Runs without ErrorCheck. The three redraws afterwards pick up the new resource values
        /// and costs.
        /// </summary>
        public void Investment(int n)
        {
            this.PlaySound(this._investmentAudio);
            FunctionSet.Instance.domestic.Investment(n);
            this._DivisionCanvas.UpdateData();
            this._OperationBaseHandler.UpdateData();
            this._BottomCanvas.UpdateData();
        }
        /// <summary>
        /// Steps forward through the recovery rates and wraps at the end. For example, with three
        /// entries in parVal, index 2 becomes 3 and then wraps to 0. parStr is indexed with the
        /// same value, so it needs at least as many entries as parVal.
        /// </summary>
        public void SetSwitchPar(ButtonEventData e)
        {
            RecoveryFunction recovery = FunctionSet.Instance.recovery;
            recovery.parIndex++;
            recovery.parIndex = ((recovery.parIndex >= recovery.parVal.Length) ? 0 : recovery.parIndex);
            this.SwitchParUpdate();
        }
        public void SwitchParUpdate()
        {
            // When _health is not bound, the label and the dependent panels are not refreshed.
            if (this._health != null)
            {
                RecoveryFunction recovery = FunctionSet.Instance.recovery;
                this._health.MLabelTarget.text = recovery.parStr[recovery.parIndex];
                this._OperationBaseHandler.UpdateData();
                this._DivisionCanvas.UpdateData();
            }
        }
        public void SwitchParUpdatePage()
        {
            // Same refresh as SwitchParUpdate, but for the paged label _pagepar.
            if (this._pagepar != null)
            {
                RecoveryFunction recovery = FunctionSet.Instance.recovery;
                this._pagepar.text = recovery.parStr[recovery.parIndex];
                this._OperationBaseHandler.UpdateData();
                this._DivisionCanvas.UpdateData();
            }
        }
        /// <summary>
        /// Moves the shared rate index by n and wraps both ends. For example, with four rates, 0
        /// plus -1 gives -1, which wraps to 3, and 3 plus 1 gives 4, which wraps to 0. Steps of n
        /// larger than one are not reduced modulo the length, so they can land on a different index
        /// than a full modulo wrap would.
        /// </summary>
        public void SwitchParPage(int n)
        {
            RecoveryFunction recovery = FunctionSet.Instance.recovery;
            recovery.parIndex += n;
            recovery.parIndex = ((recovery.parIndex >= recovery.parVal.Length) ? 0 : recovery.parIndex);
            recovery.parIndex = ((recovery.parIndex < 0) ? (recovery.parVal.Length - 1) : recovery.parIndex);
        }
        /// <summary>
        /// Steps back one rate and refreshes the paged label and costs.
        /// </summary>
        public void OnParAdd(ButtonEventData e)
        {
            this.SwitchParPage(-1);
            this.SwitchParUpdatePage();
        }
        /// <summary>
        /// Steps forward one rate and refreshes the paged label and costs.
        /// </summary>
        public void OnParSub(ButtonEventData e)
        {
            this.SwitchParPage(1);
            this.SwitchParUpdatePage();
        }
    }
}
