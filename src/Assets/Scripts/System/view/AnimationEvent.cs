/*
 * Holds flags that animation events can set: SetEvent and ResetEvent raise and clear isShoot, and
 * SetAttackEnd only ever sets isAttack to true.
 */
using UnityEngine;

namespace BattleSystem {
    public class AnimationEvent : MonoBehaviour
    {
        [HideInInspector] public bool isShoot;
        public bool isAttack;

        public void SetAttackEnd()
        {
            isAttack = true;
        }

        public void SetEvent()
        {
            isShoot = true;
        }

        public void ResetEvent()
        {
            isShoot = false;
        }
    }
}
