/*
 * Drives the game through Host as xUnit facts: a test loads a level, calls script methods or types
 * digits, runs frames, then checks texts, panels, sounds, PlayerPrefs and ad counters. Round
 * starts a Game level and keeps its PassHolderScript in holder for Pass and the assertions.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, as PlayerPrefs and the death count are static.
public class GameTests
{
    private PassHolderScript holder;

    private void Round()
    {
        Host.Load("Game");
        holder = Host.Get<PassHolderScript>();
        holder.GameStart();
    }

    /// <summary>
    /// Skips the five characters of "Pass:", so "Pass:1234" gives "1234".
    /// </summary>
    private string Pass() => holder.sorulanPassText.text.Substring(5);

    // No pass starts with 0.
    private static void Die()
    {
        Host.Type("00");
        // One second lets the death sequence finish; the wrong-digit test shows the death panel
        // appears on exactly that frame.
        Host.Run(1);
    }

    [Fact]
    public void SplashShowsBannerThenMenu()
    {
        int loads = BannerView.loads;
        Host.Load("Splash");
        // Sixty-three frames leave Splash loaded, and the 64th loads Menu.
        Host.Run(1 - Host.Step);
        Assert.Equal((loads + 1, "Splash"), (BannerView.loads, Application.loadedLevelName));
        Host.Run(Host.Step);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void MuteButton()
    {
        Host.Load("Menu");
        MuteScript mute = Host.Get<MuteScript>();
        Image image = mute.GetComponent<Image>();
        Assert.Equal((1, 1f, mute.unMutedSprite), (PlayerPrefs.GetInt("Mute"), AudioListener.volume, image.sprite));
        mute.Mute();
        Assert.Equal((0f, mute.mutedSprite), (AudioListener.volume, image.sprite));
        mute.Mute();
        Assert.Equal((1f, mute.unMutedSprite), (AudioListener.volume, image.sprite));
    }

    [Fact]
    public void RoundStarts()
    {
        Round();
        Host.Run(1);
        Assert.Matches(@"^Pass:\d{4}$", holder.sorulanPassText.text);
        Assert.Equal((false, true, "9.00"), (holder.readyGoHolder.activeSelf, holder.AMS.audios[0].isPlaying, holder.timerText.text));
    }

    [Fact]
    public void RightPassScoresAddsTimeAndGrowsLonger()
    {
        // Reset because PlayerPrefs keeps values from earlier tests.
        PlayerPrefs.SetInt("Highscore", 0);
        Round();
        Host.Type(Pass().Remove(1));
        Assert.Equal(holder.sorulanPass.Remove(1), holder.girilenPassText.text);
        Host.Type(Pass().Substring(1));
        // No frame has run yet, so the 12 is the starting 10 plus 2 for the right pass.
        Assert.Equal(("", 12f), (holder.girilenPassText.text, holder.timeRemaining));
        for (int typed = 1; typed < 31; typed++)
        {
            // After 1 to 10 right passes the pass has 4 digits, after 11 to 20 it has 5, after 21
            // to 30 it has 6, and after 31 it has 7.
            Assert.Equal(typed < 11 ? 4 : typed < 21 ? 5 : 6, Pass().Length);
            Host.Type(Pass());
        }
        Assert.Equal(7, Pass().Length);
        Die();
        // Die ends the round with all 31 right passes, beating the zeroed high score.
        Assert.Equal(("Score: 31", "High Score: 31", 31), (holder.scoreText.text, holder.highScoreText.text, PlayerPrefs.GetInt("Highscore")));
    }

    [Fact]
    public void WrongDigitEndsRound()
    {
        PlayerPrefs.SetInt("Highscore", 1);
        Round();
        Host.Type("0");
        // One frame short of a second the death panel is still hidden; the next frame shows it.
        Host.Run(1 - Host.Step);
        Assert.Equal((Color.red, false, true, false), (holder.girilenPassText.color, holder.AMS.audios[0].isPlaying, holder.errorImage.activeSelf, holder.deathPanel.activeSelf));
        Assert.Equal(("Score: 0", "High Score: 1", 1), (holder.scoreText.text, holder.highScoreText.text, PlayerPrefs.GetInt("Highscore")));
        Host.Run(Host.Step);
        Assert.True(holder.deathPanel.activeSelf);
    }

    [Fact]
    public void TimeOutEndsRound()
    {
        Round();
        // 9.9 s runs 634 frames, about 9.906 s, still short of the 10-second timer; the next 70
        // frames pass it.
        Host.Run(9.9f);
        Assert.False(holder.errorImage.activeSelf);
        Host.Run(1.1f);
        Assert.Equal(("0.00", true), (holder.timerText.text, holder.deathPanel.activeSelf));
    }

    [Fact]
    public void InterstitialAfterEveryThirdDeath()
    {
        int shown = InterstitialAd.shown;
        // Six is a multiple of three, so exactly two interstitials show whatever the static death
        // count was before.
        for (int death = 0; death < 6; death++)
        {
            Round();
            Die();
        }
        Assert.Equal(shown + 2, InterstitialAd.shown);
    }

    [Fact]
    public void PauseStopsTimer()
    {
        Round();
        UIscript ui = Host.Get<UIscript>();
        ui.Pause();
        Host.Run(1);
        // While the game is paused, frames leave timeRemaining at its starting 10.
        Assert.Equal((true, "Pause", 10f), (ui.pausePanel.activeSelf, ui.anim.trigger, holder.timeRemaining));
        ui.unPause();
        Host.Run(1);
        Assert.Equal((false, 9f), (ui.pausePanel.activeSelf, holder.timeRemaining));
    }

    [Fact]
    public void RestartMenuAndRate()
    {
        Host.Load("Game");
        UIscript ui = Host.Get<UIscript>();
        ui.Restart();
        Assert.Equal("Game", Application.requestedLevel);
        ui.Menu();
        Assert.Equal("Menu", Application.requestedLevel);
        ui.Rate();
        Assert.EndsWith("id=com.Cyratra.ThreeTwoOneBoom", Application.openedURL);
    }
}
