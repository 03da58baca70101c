/*
 * Runs the dress-up screen for the first character. Five category buttons switch which item panel
 * is visible. Item buttons put a sprite on one layer of the character preview and record the
 * choice in Kernel's static fields. Start calls initComp, which looks up every Image, Button and
 * Canvas by scene name, attaches click listeners, and then shows only the hair panel. hairClicked
 * stores a two-digit hair code and setElement stores a full resource path in the field named by
 * its type string; Final later reads both. The Next button marks this selection done and returns
 * to the Selection scene.
 */
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine;
using UnityEngine.Events;

public class Game1 : MonoBehaviour
{
    Image body;

    /// <summary>
    /// Preview layers of the character; each one corresponds to a character-1 field on Kernel that
    /// is written when an item is picked.
    /// </summary>
    Image hairBack;
    Image hairFront;
    Image hairDefault;
    Image dress;
    Image shoe;

    Image decoration1;
    Image decoration2;

    Image jewel1;
    Image jewel2;
    Image jewel3;

    Button next;

    Button hairSelectionButton;
    Button dressSelectionButton;
    Button shoeSelectionButton;
    Button jewelsSelectionButton;
    Button decorationSelectionButton;

    Button hair01;
    Button hair02;
    Button hair03;
    Button hair04;

    Button dress01;
    Button dress02;
    Button dress03;
    Button dress04;
    Button dress05;
    Button dress06;

    Button shoe01;
    Button shoe02;
    Button shoe03;
    Button shoe04;

    Button jewel01;
    Button jewel02;
    Button jewel03;
    Button jewel04;
    Button jewel05;

    Button decoration01;
    Button decoration02;
    Button decoration03;
    Button decoration04;

    /// <summary>
    /// Item panels; after initComp and after each itemTypeSelected call, exactly one of them is
    /// active.
    /// </summary>
    Canvas hairCanvas;
    Canvas dressCanvas;
    Canvas shoeCanvas;
    Canvas jewelCanvas;
    Canvas decorationCanvas;

