using UnityEngine;

/// <summary>
/// One mission (MedalN) of an achievement set. Its pref BBAchieve&lt;set&gt;&lt;N&gt; holds 0 once the
/// mission is cleared (AchieveTrophy); 1 means earned but not yet awarded (UnlockSelection).
/// </summary>
public class Trophy : MonoBehaviour
{
    public int achievementSet;
    public string trophyName;
    public string description;
    public int reward;
    public bool isUnlocked;

    public void CheckUnlock()
    {
        string key = "BBAchieve" + achievementSet + name.Replace("Medal", string.Empty);
        isUnlocked = PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0;
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.color = isUnlocked ? Color.white : Color.grey;
        }
    }
}
