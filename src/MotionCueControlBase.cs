/*
 * Runs queued cues one after another in a single coroutine; each cue carries a mode of type T plus
 * optional arguments or a callback. Callers enqueue with Add, then start with CueStart or
 * CueStartWait. The derived class supplies QueExec, and the next cue is dequeued only after that
 * enumerator finishes. _cueCoroutine is non-null while a run is in progress and is reset to null
 * when the queue empties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class MotionCueControlBase<T> : CoreSystem.CoreMonoBehaviour
{
	public class CUE{
		public T mode;
		public object[] option;
		public System.Action action;

		public CUE()
        {
            this.mode = default(T);
            this.option = null;
            this.action = null;
        }
	}

	public bool Kill = true;

	private Queue<CUE> _cue = new Queue<CUE>();

	private Coroutine _cueCoroutine;

	void Awake()
	{
		
	}

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    { 
    }


	public abstract IEnumerator QueExec(CUE obj);

	IEnumerator CueStartExec(){
		// Count is checked before each cue, so cues added during a run are also executed.
		while(_cue.Count>0){
			var obj = _cue.Dequeue();
			yield return QueExec(obj);
		}
		_cueCoroutine = null;
	}

	public Coroutine CueStart(){
		_cueCoroutine = StartCoroutine(CueStartExec());
		return _cueCoroutine;
	}

	/// <summary>
	/// Returns at once when nothing is queued; otherwise it waits until the run sets _cueCoroutine
	/// back to null.
	/// </summary>
	public IEnumerator CueStartWait(){
		if (_cue.Count == 0) yield break;
		_cueCoroutine = StartCoroutine(CueStartExec());
		yield return new WaitUntil(()=>_cueCoroutine == null);
	}

	void CueKill(){
		StopCoroutine(_cueCoroutine);
		_cueCoroutine = null;
	}

	void CueStop(){
		StopCoroutine(_cueCoroutine);
		_cueCoroutine = null;
	}

	public void Add(T m){
		CUE c = new CUE();
		c.mode = m;
		_cue.Enqueue(c);
	}

	public void Add(T m,params object[] obj){
		CUE c = new CUE();
		c.mode = m;
		c.option = new object[obj.Length];
		for (int i = 0; i < obj.Length; i++)
		{
			c.option[i] = obj[i];
		}

		_cue.Enqueue(c);
	}

	public void Add(T m,System.Action ac){
		CUE c = new CUE();
		c.mode = m;
		c.action = ac;
		_cue.Enqueue(c);
	}

	public void Clear(){
		_cue.Clear();
	}
}
