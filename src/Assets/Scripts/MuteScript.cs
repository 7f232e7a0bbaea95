/*
 * Toggles all game sound on or off, stores the choice in PlayerPrefs under "Mute", and shows a
 * matching sprite on the attached Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteScript : MonoBehaviour {

    public Sprite mutedSprite;
    public Sprite unMutedSprite;
    private Image SR;

	void Start () {
        // A "Mute" value of 1 means sound on, so new players start unmuted.
        if(!PlayerPrefs.HasKey("Mute"))
        {
            PlayerPrefs.SetInt("Mute", 1);
        }

        SR = GetComponent<Image>();
        checkSprite();
	}

    public void Mute()
    {
        if(PlayerPrefs.GetInt("Mute") == 1)
        {
            PlayerPrefs.SetInt("Mute", 0);
        }
        else
        { PlayerPrefs.SetInt("Mute", 1); }

        checkSprite();
    }

    /// <summary>
    /// Sets the sprite and AudioListener.volume from the stored value: 1 gives volume 1 and the
    /// unmuted sprite, 0 gives volume 0 and the muted sprite.
    /// </summary>
    private void checkSprite()
    {
        if(PlayerPrefs.GetInt("Mute") == 1)
        {
            SR.sprite = unMutedSprite;
            AudioListener.volume = 1;
        }

        if (PlayerPrefs.GetInt("Mute") == 0)
        {
            SR.sprite = mutedSprite;
            AudioListener.volume = 0;
        }
    }
}
