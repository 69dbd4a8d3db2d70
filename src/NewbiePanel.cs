/*
 * Runs a tutorial panel that shows TutorialPanel entries (an image and text) and slides between
 * itself and the main menu with Go tweens. One second after Start it reads PlayerData.tutId. On a
 * first play the panel slides in and the menu is parked below; otherwise the menu slides in and
 * the panel is parked. During a first run, taps advance the panels until the third, which
 * completes the tutorial step and hides the panel. After that, taps cycle through the panels.
 * locked ignores taps while a one-second slide plays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Serializable, so the panels array can be filled in the Inspector.
/// </summary>
[System.Serializable]
public class TutorialPanel
{
    public Sprite image;
    public string body;
}

public class NewbiePanel : MonoBehaviour {

    public Image tutImage;
    public Text tutTx;
    public GameObject mainMenu;
    public GameObject backBtn;

    private int panelId;
    private PlayerData playerData;
    private bool firstRun;

    public TutorialPanel[] panels;

    public bool locked;

	public void Start ()
	{
	    findComponents();
	    setComponents();
	}

	public void findComponents ()
	{
        playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
	}

    public void setComponents()
    {
        StartCoroutine(checkForFirstPlay());

        panelId = 0;
        showCurrentPanel();
    }

    public IEnumerator checkForFirstPlay()
    {
        yield return new WaitForSeconds(1);

        if (playerData.tutId == 0)
        {
            Vector3 tempPos = mainMenu.transform.localPosition;


          
            // Parks the menu at y = -4 while the panel tweens up to y = 4.
            tempPos.y = -4;
            mainMenu.transform.localPosition = tempPos;

            Go.to(transform, 2, new GoTweenConfig().vector3Prop("localPosition", new Vector3(1, 4, 12), false));
            // No back button is offered during the first run.
            backBtn.SetActive(false);
            firstRun = true;
        }
        else
        {
            Go.to(mainMenu.transform, 2, new GoTweenConfig().vector3Prop("localPosition", new Vector3(1, 4, 12), false));

            Vector3 tempPos2 = transform.localPosition;
            
            tempPos2.y = -4;
            transform.localPosition = tempPos2;

            firstRun = false;
        }

    }


    public void showCurrentPanel()
    {
        showPanel(panelId);
    }

    public void nextPanel()
    {
        panelId++;
        // Wraps around: with three panels, id 2 advances to 0.
        panelId %= panels.Length;
    }

    public void showPanel(int idToShow)
    {
        tutTx.text = panels[idToShow].body;
        tutImage.sprite = panels[idToShow].image;
        // Marks the Text for a full rebuild so the new body text is laid out again.
        tutTx.SetAllDirty();
    }

    public void panelSelected()
    {
        if (!locked)
        {
            if (firstRun)
            {
                // On a first run, the third panel (id 2) ends the tutorial instead of advancing.
                if (panelId == 2)
                {
                    firstTutorialComplete();
                    StartCoroutine(hideNewbiePanel());
                }
                else
                {
                    nextPanel();
                    showCurrentPanel();
                }

            }
            else
            {
                nextPanel();
                showCurrentPanel();
            }
        }
    }

    public void firstTutorialComplete()
    {
        playerData.tutorialStepComplete();
        firstRun = false;
    }


    public IEnumerator hideNewbiePanel()
    {
        Go.to(transform, 1f, new GoTweenConfig().vector3Prop("localPosition", new Vector3(1, -4, 12), false));
        Go.to(mainMenu.transform, 1f, new GoTweenConfig().vector3Prop("localPosition", new Vector3(1, 4, 12), false));

        // panelSelected does nothing until the one-second slide has finished.
        locked = true;

        yield return new WaitForSeconds(1);


        locked = false;
    }


    public IEnumerator showNewbiePanel()
    {
        backBtn.SetActive(true);

        // Reopening always starts again from the first panel.
        panelId = 0;
        showCurrentPanel();

        Go.to(transform, 1f, new GoTweenConfig().vector3Prop("localPosition", new Vector3(1, 4, 12), false));
        Go.to(mainMenu.transform, 1f, new GoTweenConfig().vector3Prop("localPosition", new Vector3(1, -4, 12), false));

        locked = true;

        yield return new WaitForSeconds(1);


        locked = false;
    }
}
