/*
 * Shows one stat's upgrade progress as a slider value and a price label, and hides its buy button
 * once the fraction is exactly 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItem : MonoBehaviour {

    public Slider slider;
    public Text price_label;
    public GameObject button;

    public void SetValue(float percentage, int price) {

        if (percentage == 1f) {
            button.SetActive (false);
        } else {
            button.SetActive (true);
        }

        slider.value = percentage;
        price_label.text = price.ToString();

    }

}
