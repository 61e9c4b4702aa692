using UnityEngine;

/// <summary>A row of the missions list shown before a game.</summary>
public class InGameAchievement : MonoBehaviour
{
    public UISprite myBall;
    public UILabel aTitle;
    public UILabel aDescription;

    public void PlayTween()
    {
        TweenScale.Begin(gameObject, 1f, Vector3.zero);
    }
}
