/*
 * MenuBase subclass defining a conversion rate and increment; its Unity callbacks do nothing.
 */
using UnityEngine;

public class convertCoinMenu : MenuBase
{
    const float CONVERSION_RATE = 10;
    const int INCREASE = 10;

    void Start()
    {

    }

    void Update()
    {
    }
    
}
