/*
 * Shows a skill's remaining count on an icon and shows or hides the help panel handed to Create
 * when the pointer enters, leaves or touches it.
 */
using SkillConfig;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem {
    public class AbnormalIcon : MonoBehaviour
    {
        public Image image;
        public Text comment;
        
        public GameObject panel;
        public Text help;
        public string helpText;
        public SkillBase sk;

        void Start()
        {
            
        }

        public void Create(SkillBase skill, GameObject p, Text t){
            sk = skill;
            SetCount();
            panel = p;
            help = t;
        }
        /// <summary>
        /// The panel comes from Create or the Inspector, so Create must run first if none was
        /// assigned there.
        /// </summary>
        public void OnEnter()
        {
            panel.SetActive(true);
        }

        public void OnExit()
        {
            panel.SetActive(false);
        }

        public void OnTouch()
        {
            if(panel.activeSelf){
                OnExit();
            }else{
                OnEnter();
            }
        }

        public void SetCount()
        {
            if(sk != null){
                // Counts above 100 leave the label blank, so 101 shows nothing and 3 shows "3"; a
                // null skill leaves the old text as it is.
                comment.text = sk.count > 100 ? "" : sk.count.ToString();
            }
        }

        void Update()
        {

        }

    }
}