    void initComp()
    {
        // GameObject.Find only sees active objects and returns null otherwise, so each of these
        // named objects must be active when the scene starts.
        body = GameObject.Find("body").GetComponent<Image>();

        hairBack = GameObject.Find("hair back").GetComponent<Image>();
        hairFront = GameObject.Find("hair front").GetComponent<Image>();
        hairDefault = GameObject.Find("hair default").GetComponent<Image>();
        dress = GameObject.Find("dress").GetComponent<Image>();
        shoe = GameObject.Find("shoe").GetComponent<Image>();

        decoration1 = GameObject.Find("decoration 1").GetComponent<Image>();
        decoration2 = GameObject.Find("decoration 2").GetComponent<Image>();

        jewel1 = GameObject.Find("jewels 1").GetComponent<Image>();
        jewel2 = GameObject.Find("jewels 2").GetComponent<Image>();
        jewel3 = GameObject.Find("jewels 3").GetComponent<Image>();


        hairSelectionButton = GameObject.Find("Hair Button").GetComponent<Button>();
        // The listener captures this instance and reads hairCanvas only when clicked, so the
        // canvas fields can be assigned further down in this method.
        hairSelectionButton.onClick.AddListener(delegate ()
        {
            itemTypeSelected(hairCanvas);
        });

        dressSelectionButton = GameObject.Find("Dress Button").GetComponent<Button>();
        dressSelectionButton.onClick.AddListener(delegate ()
        {
            itemTypeSelected(dressCanvas);
        });

        shoeSelectionButton = GameObject.Find("Shoe Button").GetComponent<Button>();
        shoeSelectionButton.onClick.AddListener(delegate ()
        {
            itemTypeSelected(shoeCanvas);
        });

        jewelsSelectionButton = GameObject.Find("Jewels Button").GetComponent<Button>();
        jewelsSelectionButton.onClick.AddListener(delegate ()
        {
            itemTypeSelected(jewelCanvas);
        });

        decorationSelectionButton = GameObject.Find("Decoration Button").GetComponent<Button>();
        decorationSelectionButton.onClick.AddListener(delegate ()
        {
            itemTypeSelected(decorationCanvas);
        });

        // Each hair button passes a single digit; hairClicked prefixes 0 to form the stored code.
        hair01 = GameObject.Find("hair 01").GetComponent<Button>();
        hair01.onClick.AddListener(delegate ()
        {
            hairClicked("1");
        });
        hair01 = GameObject.Find("hair 02").GetComponent<Button>();
        hair01.onClick.AddListener(delegate ()
        {
            hairClicked("2");
        });
        hair01 = GameObject.Find("hair 03").GetComponent<Button>();
        hair01.onClick.AddListener(delegate ()
        {
            hairClicked("3");
        });
        hair01 = GameObject.Find("hair 04").GetComponent<Button>();
        hair01.onClick.AddListener(delegate ()
        {
            hairClicked("4");
        });

        // Dress buttons pass full resource paths, which setElement both stores and loads.
        dress01 = GameObject.Find("dress 01").GetComponent<Button>();
        dress01.onClick.AddListener(delegate ()
        {
            setElement("dress", "Images/character/dress01", dress);
        });
        dress02 = GameObject.Find("dress 02").GetComponent<Button>();
        dress02.onClick.AddListener(delegate ()
        {
            setElement("dress", "Images/character/dress02", dress);
        });
        dress03 = GameObject.Find("dress 03").GetComponent<Button>();
        dress03.onClick.AddListener(delegate ()
        {
            setElement("dress", "Images/character/dress03", dress);
        });
        dress04 = GameObject.Find("dress 04").GetComponent<Button>();
        dress04.onClick.AddListener(delegate ()
        {
            setElement("dress", "Images/character/dress04", dress);
        });
        dress05 = GameObject.Find("dress 05").GetComponent<Button>();
        dress05.onClick.AddListener(delegate ()
        {
            setElement("dress", "Images/character/dress05", dress);
        });
        dress06 = GameObject.Find("dress 06").GetComponent<Button>();
        dress06.onClick.AddListener(delegate ()
        {
            setElement("dress", "Images/character/dress06", dress);
        });

        shoe01 = GameObject.Find("shoe 01").GetComponent<Button>();
        shoe01.onClick.AddListener(delegate ()
        {
            setElement("shoe", "Images/character/shoe01", shoe);
        });
        shoe02 = GameObject.Find("shoe 02").GetComponent<Button>();
        shoe02.onClick.AddListener(delegate ()
        {
            setElement("shoe", "Images/character/shoe02", shoe);
        });
        shoe03 = GameObject.Find("shoe 03").GetComponent<Button>();
        shoe03.onClick.AddListener(delegate ()
        {
            setElement("shoe", "Images/character/shoe03", shoe);
        });
        shoe04 = GameObject.Find("shoe 04").GetComponent<Button>();
        shoe04.onClick.AddListener(delegate ()
        {
            setElement("shoe", "Images/character/shoe04", shoe);
        });
        
        // Jewel buttons feed three slots: 01 goes to slot 1, 02 and 03 share slot 2, and 04 and 05
        // share slot 3, so picking one in a shared slot replaces the other.
        jewel01 = GameObject.Find("jewel 01").GetComponent<Button>();
        jewel01.onClick.AddListener(delegate ()
        {
            setElement("jewel1", "Images/character/jewels01", jewel1);
        });
        jewel02 = GameObject.Find("jewel 02").GetComponent<Button>();
        jewel02.onClick.AddListener(delegate ()
        {
            setElement("jewel2", "Images/character/jewels02", jewel2);
        });
        jewel03 = GameObject.Find("jewel 03").GetComponent<Button>();
        jewel03.onClick.AddListener(delegate ()
        {
            setElement("jewel2", "Images/character/jewels03", jewel2);
        });
        jewel04 = GameObject.Find("jewel 04").GetComponent<Button>();
        jewel04.onClick.AddListener(delegate ()
        {
            setElement("jewel3", "Images/character/jewels04", jewel3);
        });
        jewel05 = GameObject.Find("jewel 05").GetComponent<Button>();
        jewel05.onClick.AddListener(delegate ()
        {
            setElement("jewel3", "Images/character/jewels05", jewel3);
        });
        
        // Decorations work the same way: 01 and 02 share slot 1, and 03 and 04 share slot 2.
        decoration01 = GameObject.Find("decoration 01").GetComponent<Button>();
        decoration01.onClick.AddListener(delegate ()
        {
            setElement("decoration1", "Images/character/decoration01", decoration1);
        });
        decoration02 = GameObject.Find("decoration 02").GetComponent<Button>();
        decoration02.onClick.AddListener(delegate ()
        {
            setElement("decoration1", "Images/character/decoration02", decoration1);
        });
        decoration03 = GameObject.Find("decoration 03").GetComponent<Button>();
        decoration03.onClick.AddListener(delegate ()
        {
            setElement("decoration2", "Images/character/decoration03", decoration2);
        });
        decoration04 = GameObject.Find("decoration 04").GetComponent<Button>();
        decoration04.onClick.AddListener(delegate ()
        {
            setElement("decoration2", "Images/character/decoration04", decoration2);
        });
        
        // These panels are found while they are still active, before disableItemsCanvas hides
        // them; GameObject.Find would not see them after that.
        hairCanvas = GameObject.Find("Hair Items").GetComponent<Canvas>();
        dressCanvas = GameObject.Find("Dress Items").GetComponent<Canvas>();
        shoeCanvas = GameObject.Find("Shoe Items").GetComponent<Canvas>();
        jewelCanvas = GameObject.Find("Jewels Items").GetComponent<Canvas>();
        decorationCanvas = GameObject.Find("Decoration Items").GetComponent<Canvas>();


        disableItemsCanvas();
        hairCanvas.gameObject.SetActive(true);

        next = GameObject.Find("Next").GetComponent<Button>();

        // Only the done flag is written here. The chosen parts are already in Kernel because each
        // click stored them immediately, and static fields keep them across the scene load.
        next.onClick.AddListener(delegate ()
        {
            Kernel.doneselection01 = true;

            SceneManager.LoadScene("Selection");
        });

        

    }


