/*
 * Turns input into shots: in Start the local player registers as GameManager's bbPlayer, and in
 * Update a press followed by an upward release becomes a shot only while Global.CAN_SWIPE holds
 * and the touch panel is shown; a rival instead shoots from a timed coroutine. Shoot spawns a ball
 * from the Ball pool, records its owner and texture, and sets its velocity from a power of about 0
 * to 1.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The shooter spawned in a level. The local player shoots on an upward swipe over the touch panel;
/// an artificial rival shoots by itself every few seconds while a game is playing.
/// </summary>
public class BasketballPlayer : MonoBehaviour
{
    public bool isArtificial;
    public Transform ballPrefab;
    public float minSwipe = 50f;
    public float fullPowerSwipe = 500f;
    public float force = 20f;
    private Vector3 touchStart;
    private bool isTouching;
    private Transform lastBall;

    void Start()
    {
        if (isArtificial)
        {
            StartCoroutine("ShootByItself");
        }
        else
        {
            GameManager._instance.bbPlayer = this;
        }
    }

    void Update()
    {
        if (isArtificial) return;
        if (Input.GetMouseButtonDown(0))
        {
            touchStart = Input.mousePosition;
            isTouching = true;
        }
        if (Input.GetMouseButtonUp(0) && isTouching)
        {
            isTouching = false;
            // Only the vertical distance counts: a 300-pixel swipe passes minSwipe and sets power
            // to 300 / 500 = 0.6.
            float swipe = Input.mousePosition.y - touchStart.y;
            if (swipe > minSwipe && Global.CAN_SWIPE && GameManager._instance.panelTouch.activeInHierarchy)
            {
                Global.IS_SWIPED = true;
                Global.TOTAL_SHOTS++;
                Global.POWER_SLIDER.sliderValue = swipe / fullPowerSwipe;
                Shoot(Global.POWER_SLIDER.sliderValue);
            }
        }
    }

    IEnumerator ShootByItself()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(2f, 4f));
            // With no physics here, a ball lands only when its contacts are reported.
            if (Global.IS_GAME_PLAYING && (lastBall == null || !lastBall.gameObject.activeSelf))
            {
                Shoot(Random.Range(0.6f, 1f));
            }
        }
    }

    public void TutorialShoot()
    {
        Shoot(0.8f);
    }

    void Shoot(float power)
    {
        SoundManager.instance.ballThrow.Play();
        Transform ball = PoolManager.Pools["Ball"].Spawn(ballPrefab, transform.position + new Vector3(0f, 2f, 1f), Quaternion.identity);
        lastBall = ball;
        BallScript ballScript = ball.GetComponent<BallScript>();
        ballScript.player = this;
        ballScript.isMyPlayerBall = !isArtificial;
        ball.GetComponent<Renderer>().material.mainTexture = isArtificial ? Global.OTHER_BALL_TEXTURE : Global.MY_BALL_TEXTURE;
        // Upward and forward speeds are equal: power 0.6 with force 20 gives (0, 12, 12).
        ball.GetComponent<Rigidbody>().velocity = new Vector3(0f, power * force, power * force);
    }

    public void ReportScore()
    {
        // Offline, the score is never sent.
        if (!NetworkManager.instance.isOffLineMode)
        {
            GetComponent<PhotonView>().RPC("ReportOtherScore", PhotonTargets.Others, Global.BASKET_POINTS);
        }
    }
}
