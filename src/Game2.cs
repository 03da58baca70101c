/*
 * Runs a dress-up screen for a character built from stacked UI Image layers. On Start it looks up
 * every layer, category button, item button and item canvas by GameObject name and wires click
 * listeners. Category buttons hide all item canvases, then show and scale-animate the chosen one.
 * Item buttons load a sprite from Resources into one layer and record the chosen path or id in
 * static Kernel fields. Next sets Kernel.doneselection02 and loads the "Selection" scene, where
 * those static values are still readable because statics outlive scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds references found at startup; every handler reads these fields, so all of them must be
/// filled by initComp before any click arrives.
/// </summary>
public class Game2 : MonoBehaviour {
    // Character items to render
    private Image body;
    private Image hairBack;
    private Image hairFront;
    private Image hairDefault;
    private Image dress;
    private Image shoe;
    private Image decoration1;
    private Image decoration2;
    private Image decoration3;
    private Image jewel1;
    private Image jewel2;
    
    // Item selection buttons
    private Button next;
    private Button hairSelectionButton;
    private Button dressSelectionButton;
    private Button shoeSelectionButton;
    private Button jewelsSelectionButton;
    private Button decorationSelectionButton;

    // Appropriate item buttons 
    private Button hair01, hair02, hair03, hair04;
    private Button dress01, dress02, dress03, dress04, dress05, dress06;
    private Button shoe01, shoe02, shoe03, shoe04;
    private Button jewel01, jewel02, jewel03, jewel04;
    private Button decoration01, decoration02, decoration03, decoration04;

    // Appropriate item select canvases
    private Canvas hairCanvas;
    private Canvas dressCanvas;
    private Canvas shoeCanvas;
    private Canvas jewelCanvas;
    private Canvas decorationCanvas;

    /// <summary>
    /// GameObject.Find only returns active objects, so every named object, including all five item
    /// canvases, must be active in the scene when this runs; a missing name makes GetComponent
    /// throw on null.
    /// </summary>
    private void initComp() {
        body = GameObject.Find("body").GetComponent<Image>();
        hairBack = GameObject.Find("hair back").GetComponent<Image>();
        hairFront = GameObject.Find("hair front").GetComponent<Image>();
        hairDefault = GameObject.Find("hair default").GetComponent<Image>();
        dress = GameObject.Find("dress").GetComponent<Image>();
        shoe = GameObject.Find("shoe").GetComponent<Image>();
        decoration1 = GameObject.Find("decoration 1").GetComponent<Image>();
        decoration2 = GameObject.Find("decoration 2").GetComponent<Image>();
        decoration3 = GameObject.Find("decoration 3").GetComponent<Image>();
        jewel1 = GameObject.Find("jewels 1").GetComponent<Image>();
        jewel2 = GameObject.Find("jewels 2").GetComponent<Image>();

        hairSelectionButton = GameObject.Find("Hair Button").GetComponent<Button>();
        // The lambda reads the hairCanvas field when clicked, not when registered, so the canvases
        // can be looked up later in this method.
        hairSelectionButton.onClick.AddListener(() => itemTypeSelected(hairCanvas));

        dressSelectionButton = GameObject.Find("Dress Button").GetComponent<Button>();
        dressSelectionButton.onClick.AddListener(() => itemTypeSelected(dressCanvas));

        shoeSelectionButton = GameObject.Find("Shoe Button").GetComponent<Button>();
        shoeSelectionButton.onClick.AddListener(() => itemTypeSelected(shoeCanvas));

        jewelsSelectionButton = GameObject.Find("Jewels Button").GetComponent<Button>();
        jewelsSelectionButton.onClick.AddListener(() => itemTypeSelected(jewelCanvas));

        decorationSelectionButton = GameObject.Find("Decoration Button").GetComponent<Button>();
        decorationSelectionButton.onClick.AddListener(() => itemTypeSelected(decorationCanvas));

        // Each hair button passes a one-character id that hairClicked turns into paths; the same
        // field is reused, so after these lines hair01 refers to the "hair 04" button while all
        // four listeners stay attached.
        hair01 = GameObject.Find("hair 01").GetComponent<Button>();
        hair01.onClick.AddListener(() => hairClicked("1"));
        hair01 = GameObject.Find("hair 02").GetComponent<Button>();
        hair01.onClick.AddListener(() => hairClicked("2"));
        hair01 = GameObject.Find("hair 03").GetComponent<Button>();
        hair01.onClick.AddListener(() => hairClicked("3"));
        hair01 = GameObject.Find("hair 04").GetComponent<Button>();
        hair01.onClick.AddListener(() => hairClicked("4"));

        dress01 = GameObject.Find("dress 01").GetComponent<Button>();
        // Dress and shoe buttons pass the full resource path, which setElement both stores and
        // loads.
        dress01.onClick.AddListener(() => setElement("dress", "Images/character/dress21", dress));
        dress02 = GameObject.Find("dress 02").GetComponent<Button>();
        dress02.onClick.AddListener(() => setElement("dress", "Images/character/dress22", dress));
        dress03 = GameObject.Find("dress 03").GetComponent<Button>();
        dress03.onClick.AddListener(() => setElement("dress", "Images/character/dress23", dress));
        dress04 = GameObject.Find("dress 04").GetComponent<Button>();
        dress04.onClick.AddListener(() => setElement("dress", "Images/character/dress24", dress));
        dress05 = GameObject.Find("dress 05").GetComponent<Button>();
        dress05.onClick.AddListener(() => setElement("dress", "Images/character/dress25", dress));
        dress06 = GameObject.Find("dress 06").GetComponent<Button>();
        dress06.onClick.AddListener(() => setElement("dress", "Images/character/dress26", dress));

        shoe01 = GameObject.Find("shoe 01").GetComponent<Button>();
        shoe01.onClick.AddListener(() => setElement("shoe", "Images/character/shoe21", shoe));
        shoe02 = GameObject.Find("shoe 02").GetComponent<Button>();
        shoe02.onClick.AddListener(() => setElement("shoe", "Images/character/shoe22", shoe));
        shoe03 = GameObject.Find("shoe 03").GetComponent<Button>();
        shoe03.onClick.AddListener(() => setElement("shoe", "Images/character/shoe23", shoe));
        shoe04 = GameObject.Find("shoe 04").GetComponent<Button>();
        shoe04.onClick.AddListener(() => setElement("shoe", "Images/character/shoe24", shoe));

        // Jewels 01 and 02 share the jewel1 layer and 03 and 04 share jewel2, so one jewel from
        // each pair can be shown at once and a second pick in a pair replaces the first.
        jewel01 = GameObject.Find("jewel 01").GetComponent<Button>();
        jewel01.onClick.AddListener(() => setElement("jewel1", "Images/character/jewels21", jewel1));
        jewel02 = GameObject.Find("jewel 02").GetComponent<Button>();
        jewel02.onClick.AddListener(() => setElement("jewel1", "Images/character/jewels22", jewel1));
        jewel03 = GameObject.Find("jewel 03").GetComponent<Button>();
        jewel03.onClick.AddListener(() => setElement("jewel2", "Images/character/jewels23", jewel2));
        jewel04 = GameObject.Find("jewel 04").GetComponent<Button>();
        jewel04.onClick.AddListener(() => setElement("jewel2", "Images/character/jewels24", jewel2));

        // Decorations 01 and 02 share the decoration1 layer, while 03 and 04 each have their own
        // layer.
        decoration01 = GameObject.Find("decoration 01").GetComponent<Button>();
        decoration01.onClick.AddListener(() => setElement("decoration1", "Images/character/decoration21", decoration1));
        decoration02 = GameObject.Find("decoration 02").GetComponent<Button>();
        decoration02.onClick.AddListener(() => setElement("decoration1", "Images/character/decoration22", decoration1));
        decoration03 = GameObject.Find("decoration 03").GetComponent<Button>();
        decoration03.onClick.AddListener(() => setElement("decoration2", "Images/character/decoration23", decoration2));
        decoration04 = GameObject.Find("decoration 04").GetComponent<Button>();
        decoration04.onClick.AddListener(() => setElement("decoration3", "Images/character/decoration24", decoration3));

        hairCanvas = GameObject.Find("Hair Items").GetComponent<Canvas>();
        dressCanvas = GameObject.Find("Dress Items").GetComponent<Canvas>();
        shoeCanvas = GameObject.Find("Shoe Items").GetComponent<Canvas>();
        jewelCanvas = GameObject.Find("Jewels Items").GetComponent<Canvas>();
        decorationCanvas = GameObject.Find("Decoration Items").GetComponent<Canvas>();

        // Hiding every canvas and then showing the hair canvas makes hair the category open on
        // entry; this needs the canvas fields assigned just above.
        disableItemsCanvas();
        hairCanvas.gameObject.SetActive(true);

        next = GameObject.Find("Next").GetComponent<Button>();
        next.onClick.AddListener(() => {
            // The flag is written before LoadScene, so the next scene can read it.
            Kernel.doneselection02 = true;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Selection");
        });
    }

    /// <summary>
    /// Deactivating the GameObject hides the canvas and its buttons.
    /// </summary>
    private void disableItemsCanvas() {
        hairCanvas.gameObject.SetActive(false);
        dressCanvas.gameObject.SetActive(false);
        shoeCanvas.gameObject.SetActive(false);
        jewelCanvas.gameObject.SetActive(false);
        decorationCanvas.gameObject.SetActive(false);
    }

    private void itemTypeSelected(Canvas itemcanvas) {
        disableItemsCanvas();
        itemcanvas.gameObject.SetActive(true);

        // The first tween sets scale to zero with no duration; the second scales to one over 0.3
        // seconds with InElastic easing, so the canvas grows from nothing each time a category is
        // picked. Each tween sits in its own Sequence.
        DOTween.Sequence().Join(itemcanvas.transform.DOScale(new Vector3(0f, 0f, 0f), 0f));
        DOTween.Sequence().Join(itemcanvas.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.InElastic));

        // Called on every category switch, including reselecting the open one.
        Kernel.getRiche();
    }

    private void hairClicked(string hairid) {
        // The default hair layer is cleared on any pick, so it stays hidden once a hair style is
        // chosen.
        hairDefault.sprite = Resources.Load("Images/empty", typeof(Sprite)) as Sprite;
        // Only id "1" gets a back layer: "1" loads hairfront21 and hairback21. Any other id, for
        // example "3", stores "23" in Kernel.hairResource2, loads hairfront23 and clears the back
        // layer to the empty sprite.
        if (hairid.Equals("1")) {
            Kernel.hairResource2 = "2" + hairid;
            hairFront.sprite = Resources.Load("Images/character/hairfront2" + hairid, typeof(Sprite)) as Sprite;
            hairBack.sprite = Resources.Load("Images/character/hairback2" + hairid, typeof(Sprite)) as Sprite;
        } else if (!hairid.Equals("1")) {
            Kernel.hairResource2 = "2" + hairid;
            hairFront.sprite = Resources.Load("Images/character/hairfront2" + hairid, typeof(Sprite)) as Sprite;
            hairBack.sprite = Resources.Load("Images/empty", typeof(Sprite)) as Sprite;
        }
    }

    /// <summary>
    /// Stores characterRes in the Kernel field matching characterResType, then loads it into the
    /// given Image. A type matching no case stores nothing but still changes the sprite.
    /// </summary>
    private void setElement(string characterResType, string characterRes, Image image) {
        switch (characterResType) {
            case "dress":
                Kernel.dressResource2 = characterRes;
                // In a Unity UI hierarchy, siblings with higher indices draw on top. Among the six
                // dress paths only "Images/character/dress25" contains "25", so that dress drops
                // the shoe to index 2, and every other dress puts it at index 3.
                if (characterRes.Contains("25")) {
                    shoe.transform.SetSiblingIndex(2);
                } else {
                    shoe.transform.SetSiblingIndex(3);
                }
                break;
            case "shoe":
                Kernel.shoeResource2 = characterRes;
                break;
            case "jewel1":
                Kernel.jewelResource21 = characterRes;
                break;
            case "jewel2":
                Kernel.jewelResource22 = characterRes;
                break;
            case "decoration1":
                Kernel.decorationResource21 = characterRes;
                break;
            case "decoration2":
                Kernel.decorationResource22 = characterRes;
                break;
            case "decoration3":
                Kernel.decorationResource23 = characterRes;
                break;
        }

        // The path is relative to a Resources folder and has no file extension; a missing asset or
        // a non-sprite asset yields null through the as cast.
        image.sprite = Resources.Load(characterRes, typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Start runs once, after the scene's objects exist and before the first frame, so the name
    /// lookups in initComp can find them.
    /// </summary>
    private void Start() {
        initComp();
    }
}
