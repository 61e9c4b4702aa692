/*
 * Drives one pooled basketball from spawn to despawn, turning its physics contacts into scoring,
 * streak, power-up and tutorial effects for either the local player's ball or the other player's
 * ball, as chosen by isMyPlayerBall. Any collision before the net trigger marks the shot as
 * touched. Entering the Net trigger scores it. The first Floor contact ends it, counts as a miss
 * if no basket was scored, and despawns the ball a second later. Passing a PowerUp trigger arms
 * isConsumePowerUp, which a touched basket spends through ConsumePowerUp. All score, streak,
 * multiplier and flame state lives in shared Global fields, so each ball adds to or removes from
 * totals that persist across balls.
 */
using System.Collections;
using UnityEngine;

public class BallScript : MonoBehaviour
{
    /// <summary>
    /// Set on the first Floor contact so later floor bounces neither repeat the miss handling nor
    /// start a second despawn.
    /// </summary>
    private bool isCollidedToFloor;
    /// <summary>
    /// True once the ball has entered the Net trigger as a scored basket; from then on collisions
    /// no longer mark the shot as touched, and the floor contact skips the miss branch.
    /// </summary>
    private bool basket;
    /// <summary>
    /// True when the ball hit anything before scoring; a basket with this still false counts as
    /// Perfect and doubles the base score.
    /// </summary>
    private bool isNotFlawless;
    /// <summary>
    /// Armed by passing the PowerUp trigger, spent only on a touched basket, and cleared on the
    /// floor contact.
    /// </summary>
    private bool isConsumePowerUp;
    /// <summary>
    /// Child particle systems that form the flames on the ball; they are turned off on spawn and
    /// turned on for streak baskets.
    /// </summary>
    private ParticleSystem[] ballFlames;
    private bool isParented;

    /// <summary>
    /// Owner of the ball: ReportScore is called on it for local baskets, and its isArtificial
    /// decides whether other-player points are added here.
    /// </summary>
    public BasketballPlayer player;
    /// <summary>
    /// Chooses which set of Global counters and multipliers this ball's baskets and misses update.
    /// </summary>
    public bool isMyPlayerBall;

    /// <summary>
    /// Records that this ball added to Global.SCORE_MULTIPLIER through a 2x or 4x power-up, so the
    /// same basket can take the amount back out after its score is computed.
    /// </summary>
    private bool is2xOn;
    private bool is4xOn;

    /// <summary>
    /// Same per-ball record as above, but for OTHER_SCORE_MULTIPLIER.
    /// </summary>
    private bool isOther2xOn;
    private bool isOther4xOn;

    private GameObject ParticleBall;

    private int basketScore;

    private void Awake()
    {

        // Cached once so OnSpawned and the basket handlers can toggle the flames without searching
        // the children again.
        ballFlames = GetComponentsInChildren<ParticleSystem>();
    }

