using UnityEngine;

/// <summary>
/// The view component on every window: it hands the window's life cycle to the hot code, which
/// knows the view by the window's name.
/// </summary>
public class UIWindow : MonoBehaviour
{
    void Awake()
    {
        HotFacade.UIAwake(gameObject);
    }

    void OnEnable()
    {
        HotFacade.UIShow(gameObject.name);
    }

    void OnDisable()
    {
        HotFacade.UIClose(gameObject.name);
    }

    void OnDestroy()
    {
        HotFacade.UIDestroy(gameObject.name);
    }
}
