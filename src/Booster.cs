using UnityEngine;

/// <summary>
/// Lives beside GameHud on the GUI object and closes its boost bundle.
/// </summary>
public class Booster : MonoBehaviour
{
    public void HideBoosterBundle()
    {
        GetComponent<GameHud>().BoostBundle.SetActive(false);
    }
}
