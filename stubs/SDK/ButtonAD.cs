// Stand-in for the ad SDK's reward-video button: the video is requested and counts as watched to the end.
using System;
using UnityEngine;

public class ButtonAD : MonoBehaviour
{
    public void OnClick(Action callback)
    {
        SDKManager.Instance.AdShowRequest_Unity(ADSort.REWARD, 1);
        callback();
    }
}
