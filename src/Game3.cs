/*
 * Runs the third dress-up scene. Start finds the character layer images, the category buttons, the
 * item buttons and the item canvases by scene object name, and it wires each button to a handler.
 * A category button swaps which item canvas is visible and lets Kernel decide whether to show an
 * ad. An item button loads a sprite onto a character layer and records the chosen resource path in
 * Kernel's static fields, which outlive this scene. Save plays a shutter sound, fades a flash
 * overlay out, spins the Save button and then loads the Final scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game3 : MonoBehaviour {
	/// <summary>
	/// Seconds the flash overlay takes to fade from opaque to transparent; FlashCoroutine divides
	/// elapsed time by it, so 0.1 s into a flash the alpha is 0.5.
	/// </summary>
	float flashTimelength = .2f;

	Image body;
    /// <summary>
    /// Character layers whose sprites are replaced when items are picked; jewels and decorations
    /// each have three separate layers, so up to three of each can be worn at once.
    /// </summary>
    Image hairBack,hairFront,hairDefault;
    Image dress,shoe;
    Image decoration1,decoration2,decoration3;
    Image jewel1,jewel2,jewel3;

    Button save,hairSelectionButton,dressSelectionButton,shoeSelectionButton,jewelsSelectionButton,decorationSelectionButton;
    Button hair01,hair02,hair03,hair04;
    Button dress01,dress02,dress03,dress04,dress05,dress06;
    Button shoe01,shoe02,shoe03,shoe04;
    Button jewel01,jewel02,jewel03,jewel04,jewel05;
    Button decoration01,decoration02,decoration03,decoration04;

    /// <summary>
    /// Item panels, one per category; itemTypeSelected keeps only one of them active at a time.
    /// </summary>
    Canvas hairCanvas,dressCanvas,shoeCanvas,jewelCanvas,decorationCanvas;
    AudioClip takePicturClicked;

    private bool doCameraFlash = false;
    Image flashImage;
	/// <summary>
	/// Time.time when the current flash began; FlashCoroutine measures elapsed time from it.
	/// </summary>
	float startTime;
	bool flashing = false;

    /// <summary>
    /// GameObject.Find returns only active objects, and a failed lookup makes the following
    /// GetComponent throw, so every named object must exist and be active when this runs.
    /// </summary>
    void initComp()
    {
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
        jewel3 = GameObject.Find("jewels 3").GetComponent<Image>();

        hairSelectionButton = GameObject.Find("Hair Button").GetComponent<Button>();
        // The lambda reads hairCanvas at click time, so the canvas fields can be assigned further
        // down in this method.
        hairSelectionButton.onClick.AddListener(() => 
		{
			itemTypeSelected(hairCanvas);
		});

		dressSelectionButton = GameObject.Find("Dress Button").GetComponent<Button>();
        dressSelectionButton.onClick.AddListener(() =>
		{
			itemTypeSelected(dressCanvas);
		});

		shoeSelectionButton = GameObject.Find("Shoe Button").GetComponent<Button>();
        shoeSelectionButton.onClick.AddListener(() =>
		{
			itemTypeSelected(shoeCanvas);
		});

		jewelsSelectionButton = GameObject.Find("Jewels Button").GetComponent<Button>();
        jewelsSelectionButton.onClick.AddListener(() =>
		{
			itemTypeSelected(jewelCanvas);
		});

		decorationSelectionButton = GameObject.Find("Decoration Button").GetComponent<Button>();
        decorationSelectionButton.onClick.AddListener(() => 
		{
			itemTypeSelected(decorationCanvas);
		});

		// Each hair button passes only a numeric suffix; hairClicked builds both sprite paths from
		// it.
		hair01 = GameObject.Find("hair 01").GetComponent<Button>();
        hair01.onClick.AddListener(() => {
			hairClicked("1");
		});

		 hair01 = GameObject.Find("hair 02").GetComponent<Button>();
        hair01.onClick.AddListener(() => {
			hairClicked("2");
        });

        hair01 = GameObject.Find("hair 03").GetComponent<Button>();
        hair01.onClick.AddListener(() =>
        {
            hairClicked("3");
        });

        hair01 = GameObject.Find("hair 04").GetComponent<Button>();
        hair01.onClick.AddListener(() =>
        {
            hairClicked("4");
        });

        // Dress and shoe buttons each replace the single dress or shoe layer, so the last click
        // wins.
        dress01 = GameObject.Find("dress 01").GetComponent<Button>();
        dress01.onClick.AddListener(() => {
            setElement("dress", "Images/character/dress31", dress);
        });

        dress02 = GameObject.Find("dress 02").GetComponent<Button>();
        dress02.onClick.AddListener(() => {
            setElement("dress", "Images/character/dress32", dress);
        });

        dress03 = GameObject.Find("dress 03").GetComponent<Button>();
        dress03.onClick.AddListener(() => {
            setElement("dress", "Images/character/dress33", dress);
        });

        dress04 = GameObject.Find("dress 04").GetComponent<Button>();
        dress04.onClick.AddListener(() => {
            setElement("dress", "Images/character/dress34", dress);
        });

        dress05 = GameObject.Find("dress 05").GetComponent<Button>();
        dress05.onClick.AddListener(() => {
            setElement("dress", "Images/character/dress35", dress);
        });

        dress06 = GameObject.Find("dress 06").GetComponent<Button>();
        dress06.onClick.AddListener(() => {
            setElement("dress", "Images/character/dress36", dress);
        });

        shoe01 = GameObject.Find("shoe 01").GetComponent<Button>();
        shoe01.onClick.AddListener(() => {
            setElement("shoe", "Images/character/shoe31", shoe);
        });

        shoe02 = GameObject.Find("shoe 02").GetComponent<Button>();
        shoe02.onClick.AddListener(() => {
            setElement("shoe", "Images/character/shoe32", shoe);
        });

        shoe03 = GameObject.Find("shoe 03").GetComponent<Button>();
        shoe03.onClick.AddListener(() => {
            setElement("shoe", "Images/character/shoe33", shoe);
        });

        shoe04 = GameObject.Find("shoe 04").GetComponent<Button>();
        shoe04.onClick.AddListener(() => {
            setElement("shoe", "Images/character/shoe34", shoe);
        });

        // Jewel buttons share three slots: 01 and 02 both write slot 1, 03 writes slot 2, and 04
        // and 05 write slot 3. Two jewels in the same slot replace each other, while jewels in
        // different slots stack.
        jewel01 = GameObject.Find("jewel 01").GetComponent<Button>();
        jewel01.onClick.AddListener(() => {
            setElement("jewel1", "Images/character/jewels31", jewel1);
        });

        jewel02 = GameObject.Find("jewel 02").GetComponent<Button>();
        jewel02.onClick.AddListener(() => {
            setElement("jewel1", "Images/character/jewels32", jewel1);
        });

        jewel03 = GameObject.Find("jewel 03").GetComponent<Button>();
        jewel03.onClick.AddListener(() => {
            setElement("jewel2", "Images/character/jewels33", jewel2);
        });

        jewel04 = GameObject.Find("jewel 04").GetComponent<Button>();
        jewel04.onClick.AddListener(() => {
            setElement("jewel3", "Images/character/jewels34", jewel3);
        });

        jewel05 = GameObject.Find("jewel 05").GetComponent<Button>();
        jewel05.onClick.AddListener(() => {
            setElement("jewel3", "Images/character/jewels35", jewel3);
        });

        // Decorations follow the same pattern: 01 and 02 share slot 1, 03 uses slot 2 and 04 uses
        // slot 3.
        decoration01 = GameObject.Find("decoration 01").GetComponent<Button>();
        decoration01.onClick.AddListener(() => {
            setElement("decoration1", "Images/character/decoration31", decoration1);
        });

        decoration02 = GameObject.Find("decoration 02").GetComponent<Button>();
        decoration02.onClick.AddListener(() => {
            setElement("decoration1", "Images/character/decoration32", decoration1);
        });

        decoration03 = GameObject.Find("decoration 03").GetComponent<Button>();
        decoration03.onClick.AddListener(() => {
            setElement("decoration2", "Images/character/decoration33", decoration2);
        });

        decoration04 = GameObject.Find("decoration 04").GetComponent<Button>();
        decoration04.onClick.AddListener(() => {
            setElement("decoration3", "Images/character/decoration34", decoration3);
		});

		hairCanvas  = GameObject.Find("Hair Items").GetComponent<Canvas>();
		dressCanvas = GameObject.Find("Dress Items").GetComponent<Canvas>();
		shoeCanvas = GameObject.Find("Shoe Items").GetComponent<Canvas>();
		jewelCanvas = GameObject.Find("Jewels Items").GetComponent<Canvas>();
		decorationCanvas = GameObject.Find("Decoration Items").GetComponent<Canvas>();
		// Panels are hidden only after every button lookup above, because Find cannot reach
		// objects under an inactive parent; showing the hair panel next makes hair the category
		// open on entry.
		disableItemsCanvas();
		hairCanvas.gameObject.SetActive(true);

        save = GameObject.Find("Save").GetComponent<Button>();
        save.onClick.AddListener(() =>
        {
            saveCharacter();
        });

        // Loaded once here so saveCharacter can play it directly; if the clip is missing or is not
        // an AudioClip, the as cast yields null.
        takePicturClicked = Resources.Load("Audio/takepicture") as AudioClip;
	}

	void disableItemsCanvas() {
		hairCanvas.gameObject.SetActive(false);
		dressCanvas.gameObject.SetActive(false);
		shoeCanvas.gameObject.SetActive(false);
		jewelCanvas.gameObject.SetActive(false);
		decorationCanvas.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides every panel before showing the chosen one, so exactly one stays visible. The first
	/// tween snaps the panel's scale to zero, and the second grows it back to full size over 0.3 s
	/// with an elastic ease. Each switch also calls Kernel.getRiche, which may show an ad depending
	/// on the time since the last one.
	/// </summary>
	void itemTypeSelected(Canvas itemcanvas) {
		disableItemsCanvas();
		itemcanvas.gameObject.SetActive(true);
		DOTween.Sequence().Join(itemcanvas.transform.DOScale(new Vector3(0,0,0),0));
        DOTween.Sequence().Join(itemcanvas.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.InElastic));
		Kernel.getRiche();
	}

    /// <summary>
    /// Hair is drawn on two layers, one behind and one in front; for hairid "2" this loads
    /// hairback32 and hairfront32 from Images/character. The default hair layer is given the
    /// Images/empty sprite so it no longer shows under the new style. Kernel receives only the
    /// two-character suffix, such as "32".
    /// </summary>
    void hairClicked(string hairid)
    {
        hairDefault.sprite = Resources.Load <Sprite>("Images/empty");
        Kernel.hairResource3 = "3" + hairid;
        hairFront.sprite = Resources.Load<Sprite>("Images/character/hairfront3" + hairid);
        hairBack.sprite = Resources.Load<Sprite>("Images/character/hairback3" + hairid);
    }

    /// <summary>
    /// Records the path in the Kernel field chosen by characterResType, then loads that path into
    /// the given image. A type that matches no case records nothing but still changes the sprite,
    /// and a path Resources.Load cannot find leaves the image with a null sprite.
    /// </summary>
    void setElement(string characterResType, string characterRes, Image image)
    {
        switch (characterResType)
        {
            case "dress":
                Kernel.dressResource3 = characterRes;
                break;
            case "shoe":
                Kernel.shoeResource3 = characterRes;
                break;
            case "jewel1":
                Kernel.jewelResource31 = characterRes;
                break;
            case "jewel2":
                Kernel.jewelResource32 = characterRes;
                break;
            case "jewel3":
                Kernel.jewelResource33 = characterRes;
                break;
            case "decoration1":
                Kernel.decorationResource31 = characterRes;
                break;
            case "decoration2":
                Kernel.decorationResource32 = characterRes;
                break;
            case "decoration3":
                Kernel.decorationResource33 = characterRes;
                break;
        }

        image.sprite = Resources.Load<Sprite>(characterRes);
    }

    /// <summary>
    /// Plays the shutter clip at the main camera's position at 0.8 volume, starts the flash, and
    /// spins the Save button one full turn about its local z axis over one second. Final loads only
    /// when the spin completes, so the 0.2 s flash has already ended. Camera.main must exist or
    /// this throws.
    /// </summary>
    void saveCharacter()
    {
        AudioSource.PlayClipAtPoint(this.takePicturClicked, Camera.main.transform.position, .8f);
        flash();

        DOTween.Sequence().Join(save.transform.DORotate(new Vector3(0, 0, 360), 1, RotateMode.LocalAxisAdd)).
			OnComplete(() => {
				SceneManager.LoadScene("Final");
			});
    }

    /// <summary>
    /// Starts the overlay fully transparent so it covers nothing until flash sets its alpha to 1.
    /// </summary>
    void initFlashElements()
	{
		flashImage = GameObject.Find("Flash Image").GetComponent<Image>();
		Color newColor = flashImage.color;
		newColor.a = 0;
		flashImage.color = newColor;
    }

	/// <summary>
	/// Resets startTime before the coroutine starts, so the fade is timed from this call and begins
	/// at full opacity.
	/// </summary>
	void flash ()
	{
		Color newColor = flashImage.color;
		startTime = Time.time;
		doCameraFlash = false;
		newColor.a = 1;
		flashImage.color = newColor;
		flashing = true;
		StartCoroutine (FlashCoroutine ());
	}

	/// <summary>
	/// Each frame t is elapsed seconds over flashTimelength, and the alpha is lerped from 1 toward
	/// 0 by t; at 0.05 s, t is 0.25 and the alpha is 0.75. Once t passes 1 it is clamped, so the
	/// last frame writes an alpha of exactly 0, and the loop ends after that frame's yield.
	/// </summary>
	IEnumerator FlashCoroutine ()
	{
		bool done = false;

		while (!done) {
			Color newColor = flashImage.color;
			float t, deltaTime;
			deltaTime = Time.time - startTime;
			t = deltaTime;

			t /= flashTimelength;
			if (t > 1.0f) {
				t = 1.0f;
				done = true;
			}

			newColor.a = Mathf.Lerp (1.0f, 0.0f, t);
			flashImage.color = newColor;

			flashing = true;

			yield return null;
		}

		flashing = false;
	}
           
    /// <summary>
    /// Buttons must be wired before any click, and initFlashElements must run before flash reads
    /// flashImage.
    /// </summary>
    void Start()
    {
        initComp();
        initFlashElements();
    }
}
