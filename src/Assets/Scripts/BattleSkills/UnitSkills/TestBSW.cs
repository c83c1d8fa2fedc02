/*
 * Unity test component: Start fills testWork and bsw2 with 100 entries each through
 * DataSetDef.SetInitialize and exposes the first work's CalcA001 and roundSkills in fields. Update
 * counts frames, and on every tenth frame it adds one to element 0 of testWork[0].CalcA001.
 */
using UnityEngine;
using SkillConfig;
using System.Collections.Generic;

namespace DataSet
{
public class TestBSW : MonoBehaviour {

    public List<BattleSkillWork> testWork;

    int cnt;

    public List<int> CalcA001;

	public BattleSkillWork bsw;

    public SkillsControl sc;

	object obj;

	public List<BSW> bsw2;

	// Use this for initialization
	void Start () {
        testWork = DataSetDef.SetInitialize<BattleSkillWork>(100);
        CalcA001 = testWork[0].CalcA001;
		bsw = new BattleSkillWork ();

		bsw2 = DataSetDef.SetInitialize<BSW> (100);

        sc = testWork[0].roundSkills;
    }
	
	// Update is called once per frame
	void Update () {
        cnt++;
        
        if(cnt%10==0)
        {
            var v = testWork[0].CalcA001;
            v[0] = v[0] + 1;
        }
    }
}
}
