/*
 * Sets the UIRoot minimum and manual heights to overrideHeigth at Awake, only in touch builds
 * running on a touch device detected as a smartphone.
 */
using UnityEngine;

public class UIOverrideRoot : MonoBehaviour {

    public int overrideHeigth;
	void Awake () {
        if (GameConfig.buildType != GameConfig.BUILD_TYPE.TOUCH) return;
        if (!DeviceUtils.isTouch()) return;
        if (!AssetUIStorePre.isSmartphone()) return;
        UpdateRoot();	
	}

    void UpdateRoot()
    {
        UIRoot root = this.GetComponent<UIRoot>();
        root.minimumHeight  = overrideHeigth;
        root.manualHeight = overrideHeigth;
    }

}
