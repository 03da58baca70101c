/*
 * Runs the game-choice scene: three buttons each open one of three game scenes, and a game whose
 * Kernel done flag is set is not opened again from here. The shadows over the second and third
 * choices are hidden once the preceding game is done.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Selection : MonoBehaviour
{
    Button selection01, selection02, selection03;
    Image selectionShadow02, selectionShadow03;

    void initComp()
    {
        selection01 = GameObject.Find("selection 01").GetComponent <Button>();
        selection01.onClick.AddListener(() => {
            selectionClicked(1);
        });

        selection02 = GameObject.Find("selection 02").GetComponent<Button>();
        selection02.onClick.AddListener(() => {
            selectionClicked(2);
        });

        selection03 = GameObject.Find("selection 03").GetComponent<Button>();
        selection03.onClick.AddListener(() => {
            selectionClicked(3);
        });

        selectionShadow02 = GameObject.Find("selection shadow 02").GetComponent<Image>();
        selectionShadow03 = GameObject.Find("selection shadow 03").GetComponent<Image>();

        // Finishing game 1 hides the shadow over choice 2, and finishing game 2 hides the shadow
        // over choice 3.
        if (Kernel.doneselection01) {
            selectionShadow02.gameObject.SetActive(false);
        }

        if (Kernel.doneselection02) {
            selectionShadow03.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Loading depends only on the clicked game's own done flag; a finished game, or a number other
    /// than 1 to 3, leaves the scene unchanged.
    /// </summary>
    void selectionClicked(int selection)
    {
        switch (selection)
        {
            case 1:
                if (!Kernel.doneselection01) {
                    SceneManager.LoadScene("Game 1");
                }
                break;
            case 2:
                if (!Kernel.doneselection02) {
                    SceneManager.LoadScene("Game 2");
                }
                break;
            case 3:
                if (!Kernel.doneselection03) {
                    SceneManager.LoadScene("Game 3");
                }
                break;
        }
    }
    
    void Start()
    {
        initComp();
    }
}