    /// <summary>
    /// Hides all five panels; callers then activate the one they want shown.
    /// </summary>
    void disableItemsCanvas() {
        hairCanvas.gameObject.SetActive(false);
        dressCanvas.gameObject.SetActive(false);
        shoeCanvas.gameObject.SetActive(false);
        jewelCanvas.gameObject.SetActive(false);
        decorationCanvas.gameObject.SetActive(false);
    }


    void itemTypeSelected(Canvas itemcanvas)
    {
        disableItemsCanvas();

        itemcanvas.gameObject.SetActive(true);

        // The first tween has zero duration and snaps the panel to scale 0. The second grows it to
        // full size over 0.3 seconds with an InElastic ease, so the panel pops in each time a
        // category is chosen. Each call creates its own Sequence.
        DOTween.Sequence().Join(itemcanvas.transform.DOScale(new Vector3(0, 0, 0),0));
        DOTween.Sequence().Join(itemcanvas.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.InElastic));

        Kernel.getRiche();
    }

    /// <summary>
    /// Example: hairid 2 stores 02 in Kernel.hairResource1 and loads hairfront02 and hairback02.
    /// The default hair layer is blanked so it does not show under them. Final recognises 02 and
    /// loads the same two sprites.
    /// </summary>
    void hairClicked(string hairid)
    {
        hairDefault.sprite = Resources.Load<Sprite>("Images/empty");
        Kernel.hairResource1 = "0" + hairid;
        hairFront.sprite = Resources.Load<Sprite>("Images/character/hairfront0" + hairid);
        hairBack.sprite = Resources.Load<Sprite>("Images/character/hairback0" + hairid);
    }

    /// <summary>
    /// characterResType picks which Kernel field receives the path. An unknown type matches no case
    /// and stores nothing, but the sprite is still loaded onto image.
    /// </summary>
    void setElement(string characterResType, string characterRes, Image image)
    {
        switch (characterResType) {

            case "dress":
                Kernel.dressResource1 = characterRes;
                // Same shoe ordering rule as Final: a dress path containing 02 (only dress02 among
                // these buttons) moves the shoe to sibling index 3 and any other dress to 2, so
                // the live preview draws layers in the same order as the final scene.
                if (characterRes.Contains("02"))
                {
                    shoe.transform.SetSiblingIndex(3);
                }
                else
                {
                    shoe.transform.SetSiblingIndex(2);
                }
                break;

            case "shoe":
                Kernel.shoeResource1 = characterRes;
                break;

            case "jewel1":
                Kernel.jewelResource11 = characterRes;
                break;

            case "jewel2":
                Kernel.jewelResource12 = characterRes;
                break;

            case "jewel3":
                Kernel.jewelResource13 = characterRes;
                break;

            case "decoration1":
                Kernel.decorationResource11 = characterRes;
                break;

            case "decoration2":
                Kernel.decorationResource12 = characterRes;
                break;
        }
        // Resources.Load looks the path up under a Resources folder and returns null if nothing is
        // found there.
        image.sprite = Resources.Load<Sprite>(characterRes);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Wiring happens once each time this scene loads.
        initComp();
    }
}
