/*
 * Asks every Trophy below this set, hidden ones included, to check whether it unlocks.
 */
using UnityEngine;

public class AchievementSet : MonoBehaviour
{
    public void SetTrophies()
    {
        foreach (Trophy trophy in GetComponentsInChildren<Trophy>(true))
        {
            trophy.CheckUnlock();
        }
    }
}
