/*
 * Each frame, shows the sibling slider's 0–1 value as a whole percentage rounded down; for
 * example, 0.456 shows 45.
 */
using UnityEngine;

public class UIWindowOptionsSliderValue : MonoBehaviour
{
	public UILabel valueLabel;

	public void Update()
	{
		UISlider component = GetComponent<UISlider>();
		valueLabel.text = Mathf.FloorToInt(component.value * 100f).ToString();
	}
}
