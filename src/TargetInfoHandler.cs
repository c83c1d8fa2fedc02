/*
 * Shows a division's life on a ValueControl bar. For non-enemy divisions it also shows a UI land
 * image, picked from the LandImageObject table by the leader unit's land type; enemy divisions
 * hide the land image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;

using DataSet;


public class TargetInfoHandler : CoreMonoBehaviour
{

	[SerializeField]
	[SetComponent("land")]
	private Image _land;

	[SerializeField]
	[SetAsset("LandImageObjects")]
	private LandImageObject _landImage;

	[SerializeField]
	[SetComponent("life")]
	private ValueControl _lifebar;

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

	/// <summary>
	/// Writes the current and maximum values to value1 and max1 of the bar.
	/// </summary>
	private void SetLife(float now,float max)
	{
		_lifebar.value1 = now;
		_lifebar.max1 = max;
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
