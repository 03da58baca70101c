/*
 * Shows the three finished characters side by side, rebuilding each one's layered UI images from
 * the hair codes and resource paths that earlier scenes left in static fields on Kernel. Start
 * runs initComp once. initComp wires the Replay button, looks up every layer Image by its scene
 * object name, then loads a sprite into each layer with Resources.Load. Hair codes are matched by
 * substring to choose either front and back hair sprites or a default hair sprite, and two of the
 * characters reorder their shoe layer depending on the dress. Replay resets the shared Kernel
 * selection state and returns to the Selection scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using System;
using UnityEngine.Events;

public class Final : MonoBehaviour
{
    /// <summary>
    /// Layer images for the first character: two decoration slots and three jewel slots, matching
    /// the decorationResource1x and jewelResource1x fields read below.
    /// </summary>
    Image hairBack1;
    Image hairFront1;
    Image hairDefault1;
    Image dress1;
    Image shoe1;
    Image decoration11;
    Image decoration21;
    Image jewel11;
    Image jewel21;
    Image jewel31;

    /// <summary>
    /// Second character layers: three decoration slots but only two jewel slots, mirroring
    /// decorationResource21 to 23 and jewelResource21 to 22.
    /// </summary>
    Image hairBack2;
    Image hairFront2;
    Image hairDefault2;
    Image dress2;
    Image shoe2;
    Image decoration12;
    Image decoration22;
    Image decoration32;
    Image jewel12;
    Image jewel22;

    /// <summary>
    /// Third character layers, with three decoration and three jewel slots.
    /// </summary>
    Image hairBack3;
    Image hairFront3;
    Image hairDefault3;
    Image dress3;
    Image shoe3;
    Image decoration13;
    Image decoration23;
    Image decoration33;
    Image jewel13;
    Image jewel23;
    Image jewel33;

    Button replay;


    void initComp() {

        // GameObject.Find returns null when no active object has the name, and GetComponent on
        // that null throws a NullReferenceException, so every name looked up in this method must
        // exist and be active in the scene.
        replay = GameObject.Find("Replay").GetComponent<Button>();
        replay.onClick.AddListener(delegate ()
        {
            // Replay resets shared state because Kernel's static values survive the scene load at
            // the end of this handler: the done flags are cleared and every resource path is set
            // back.
            Kernel.doneselection01 = false;
            Kernel.doneselection02 = false;
            Kernel.doneselection03 = false;

            // Character 1's hair is reset to a full path rather than a two-digit code; it contains
            // none of 01 to 04, so the hair check below takes the default-hair branch.
            Kernel.hairResource1 = "Images/character/hairdefault";
            Kernel.dressResource1 = "Images/character/dress01";
            Kernel.shoeResource1 = "Images/empty";
            Kernel.jewelResource11 = "Images/empty";
            Kernel.jewelResource12 = "Images/empty";
            Kernel.jewelResource13 = "Images/empty";
            Kernel.decorationResource11 = "Images/empty";
            Kernel.decorationResource12 = "Images/empty";

            // Characters 2 and 3 reset hair to Images/empty, which also matches none of their
            // codes and so also shows default hair.
            Kernel.hairResource2 = "Images/empty";
            Kernel.dressResource2 = "Images/character/dress21";
            Kernel.shoeResource2 = "Images/empty";
            Kernel.jewelResource21 = "Images/empty";
            Kernel.jewelResource22 = "Images/empty";
            Kernel.decorationResource21 = "Images/empty";
            Kernel.decorationResource22 = "Images/empty";
            Kernel.decorationResource23 = "Images/empty";

            Kernel.hairResource3 = "Images/empty";
            Kernel.dressResource3 = "Images/character/dress31";
            Kernel.shoeResource3 = "Images/empty";
            Kernel.jewelResource31 = "Images/empty";
            Kernel.jewelResource32 = "Images/empty";
            Kernel.jewelResource33 = "Images/empty";
            Kernel.decorationResource31 = "Images/empty";
            Kernel.decorationResource32 = "Images/empty";
            Kernel.decorationResource33 = "Images/empty";

            // This body runs only on click, after initComp has finished; loading Selection by name
            // replaces this scene.
            SceneManager.LoadScene("Selection");
        });

        // In these names the last number is the character index, e.g. decoration 2 1 is the second
        // decoration of character 1.
        hairBack1 = GameObject.Find("hair back 1").GetComponent<Image>();
        hairFront1 = GameObject.Find("hair front 1").GetComponent<Image>();
        hairDefault1 = GameObject.Find("hair default 1").GetComponent<Image>();
        dress1 = GameObject.Find("dress 1").GetComponent<Image>();
        shoe1 = GameObject.Find("shoe 1").GetComponent<Image>();
        decoration11 = GameObject.Find("decoration 1 1").GetComponent<Image>();
        decoration21 = GameObject.Find("decoration 2 1").GetComponent<Image>();
        jewel11 = GameObject.Find("jewels 1 1").GetComponent<Image>();
        jewel21 = GameObject.Find("jewels 2 1").GetComponent<Image>();
        jewel31 = GameObject.Find("jewels 3 1").GetComponent<Image>();

        hairBack2 = GameObject.Find("hair back 2").GetComponent<Image>();
        hairFront2 = GameObject.Find("hair front 2").GetComponent<Image>();
        hairDefault2 = GameObject.Find("hair default 2").GetComponent<Image>();
        dress2 = GameObject.Find("dress 2").GetComponent<Image>();
        shoe2 = GameObject.Find("shoe 2").GetComponent<Image>();
        decoration12 = GameObject.Find("decoration 1 2").GetComponent<Image>();
        decoration22 = GameObject.Find("decoration 2 2").GetComponent<Image>();
        decoration32 = GameObject.Find("decoration 3 2").GetComponent<Image>();
        jewel12 = GameObject.Find("jewels 1 2").GetComponent<Image>();
        jewel22 = GameObject.Find("jewels 2 2").GetComponent<Image>();

        hairBack3 = GameObject.Find("hair back 3").GetComponent<Image>();
        hairFront3 = GameObject.Find("hair front 3").GetComponent<Image>();
        hairDefault3 = GameObject.Find("hair default 3").GetComponent<Image>();
        dress3 = GameObject.Find("dress 3").GetComponent<Image>();
        shoe3 = GameObject.Find("shoe 3").GetComponent<Image>();
        decoration13 = GameObject.Find("decoration 1 3").GetComponent<Image>();
        decoration23 = GameObject.Find("decoration 2 3").GetComponent<Image>();
        decoration33 = GameObject.Find("decoration 3 3").GetComponent<Image>();
        jewel13 = GameObject.Find("jewels 1 3").GetComponent<Image>();
        jewel23 = GameObject.Find("jewels 2 3").GetComponent<Image>();
        jewel33 = GameObject.Find("jewels 3 3").GetComponent<Image>();

        // Hair is stored as a code such as 01, which Game1 sets from hair button 1. A match loads
        // hairfront01 and hairback01 and blanks the default layer; anything else, including the
        // reset path, shows only the default hair. Contains is a substring test, so any value
        // holding one of these digit pairs counts.
        if (Kernel.hairResource1.Contains("01") || Kernel.hairResource1.Contains("02") || Kernel.hairResource1.Contains("03") || Kernel.hairResource1.Contains("04"))
        {
            hairFront1.sprite = Resources.Load<Sprite>("Images/character/hairfront" + Kernel.hairResource1);
            hairBack1.sprite = Resources.Load<Sprite>("Images/character/hairback" + Kernel.hairResource1);
            hairDefault1.sprite = Resources.Load<Sprite>("Images/empty");
        }
        else
        {
            hairFront1.sprite = Resources.Load<Sprite>("Images/empty");
            hairBack1.sprite = Resources.Load<Sprite>("Images/empty");
            hairDefault1.sprite = Resources.Load<Sprite>("Images/character/hairdefault");
        }

        // Dress, shoe, decoration and jewel values are full resource paths and are loaded as they
        // are.
        dress1.sprite = Resources.Load<Sprite>(Kernel.dressResource1);

        // Sibling index sets UI draw order among the parent's children, with later ones drawn over
        // earlier ones. A dress path containing 02 moves the shoe to index 3, any other dress to
        // 2. Game1 applies the same rule while editing, so the result matches the preview.
        if (Kernel.dressResource1.Contains("02")) {
            shoe1.transform.SetSiblingIndex(3);
        }
        else
        {
            shoe1.transform.SetSiblingIndex(2);
        }

        shoe1.sprite = Resources.Load<Sprite>(Kernel.shoeResource1);

        decoration11.sprite = Resources.Load<Sprite>(Kernel.decorationResource11);
        decoration21.sprite = Resources.Load<Sprite>(Kernel.decorationResource12);

        jewel11.sprite = Resources.Load<Sprite>(Kernel.jewelResource11);
        jewel21.sprite = Resources.Load<Sprite>(Kernel.jewelResource12);
        jewel31.sprite = Resources.Load<Sprite>(Kernel.jewelResource13);

        // Character 2 uses codes 21 to 24 in the same way.
        if (Kernel.hairResource2.Contains("21") || Kernel.hairResource2.Contains("22") || Kernel.hairResource2.Contains("23") || Kernel.hairResource2.Contains("24"))
        {
            hairFront2.sprite = Resources.Load<Sprite>("Images/character/hairfront" + Kernel.hairResource2);
            hairBack2.sprite = Resources.Load<Sprite>("Images/character/hairback" + Kernel.hairResource2);
            hairDefault2.sprite = Resources.Load<Sprite>("Images/empty");

            // Equals is an exact comparison, so only a stored value of exactly 21 keeps the back
            // hair loaded above; for 22, 23 or 24 the back layer is set to the empty image.
            if(!Kernel.hairResource2.Equals("21"))
                hairBack2.sprite = Resources.Load<Sprite>("Images/empty");
        }
        else
        {
            hairFront2.sprite = Resources.Load<Sprite>("Images/empty");
            hairBack2.sprite = Resources.Load<Sprite>("Images/empty");
            hairDefault2.sprite = Resources.Load<Sprite>("Images/character/hairdefault");
        }

        dress2.sprite = Resources.Load<Sprite>(Kernel.dressResource2);

        // Character 2 has its own rule: a dress path containing 25 puts the shoe at index 2, and
        // any other dress puts it at 3.
        if (Kernel.dressResource2.Contains("25"))
        {
            shoe2.transform.SetSiblingIndex(2);
        }
        else
        {
            shoe2.transform.SetSiblingIndex(3);
        }

        shoe2.sprite = Resources.Load<Sprite>(Kernel.shoeResource2);
        decoration12.sprite = Resources.Load<Sprite>(Kernel.decorationResource21);
        decoration22.sprite = Resources.Load<Sprite>(Kernel.decorationResource22);
        decoration32.sprite = Resources.Load<Sprite>(Kernel.decorationResource23);

        jewel12.sprite = Resources.Load<Sprite>(Kernel.jewelResource21);
        jewel22.sprite = Resources.Load<Sprite>(Kernel.jewelResource22);

        // Character 3 uses codes 31 to 34; its shoe keeps whatever sibling index the scene gives
        // it.
        if (Kernel.hairResource3.Contains("31") || Kernel.hairResource3.Contains("32") || Kernel.hairResource3.Contains("33") || Kernel.hairResource3.Contains("34"))
        {
            hairFront3.sprite = Resources.Load<Sprite>("Images/character/hairfront" + Kernel.hairResource3);
            hairBack3.sprite = Resources.Load<Sprite>("Images/character/hairback" + Kernel.hairResource3);
            hairDefault3.sprite = Resources.Load<Sprite>("Images/empty");
        }
        else
        {
            hairFront3.sprite = Resources.Load<Sprite>("Images/empty");
            hairBack3.sprite = Resources.Load<Sprite>("Images/empty");
            hairDefault3.sprite = Resources.Load<Sprite>("Images/character/hairdefault");
        }

        dress3.sprite = Resources.Load<Sprite>(Kernel.dressResource3);
        shoe3.sprite = Resources.Load<Sprite>(Kernel.shoeResource3);
        decoration13.sprite = Resources.Load<Sprite>(Kernel.decorationResource31);
        decoration23.sprite = Resources.Load<Sprite>(Kernel.decorationResource32);
        decoration33.sprite = Resources.Load<Sprite>(Kernel.decorationResource33);

        jewel13.sprite = Resources.Load<Sprite>(Kernel.jewelResource31);
        jewel23.sprite = Resources.Load<Sprite>(Kernel.jewelResource32);
        jewel33.sprite = Resources.Load<Sprite>(Kernel.jewelResource33);
    }

    // Start is called before the first frame update
    void Start()
    {
        // All lookups and sprite loads happen once here; nothing in this class refreshes the
        // images later.
        initComp();
    }
}
