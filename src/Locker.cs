using System;
using UnityEngine;
using UnityEngine.UI;

public class Locker : MonoBehaviour
{
    public GameObject[] lockers;
    void Awake()
    {
        UpdateLockers();
    }
    public void UpdateLockers()
    {
        int openLevel = PlayerPrefs.GetInt("lastLevel", 1);
        foreach (GameObject locker in lockers)
        {
            if (Convert.ToInt32(locker.name) <= openLevel)
            {
                locker.GetComponent<Image>().color = Color.clear;
                locker.GetComponent<Image>().raycastTarget = false;
            }
        }
    }


}
