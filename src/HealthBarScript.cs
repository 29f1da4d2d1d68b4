/*
 * Drives a UI Image's fill amount as a bar. The serialized fillAmount is applied in Start, and the
 * Value setter stores a new fraction and pushes it to the image. FullHealth fills the image
 * outright without touching the stored fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarScript : MonoBehaviour
{
    [SerializeField]
    private float fillAmount;
    [SerializeField]
    private Image image;

    public float Value
    {
        set
        {
            fillAmount = value;

            if (image.fillAmount != fillAmount)
            {
                image.fillAmount = fillAmount;
            }
        }
    }
    void Start()
    {
        image.fillAmount = fillAmount;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void HandleBar()
    {
        Debug.Log("image fill amount " + image.fillAmount.ToString() + " . barscript fill amount " + fillAmount.ToString());
        if (image.fillAmount != fillAmount)
        {
            image.fillAmount = fillAmount;
        }
    }

    public void FullHealth()
    {
        image.fillAmount = 1f;
    }
}
