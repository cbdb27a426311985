using UnityEngine;

/// <summary>
/// The rocket shop's selector: the trigger of SlectPlanet, with the select and buy buttons shown by
/// SelectedRocket.
/// </summary>
public class SelectRocket : SlectPlanet
{
    public GameObject currentRocket
    {
        get { return currentPlanet; }
    }

    void Awake()
    {
        selectedKey = "SelectedRocket";
    }
}
