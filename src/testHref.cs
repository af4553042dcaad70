/*
 * Logs the name of each href clicked in this object's TextPic, listening only while the component
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;

public class testHref : MonoBehaviour {

    public TextPic textPic;

    void Awake()
    {
        textPic = GetComponent<TextPic>();
    }
    void OnEnable()
    {
        // Awake runs before OnEnable, so textPic is already assigned here.
        textPic.onHrefClick.AddListener(OnHrefClick);
    }

    void OnDisable()
    {
        textPic.onHrefClick.RemoveListener(OnHrefClick);
    }
    void OnHrefClick(string hrefName)
    {
        Debug.Log("Click on the " + hrefName);
    }
}