    /// <summary>
    /// Resets the per-shot state so a ball reused from the pool starts untouched and unscored, with
    /// no flames and no power-up multipliers of its own.
    /// </summary>
    private void OnSpawned()
    {
        foreach (ParticleSystem ps in ballFlames)
        {
            ps.enableEmission = false;
        }
        isCollidedToFloor = false;
        basket = false;
        isNotFlawless = false;

        is2xOn = false;
        is4xOn = false;

        isOther2xOn = false;
        isOther4xOn = false;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Any contact before scoring, whether rim, board or floor, marks the shot as touched.
        if (!basket)
        {
            isNotFlawless = true;
        }
        if (collision.collider.CompareTag("Floor") && !isCollidedToFloor)
        {
            SoundManager.instance.bounceBoard.Play();
            // A miss, meaning the floor was reached with no basket.
            if (!basket)
			{
				// Tutorial: a miss fails whichever step is pending, step 1 first, then step 2.
				if (Global.IS_TUTORIAL)
				{
					if (Global.CHECK_TUT_SCORE)
					{
						if (!Global.IS_POS1_SUCCESS)
						{
							Global.GAME_MANAGER.Pos1Failed ();
						}else if (!Global.IS_POS2_SUCCESS)
						{
							Global.GAME_MANAGER.Pos2Failed ();
						}
					}
				}
                // A local miss ends the streak: counters reset, net flames and car animations
                // stop, and any flame tier is taken back out of SCORE_MULTIPLIER, 4 or 2 to match
                // what CheckFlamesPowerUp added.
                if (isMyPlayerBall)
                {
                    Global.CONTINUOUS_SHOTS=0;
                    foreach (ParticleSystem ps in Global.NET_FLAMES)
                    {
                        ps.enableEmission=false;
                        
                    }
                    
                    foreach (GameObject obj in Global.CarsArray)
                    {
                        obj.GetComponent<Animation>().enabled=false;
                    }
                    SoundManager.instance.netBurning.Stop();
                    if(Global.IS_4X_FLAMES_ON)
                    {
                        Global.IS_4X_FLAMES_ON=false;
                        Global.SCORE_MULTIPLIER-=4;
                    }
                    if(Global.IS_2X_FLAMES_ON)
                    {
                        Global.IS_2X_FLAMES_ON=false;
                        Global.SCORE_MULTIPLIER-=2;
                    }
                    // In arcade mode each missed ball costs one remaining ball; baskets cost none.
                    if(Global.IS_ARCADE )
                    {
                        Global.BALLS_REMAINING -=1 ;
                    }
                }
                else
                {
                    // The net flames and cars are shared by both players, so a miss by the other
                    // player only turns them off when the local player has no flame tier running.
                    Global.OTHER_CONTINUOUS_SHOTS=0;

                    if(!Global.IS_2X_FLAMES_ON&&!Global.IS_4X_FLAMES_ON)
                    {
                        SoundManager.instance.netBurning.Stop();
                        foreach (ParticleSystem ps in Global.NET_FLAMES)
                        {
                            ps.enableEmission=false;
                            
                        }

                        foreach (GameObject obj in Global.CarsArray)
                        {
                            obj.GetComponent<Animation>().enabled=false;
                        }
                    }

                    if(Global.IS_OTHER_4X_FLAMES_ON)
                    {
                        Global.IS_OTHER_4X_FLAMES_ON=false;
                        Global.OTHER_SCORE_MULTIPLIER-=4;
                    }
                    if(Global.IS_OTHER_2X_FLAMES_ON)
                    {
                        Global.IS_OTHER_2X_FLAMES_ON=false;
                        Global.OTHER_SCORE_MULTIPLIER-=2;
                    }
                }
            }
            else
            {
				// After a basket in the tutorial, reaching the floor with step 2 still unfinished
				// fails step 2.
				if (Global.IS_TUTORIAL)
				{
					if (Global.CHECK_TUT_SCORE)
					{
						if (!Global.IS_POS2_SUCCESS)
						{
							Global.GAME_MANAGER.Pos2Failed();
						}
					}
				}
            }
            isCollidedToFloor = true;

            // Clearing here keeps an unspent power-up from carrying over; the delay lets the ball
            // roll for a second before it returns to the pool.
            isConsumePowerUp = false;

            StartCoroutine(DestroyBall(1.0f));
        }
        else if (collision.collider.CompareTag("Net"))
        {
            SoundManager.instance.bounceNet.Play();
        }
        else
        {
            SoundManager.instance.bounceBoard.Play();
        }
    }

