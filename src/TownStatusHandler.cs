/*
 * Shows a town's id and name from a MapData passed as the first argument. Both the image and the
 * name are cleared when that argument is null or when ClearData is called. Start blanks the
 * display so nothing shows before data arrives. The image is only ever cleared here.
 */
using CoreSystem;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TownStatusHandler : CoreMonoBehaviour, IStatusHandler
{
    [SerializeField]
    [SetComponent("image")]
    private Image _image;
    [SerializeField]
    [SetComponent("name")]
    private TextMeshProUGUI _name;

    [SerializeField]
    private TownImageObject _townImageObject;

    [SerializeField]
    void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        _image.sprite = null;
        _name.text = "";
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateData()
    {

    }

    public void SetData(params object[] obj)
    {
        // obj must have at least one element.
        if( obj[0] != null)
        {
            // Any type other than MapData becomes null here.
            var map = obj[0] as MapData;
            // The name is shown as "id:name".
            _name.text = StringExtensions.Params("{0}:{1}",map.id,map.name);
        }
        else
        {
            _image.sprite = null;
            _name.text = "";
        }
    }

    public void ClearData()
    {
        _image.sprite = null;
        _name.text = "";
    }


}
