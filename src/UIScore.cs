using UnityEngine;
using UnityEngine.UI;

public class UIScore : MonoBehaviour
{
    public Slider score;

    public void SetSlider(float complete)
    {
        score.normalizedValue = complete;
    }
}