    /// <summary>
    /// The Net trigger scores the basket; the PowerUp trigger only arms isConsumePowerUp for the
    /// basket that follows.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Net"))
        {
            // Other player's ball: the same flow as the local branch below, but on the OTHER_
            // counters and without tutorial steps, rewards or achievements.
            if (!isMyPlayerBall)
            {
                // Perfect means no collision since spawn.
                if (!isNotFlawless)
                {
                    StartCoroutine(ShowText(Global.BOARD_LABEL, "Perfect!!!", 0.8f));

                    Global.OTHER_FLAWLESS_BASKETS++;
                    Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS++;

                    SoundManager.instance.perfect.Play();
                }
                else
                {
                    if(isConsumePowerUp)
                    {
                        Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS = 0;
                        isConsumePowerUp=false;
                        ConsumePowerUp();
                    }
                    else
                    {
                        Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS =0;
                    }
                }

                basket = true;
                ParticleBall = Instantiate(Global.PARTICLE);
                ParticleBall.transform.localPosition = new Vector3(-0.02549362f,9.237518f,38.57926f);
                Global.OTHER_BASKETS ++;

                SoundManager.instance.basket.Play();

                // Base 2 points, doubled for Perfect, times the score multiplier (read as 1 when
                // below 1) and the power multiplier. For example, a Perfect basket with
                // OTHER_SCORE_MULTIPLIER 4 and OTHER_POWER_MULTIPLIER 1 gives 2*2*4*1 = 16.
                basketScore = 2 * (isNotFlawless ? 1 : 2) * (Global.OTHER_SCORE_MULTIPLIER < 1 ? 1 : Global.OTHER_SCORE_MULTIPLIER) * Global.OTHER_POWER_MULTIPLIER;
                
                // Points for this side are only added here when the opponent is artificial.
                if (player.isArtificial)
                {
                    Global.OTHER_BASKET_POINTS += basketScore;
                }
                
                // Perfect baskets fill the bar twice as fast: 7 Perfect baskets (7*0.15 = 1.05) or
                // 14 touched ones (14*0.075 = 1.05) reach 1, which raises the power multiplier by
                // one and empties the bar.
                Global.GAME_MANAGER.networkPointsSlider.sliderValue+=( isNotFlawless ? 0.075f : 0.15f);
                if (basketScore > 2)
                {
                    Global.GAME_MANAGER.StartShowOtherPointsCoroutine("+" + basketScore);
                }
                if (Global.GAME_MANAGER.networkPointsSlider.sliderValue >= 1)
                {
                    Global.OTHER_POWER_MULTIPLIER++;
                    Global.GAME_MANAGER.networkPointsSlider.sliderValue = 0;
                }

                // A power-up multiplier applied by ConsumePowerUp above lasts for this basket only
                // and is removed here.
                if (isOther2xOn)
                {
                    isOther2xOn = false;
                    Global.OTHER_SCORE_MULTIPLIER -= 2;
                }

                if (isOther4xOn)
                {
                    isOther4xOn = false;
                    Global.OTHER_SCORE_MULTIPLIER -= 4;
                }


                // Checked before the increment, so ball flames start on the fourth basket in a
                // row, when the counter reads 3.
                if (Global.OTHER_CONTINUOUS_SHOTS>2)
                {
                    foreach (ParticleSystem ps in ballFlames)
                    {
                        ps.enableEmission = true;
                    }
                    SoundManager.instance.ballFlames.Play();
                }
                Global.OTHER_CONTINUOUS_SHOTS++;
            }
            else
            {
				// Tutorial: a basket completes step 1, or step 2 if it spent a power-up; clearing
				// CHECK_TUT_SCORE stops the later floor contact from reporting a failure.
				if (Global.IS_TUTORIAL)
				{
					if (Global.CHECK_TUT_SCORE)
					{
						if (!Global.IS_POS1_SUCCESS)
						{
							Global.CHECK_TUT_SCORE = false;
							Global.IS_POS1_SUCCESS = true;

							Global.GAME_MANAGER.Pos1Success ();
						}else if (!Global.IS_POS2_SUCCESS && isConsumePowerUp)
						{
							Global.CHECK_TUT_SCORE = false;
							Global.IS_POS2_SUCCESS = true;

							//Immidiate Effect
							Global.BOARD_POWERUP.SetActive(false);
							Global.BOARD_SPRITE.gameObject.SetActive(false);
							Global.BOARD_SPRITE.text = string.Empty;

							Global.GAME_MANAGER.Pos2Success ();
						}
					}


					// Returns before basket is set and before any scoring, multiplier or flame
					// logic, so tutorial shots never change the score.
					ParticleBall = Instantiate(Global.PARTICLE);
					ParticleBall.transform.localPosition = new Vector3(-0.02549362f,9.237518f,38.57926f);
					return;
				}

                if (!isNotFlawless)
                {
                    StartCoroutine(ShowText(Global.BOARD_LABEL, "Perfect!!!", 0.8f));

                    Global.FLAWLESS_BASKETS++;
                   
                    Debug.Log("Global FlawLess_bakset "+Global.FLAWLESS_BASKETS);

                    // A reward is sent at every FLAWLESS_BASKETS_NO-th Perfect basket, counted
                    // across balls because FLAWLESS_BASKETS is global.
                    if (Global.FLAWLESS_BASKETS%Global.FLAWLESS_BASKETS_NO==0)
                    {
                        Debug.Log("Give reward To user on flowless basket");
						RewardMobSDK.RewardMob.instance.SendReward(Global.FLAWLESS_BASKETS+" "+Global.FLAWLESS_BASKETS_MSG,1);
                    }

                    Global.CONTINUOUS_FLAWLESS_SHOTS++;
                    MyCamera.instance.Shake();
                    SoundManager.instance.perfect.Play();
                }
                else
                {
                    // A power-up is spent only on a touched basket; a Perfect basket leaves
                    // isConsumePowerUp armed until the floor contact clears it.
                    if(isConsumePowerUp)
                    {

                        Global.CONTINUOUS_FLAWLESS_SHOTS=0;
                        isConsumePowerUp=false;

                        Global.BONUS++;

                        Debug.Log("Every Three Bonus "+Global.BONUS);

                        // BONUS counts spent power-ups, and every EVERY_THREE_BONUS-th one sends a
                        // reward.
                        if (Global.BONUS % Global.EVERY_THREE_BONUS == 0)
                        {
                            Debug.Log("Reward User on Every 3 bonus");
							RewardMobSDK.RewardMob.instance.SendReward(Global.EVERY_THREE_BONUS_MSG,1);
                        }
                        // Called before basketScore is computed, so a 2x or 4x power-up raises
                        // SCORE_MULTIPLIER for this very basket.
                        ConsumePowerUp();
                    }
                    else
                    {
                        Global.CONTINUOUS_FLAWLESS_SHOTS =0;
                    }
                }

                basket = true;

                ParticleBall = Instantiate(Global.PARTICLE);
                ParticleBall.transform.localPosition = new Vector3(-0.02549362f, 9.237518f, 38.57926f);

                Global.BASKETS++;

                // Example: a touched basket that just spent a 2x power-up, with SCORE_MULTIPLIER 0
                // before it and POWER_MULTIPLIER 1, makes the multiplier 2 and the score 2*1*2*1 =
                // 4, and the 2 is removed below. With no power-up the clamp turns the 0 into 1,
                // giving 2*1*1*1 = 2.
                basketScore = 2 * (isNotFlawless ? 1 : 2) * (Global.SCORE_MULTIPLIER < 1 ? 1 : Global.SCORE_MULTIPLIER) * Global.POWER_MULTIPLIER;
                Global.BASKET_POINTS += basketScore;
                SoundManager.instance.basket.Play();
                
                player.ReportScore();

                // Only scores above the plain 2 points get a floating +N.
                if (basketScore > 2)
                {
                    Global.GAME_MANAGER.StartShowPointsCoroutine("+" + basketScore);
                }
                
			// The TWENTY_PREF flag in PlayerPrefs makes this reward a one-time event across
			// sessions.
			if (Global.BASKET_POINTS >= Global.FIRST_TWENTY_SCORE &&PlayerPrefs.GetInt(Global.TWENTY_PREF) == 0 )
                {
					PlayerPrefs.SetInt (Global.TWENTY_PREF,1);
					Debug.Log ("Give Reward On 20+ plus score");
					RewardMobSDK.RewardMob.instance.SendReward (Global.SCORE_TWENTY_MSG,1);
                }


                // Same bar rule as for the other player: 0.15 per Perfect basket, 0.075 otherwise,
                // and the power multiplier goes up by one when the bar reaches 1.
                Global.GAME_MANAGER.pointsSlider.sliderValue+=( isNotFlawless ? 0.075f : 0.15f);

                if (Global.GAME_MANAGER.pointsSlider.sliderValue>=1)
                {
                    Global.POWER_MULTIPLIER++;
                    Global.GAME_MANAGER.pointsSlider.sliderValue = 0;
                }
                if(is2xOn)
                {
                    is2xOn=false;
                    Global.SCORE_MULTIPLIER-=2;
                }
                
                if(is4xOn)
                {
                    is4xOn=false;
                    Global.SCORE_MULTIPLIER-=4;
                }

                // Same threshold as for the other player: ball flames from the fourth basket in a
                // row.
                if(Global.CONTINUOUS_SHOTS>2)
                {
                    foreach (ParticleSystem ps in ballFlames)
                    {
                        ps.enableEmission=true;
                        
                    }
                    
                    SoundManager.instance.ballFlames.Play();
                    
                }
                Global.CONTINUOUS_SHOTS++;
            }

            // Runs after the streak counters were incremented, so the third basket in a row, with
            // a counter of 3, already lights the net flames; tutorial shots returned earlier and
            // never reach this.
            CheckFlamesPowerUp();
        }
        else if (other.CompareTag("PowerUp"))
        {
            isConsumePowerUp= true;
        }
    }

    /// <summary>
    /// Spends the power-up named by Global.ACTIVE_POWERUP: stops the power-up coroutine, hides the
    /// board power-up, applies the effect, then starts the coroutine again. A name matching none of
    /// the four cases only hides the board and shows that name.
    /// </summary>
    private void ConsumePowerUp()
    {
        Global.GAME_MANAGER.StopPowerUpCoroutine();

        Global.BOARD_POWERUP.SetActive(false);
        Global.BOARD_SPRITE.gameObject.SetActive(false);
        Global.BOARD_SPRITE.text = string.Empty;

        if (Global.ACTIVE_POWERUP == "ExtraBall")
        {
            SoundManager.instance.Epic.Play();
            Global.BALLS_REMAINING += 1;
            Global.GAME_MANAGER.StartShowTextCoroutine(Global.ACTIVE_POWERUP);
        }
        else if (Global.ACTIVE_POWERUP == "ExtraTime")
        {
            Global.TIME_REMAINING += 10;
            Global.GAME_MANAGER.StartShowTextCoroutine(Global.ACTIVE_POWERUP);
        }
        else if (Global.ACTIVE_POWERUP == "2x")
        {
            // The 2x is added to the shared multiplier and flagged on this ball so OnTriggerEnter
            // can remove it right after scoring; the text previews that basket's score, for
            // example 2*1*2*1 = 4.
            if (isMyPlayerBall)
            {
                SoundManager.instance.welldone.Play();
                
                is2xOn = true;
                Global.SCORE_MULTIPLIER += 2;
                Global.GAME_MANAGER.StartShowTextCoroutine("" + 2 * (isNotFlawless ? 1 : 2) * Global.SCORE_MULTIPLIER * Global.POWER_MULTIPLIER);
            }
            else
            {
                isOther2xOn = true;
                Global.OTHER_SCORE_MULTIPLIER += 2;
                Global.GAME_MANAGER.StartOtherShowTextCoroutine("" + 2 * (isNotFlawless ? 1 : 2) * Global.OTHER_SCORE_MULTIPLIER * Global.OTHER_POWER_MULTIPLIER);   
            }
        }
        else if (Global.ACTIVE_POWERUP == "4x")
        {
            if (isMyPlayerBall)
            {
                SoundManager.instance.Amezing.Play();
                is4xOn = true;
                Global.SCORE_MULTIPLIER += 4;
                Global.GAME_MANAGER.StartShowTextCoroutine("" + 2 * (isNotFlawless ? 1 : 2) * Global.SCORE_MULTIPLIER * Global.POWER_MULTIPLIER);
            }
            else
            {
                isOther4xOn = true;
                Global.OTHER_SCORE_MULTIPLIER += 4;
                Global.GAME_MANAGER.StartOtherShowTextCoroutine("" + 2 * (isNotFlawless ? 1 : 2) * Global.OTHER_SCORE_MULTIPLIER * Global.OTHER_POWER_MULTIPLIER);
            }
        }

        if(isMyPlayerBall)
        {
            Global.GAME_MANAGER.StartShowTextCoroutine(Global.ACTIVE_POWERUP);
        }
        else
        {
            Global.GAME_MANAGER.StartOtherShowTextCoroutine(Global.ACTIVE_POWERUP);
        }

        Global.GAME_MANAGER.StartPowerUpCoroutine();
    }

    /// <summary>
    /// Runs after each scored basket. Once a player has more than two baskets in a row, it sets
    /// their flame tier: 4x when more than two of them were also Perfect in a row, otherwise 2x.
    /// Tiers are swapped by adjusting the multiplier, so the two tiers don't stack.
    /// </summary>
    private void CheckFlamesPowerUp()
    {
        if(isMyPlayerBall)
        {
            if(Global.CONTINUOUS_SHOTS>2)
            {
                CheckAchievements();
                
                if(Global.CONTINUOUS_FLAWLESS_SHOTS>2)
                {
                    
                    // Already at 4x: the tier stays, and the flames are only kept on below.
                    if(!Global.IS_4X_FLAMES_ON)
                    {
                        if(Global.IS_2X_FLAMES_ON)
                        {
                            Global.IS_2X_FLAMES_ON = false;
                            Global.SCORE_MULTIPLIER -= 2;
                        }
                        Global.GAME_MANAGER.StartShowTextCoroutine("x 4");
                        Global.SCORE_MULTIPLIER += 4;
                        Global.IS_4X_FLAMES_ON = true;
                        foreach (ParticleSystem ps in Global.NET_FLAMES)
                        {
                            ps.emissionRate = 50;    
                            ps.gravityModifier=0;
                        }
                        foreach (GameObject obj in Global.CarsArray)
                        {
                            obj.GetComponent<Animation>().enabled=true;
                        }
                    }
                }
                else
                {
                    if(!Global.IS_2X_FLAMES_ON)
                    {
                        // Dropping from 4x to 2x subtracts 2, which leaves 2 of the 4 added; no x
                        // 2 text is shown for this downgrade.
                        if (Global.IS_4X_FLAMES_ON)
                        {
                            Global.IS_4X_FLAMES_ON = false;
                            Global.SCORE_MULTIPLIER -= 2;
                            Global.IS_2X_FLAMES_ON = true;
                            foreach(ParticleSystem ps in Global.NET_FLAMES)
                            {
                                ps.emissionRate=30;
                            }
                            
                            foreach (GameObject obj in Global.CarsArray)
                            {
                                obj.GetComponent<Animation>().enabled=true;
                            }
                        }
                        else
                        {
                            Global.GAME_MANAGER.StartShowTextCoroutine("x 2");
                            Global.SCORE_MULTIPLIER += 2;
                            Global.IS_2X_FLAMES_ON = true;
                            foreach(ParticleSystem ps in Global.NET_FLAMES)
                            {
                                ps.emissionRate=30;                               
                            }
                            foreach (GameObject obj in Global.CarsArray)
                            {
                                obj.GetComponent<Animation>().enabled=true;
                            }
                        }
                    }
                }
                foreach(ParticleSystem ps in Global.NET_FLAMES)
                {
                   ps.enableEmission = true;
                }
                
                if (!SoundManager.instance.netBurning.isPlaying)
                    SoundManager.instance.netBurning.Play();
            }
            
        }
        else
        {
            if(Global.OTHER_CONTINUOUS_SHOTS>2)
            {
               
                if(Global.OTHER_CONTINUOUS_FLAWLESS_SHOTS>2)
                {
                    
                    if(!Global.IS_OTHER_4X_FLAMES_ON)
                    {
                        if(Global.IS_OTHER_2X_FLAMES_ON)
                        {
                            Global.IS_OTHER_2X_FLAMES_ON = false;
                            Global.OTHER_SCORE_MULTIPLIER -= 2;
                        }
                        Global.GAME_MANAGER.StartOtherShowTextCoroutine("x 4");
                        Global.OTHER_SCORE_MULTIPLIER += 4;
                        Global.IS_OTHER_4X_FLAMES_ON = true;
                        foreach (ParticleSystem ps in Global.NET_FLAMES)
                        {
                            ps.emissionRate = 50;    
                            ps.gravityModifier=0;
                        }
                        foreach (GameObject obj in Global.CarsArray)
                        {
                            obj.GetComponent<Animation>().enabled=true;
                        }
                    }
                }
                else
                {
                    if(!Global.IS_OTHER_2X_FLAMES_ON)
                    {
                        if (Global.IS_OTHER_4X_FLAMES_ON)
                        {
                            Global.IS_OTHER_4X_FLAMES_ON = false;
                            Global.OTHER_SCORE_MULTIPLIER -= 2;
                            Global.IS_OTHER_2X_FLAMES_ON = true;
                            // The net flames are shared, so the other player's 2x doesn't lower
                            // the emission rate while the local player holds 4x.
                            if(!Global.IS_4X_FLAMES_ON)
                            {
                                foreach(ParticleSystem ps in Global.NET_FLAMES)
                                {
                                    ps.emissionRate=30;
                                }
                                
                                foreach (GameObject obj in Global.CarsArray)
                                {
                                    obj.GetComponent<Animation>().enabled=true;
                                }
                            }
                            
                        }
                        else
                        {
                            Global.GAME_MANAGER.StartOtherShowTextCoroutine("x 2");
                            Global.OTHER_SCORE_MULTIPLIER += 2;
                            Global.IS_OTHER_2X_FLAMES_ON = true;
                            if(!Global.IS_4X_FLAMES_ON)
                            {
                                foreach(ParticleSystem ps in Global.NET_FLAMES)
                                {
                                    ps.emissionRate=30;
                                }
                                
                                foreach (GameObject obj in Global.CarsArray)
                                {
                                    obj.GetComponent<Animation>().enabled=true;
                                }
                            }
                        }
                    }
                }
                foreach (ParticleSystem ps in Global.NET_FLAMES)
                {
                   ps.enableEmission = true;
                }
                foreach (GameObject obj in Global.CarsArray)
                {
                    obj.GetComponent<Animation>().enabled=true;
                }
                if (!SoundManager.instance.netBurning.isPlaying)
                    SoundManager.instance.netBurning.Play();
            }
           
        }
    }


    /// <summary>
    /// Achievements apply only in achievement set 2. HasKey skips trophies that are already earned;
    /// AchieveTrophy records the key.
    /// </summary>
    private void CheckAchievements()
    {
        if(PlayerPrefs.GetInt("BBCurrentAchievmentSet") ==2)
        {
            // Only reached when CONTINUOUS_SHOTS is above 2; this trophy needs the fifth basket in
            // a row, when the counter is above 4.
            if (!PlayerPrefs.HasKey("BBAchieve21")&&Global.CONTINUOUS_SHOTS>4)
            {
                Global.GAME_MANAGER.AchieveTrophy("BBAchieve21");
            }
            // Needs more than two Perfect baskets in a row.
            if (!PlayerPrefs.HasKey("BBAchieve24")&&Global.CONTINUOUS_FLAWLESS_SHOTS>2)
            {
                Global.GAME_MANAGER.AchieveTrophy("BBAchieve24");
            }
        }
        
    }
    
    /// <summary>
    /// The owner fields are cleared before despawn, so a reused ball carries no player until they
    /// are assigned again.
    /// </summary>
    private IEnumerator DestroyBall(float time)
    {
        yield return new WaitForSeconds(time);
        isMyPlayerBall = false;
        player = null;
        PoolManager.Pools["Ball"].Despawn(transform);
    }

    /// <summary>
    /// Shows text on the label for the given number of seconds, then blanks it.
    /// </summary>
    private IEnumerator ShowText(UILabel label, string text, float time)
    {
        label.text = text;
        yield return new WaitForSeconds(time);
        label.text = string.Empty;
    }
}
