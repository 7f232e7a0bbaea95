/*
 * Runs a round of pass typing: it shows a random numeric pass, checks the typed digits on each
 * Sorgula call and adds time for each finished pass. A wrong digit or an empty timer ends the
 * round through OnDeath. Update counts down only while the static gameWorking flag is set.
 * GameStart sets that flag; OnDeath or a pause clears it. One second after a death, DeathPanelShow
 * shows the death panel and, every third death, may show an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PassHolderScript : MonoBehaviour {

    public string sorulanPass;
    public string girilenPass;
    public Text sorulanPassText;
    public Text girilenPassText;
    public Text timerText;
    public float timeRemaining;
    /// <summary>
    /// Static so UIscript can pause and resume the timer. It also keeps its value across scene
    /// reloads, so after a restart the timer waits for GameStart.
    /// </summary>
    public static bool gameWorking;
    public GameObject deathPanel;
    public Text scoreText;
    public Text highScoreText;
    private int girilenToplamSifre;
    private int highScore;
    public GameObject errorImage;
    public GameObject readyGoHolder;
    public GameObject whitePanel;
    public AudioSource AS;
    public AudioClip buttonAuido;
    public AudioClip dogruSfireAudio;
    public AudioClip yanlisSifreAudio;
    public AudioClip patlamaAudio;
    public AudioManagerScript AMS;
    /// <summary>
    /// Static, so it counts deaths across scene reloads. At 2, the next Start loads an
    /// interstitial; reaching 3 shows it and resets the count to 0.
    /// </summary>
    private static int deathCount;
    private InterstitialAd interstitial;

	void Start () {
        // Random.Range with ints leaves out the upper bound, so this gives 1000–9998, always four
        // digits.
        sorulanPass = Random.Range(1000, 9999).ToString();
        sorulanPassText.text = "Pass:" + sorulanPass;

        if(deathCount == 2)
        {
            interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
            interstitial.LoadAd(new AdRequest.Builder().Build());
        }
             
        
	}

    public void GameStart()
    {
        readyGoHolder.SetActive(false);
        gameWorking = true;
        AMS.startAudios();
    }

    public void Sorgula()
    {
        girilenPassText.text = girilenPass;

        // Prefix check. With pass 4821 and input 48, Substring(0, 2) is "48", so play goes on. A
        // wrong digit makes the strings differ and ends the round.
        if(sorulanPass.Substring(0, girilenPass.Length) == girilenPass)
        {
            AS.PlayOneShot(buttonAuido);

            if (sorulanPass.Length == girilenPass.Length)
            {
                girilenToplamSifre++;
                AS.PlayOneShot(dogruSfireAudio);

                girilenPass = string.Empty;
                girilenPassText.text = girilenPass;

                // The count has already gone up. Passes 1–10 are each followed by another
                // four-digit pass, and the 11th correct pass brings the first five-digit one.
                // Longer tiers add more time.
                if (girilenToplamSifre <= 10)
                {
                    sorulanPass = Random.Range(1000, 9999).ToString();
                    sorulanPassText.text = "Pass:" + sorulanPass;
                    timeRemaining += 2f;
                }

                if (girilenToplamSifre >= 11 && girilenToplamSifre <= 20)
                {
                    sorulanPass = Random.Range(10000, 99999).ToString();
                    sorulanPassText.text = "Pass:" + sorulanPass;
                    timeRemaining += 2.5f;
                }
                if (girilenToplamSifre >= 21 && girilenToplamSifre <= 30)
                {
                    sorulanPass = Random.Range(100000, 999999).ToString();
                    sorulanPassText.text = "Pass:" + sorulanPass;
                    timeRemaining += 3f;
                }
                if (girilenToplamSifre >= 31)
                {
                    sorulanPass = Random.Range(1000000, 9999999).ToString();
                    sorulanPassText.text = "Pass:" + sorulanPass;
                    timeRemaining += 3.5f;
                }             
            }           
        }

        else
        {
            AS.PlayOneShot(yanlisSifreAudio);
            girilenPassText.color = Color.red;
            OnDeath();
        }
    }
	
	void Update () {
	    if(gameWorking == true)
        {
            // Frame time is subtracted each frame, and the timer shows two decimals.
            timeRemaining -= Time.deltaTime;
            timerText.text = timeRemaining.ToString("f2");
            // OnDeath clears gameWorking, so this fires once and the countdown stops. The text is
            // forced to "0.00" because the remaining time can still be just above zero.
            if(timeRemaining <= 0.03f)
            {
                
                AS.PlayOneShot(yanlisSifreAudio);
                OnDeath();
                timerText.text = "0.00";
            }
        }
	}

    private void OnDeath()
    {
        deathCount++;
        gameWorking = false;
        AMS.stopAudios();
        scoreText.text = "Score: " + girilenToplamSifre.ToString();

        // A missing key reads as 0. A score equal to the high score leaves the stored value
        // unchanged.
        highScore = PlayerPrefs.GetInt("Highscore");
        highScoreText.text = "High Score: " + highScore;

        if(girilenToplamSifre > highScore)
        {
            PlayerPrefs.SetInt("Highscore", girilenToplamSifre);
            highScoreText.text = "High Score: " + girilenToplamSifre;
        }

        errorImage.SetActive(true);
       
        // The error image shows at once; the explosion sound and the panels come one second later.
        Invoke("DeathPanelShow", 1f);
    }

    private void DeathPanelShow()
    { 
        AS.PlayOneShot(patlamaAudio);
        whitePanel.SetActive(true);
        deathPanel.SetActive(true); 

        if(deathCount == 3)
        {
            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
            }

            deathCount = 0;
        }       
    }
}
