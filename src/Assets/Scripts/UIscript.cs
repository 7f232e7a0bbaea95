/*
 * Button handlers for pausing, resuming, restarting, going to the menu and opening the store page.
 */
using UnityEngine;

public class UIscript : MonoBehaviour {

    public GameObject pausePanel;
    public Animator anim;

    public void Pause()
    {
        pausePanel.SetActive(true);
        // Clearing the shared flag stops PassHolderScript.Update from counting down.
        PassHolderScript.gameWorking = false;
        anim.SetTrigger("Pause");
    }

    public void unPause()
    {
        pausePanel.SetActive(false);
        PassHolderScript.gameWorking = true;
    }

    public void Restart()
    {
        // Reloads the current scene. The static deathCount and gameWorking keep their values.
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void Menu()
    {
        Application.LoadLevel("Menu");
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Cyratra.ThreeTwoOneBoom");
    }
}
