/*
 * Shows a division's life through the inherited SetLife. For non-enemy divisions it also shows a
 * land sprite, chosen from the LandImageObject table by the leader unit's land type index; enemy
 * divisions hide the land sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;

using DataSet;

public class TargetInfo2Handler : LifeBarExpander
{

	[SerializeField]
	[SetComponent("land")]
	private SpriteRenderer _land;

	[SerializeField]
	[SetAsset("LandImageObjects")]
	private LandImageObject _landImage;

	[SerializeField]
	private SpriteRenderer _taget;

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

	void LateUpdate()
	{
		
	}

	public void SetData(DataSet.DivisionData d)
	{
		SetLife(d.HP,d.MAXHP);

		if(d.ENEMY)
		{
			_land.enabled = false;
		}else{
			_land.sprite = _landImage.sprites[d.GetLeaderUnit().GetLandType()];
			_land.enabled = true;
		}
	}
}
