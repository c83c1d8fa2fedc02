/*
 * Each LateUpdate, makes a shadow sprite follow a target sprite. The shadow shows only while the
 * target is active and has a sprite. It takes its width from the sprite and the target's alpha,
 * and sits at the target's local position with y set to zero.
 */
using CoreSystem;
using UnityEngine;

public class UnitShadowHandler : CoreMonoBehaviour
{
    [SerializeField]
    private SpriteRenderer _taget;
    [SerializeField]
    [SetComponent("this")]
    private SpriteRenderer _shadow;

    private void Awake()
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

    private void LateUpdate()
    {
        ShadowUpdate();
    }

    private void ShadowUpdate()
    {
        _shadow.enabled = _taget.gameObject.activeSelf && _taget.sprite != null;
        if (_shadow.enabled)
        {
            var r = _taget.sprite.textureRect;
            var s = _shadow.transform.localScale;
            // Only the x scale follows the sprite. For example, a 200-pixel-wide rect gives 200 ×
            // 0.01 × 0.8 = 1.6, and the height scale is kept.
            s.x = (r.width * 0.01f)* 0.8f;
            _shadow.transform.localScale = s;
            var c = _shadow.color;
            c.a = _taget.color.a;
            _shadow.color = c;
            var p = _taget.transform.localPosition;
            p.y = 0;
            _shadow.transform.localPosition = p;
        }
    }
}
