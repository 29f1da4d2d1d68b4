/*
 * One entry in the debuff display, holding the icon image and the name that DebuffDisplay searches
 * when it removes an entry by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DebuffListItem : MonoBehaviour
{
    [SerializeField] public Image Image;

    [SerializeField] public int Index;

    [SerializeField] public string debuffName;

    //This method will set image and name
    public void SetDebuffImage (Sprite image, string name)
    {
        Image.GetComponent<Image>().sprite = image;
        debuffName = name;
    }

    public void die()
    {
        Destroy(this);
    }

}
