/*
 * Holds a stat with base, maximum and current values and mirrors it onto a HealthBarScript.
 * CurrentValue is clamped to the range 0 to maxVal, and UpdateHealth hands the bar the current
 * share of the maximum.
 */
using UnityEngine;


[System.Serializable]
public class Stat
{
    [SerializeField]
    private HealthBarScript bar;
    [SerializeField]
    private float baseVal;
    [SerializeField]
    private float maxVal;
    [SerializeField]
    private float currentVal;

    public float CurrentValue
    {
        get
        {
            return currentVal;
        }
        set
        {
            // With maxVal 50, setting 60 stores 50 and setting -5 stores 0; lowering MaxVal later
            // does not re-clamp.
            currentVal = Mathf.Clamp(value, 0, maxVal);
        }
    }

    public float BaseValue
    {
        get
        {
            return baseVal;
        }
    }

    public float MaxVal
    {
        get
        {
            return maxVal;
        }
        set
        {
            maxVal = value;
        }
    }

    public void Initialize()
    {
        this.MaxVal = maxVal;
        this.CurrentValue = currentVal;
        bar.Value = this.MaxVal;
    }

    public void UpdateHealth()
    {
        bar.Value = CurrentValue / MaxVal;
    }

}
