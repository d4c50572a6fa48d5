/*
 * Steps forward through a row of vehicle models each time a touch that began on this object also
 * ends on it. Start resets the saved selection under the "Car" key to 0 and shows the first
 * model's label in Arabic or English, chosen by the saved "Lang" value. Each completed tap then
 * runs CarAndCarInfo, which reads "Car", adds one, hides the previous model in
 * CarListtClass.CarsArray, shows the next one, and sets the label. It then writes the new index
 * back, flushes it and plays a click. The "Car" key is the only link between taps, so anything
 * else that writes it changes which model the next tap hides and shows.
 */
using UnityEngine;
using PreviewLabs;
using RTLService;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Relies on the TouchClass base to call OnTouchBeganTouch and OnTouchEnded and to supply currTouch
/// and touch2Watch. The saved "Car" index is this class's only record of which model is on screen.
/// </summary>
public class Right : TouchClass {
    /// <summary>
    /// Supplies the point where every click and end sound is played.
    /// </summary>
    public Camera MainCamera;
    public AudioClip ButtonClick;
    public AudioClip ButtonClickEnd;
    /// <summary>
    /// Holds CarsArray, whose entries 0 to 17 are all switched on or off by index below, so it
    /// needs at least 18 elements.
    /// </summary>
    public CarList CarListtClass;
    /// <summary>
    /// JndBoard is hidden on reaching index 1 and shown on reaching index 2, and no other step
    /// touches it. PoPUP_Icons is hidden after every completed tap. Only the FreeMedals object for
    /// the current language is switched on.
    /// </summary>
    public GameObject JndBoard,PoPUP_Icons, FreeMedalsAR, FreeMedalsEN;
    public GUIText Carinfo;

    /// <summary>
    /// Filled from "Car" at the start of each CarAndCarInfo call, so its value between calls is
    /// never read.
    /// </summary>
    private int CarIndex;
    /// <summary>
    /// Read once in Start, so a language change saved later takes effect only after this object
    /// starts again.
    /// </summary>
    private int Lang;
    /// <summary>
    /// Upper bound on the index after stepping. Cases 1 to 17 exist, so 18 is the first value that
    /// cannot map to a model.
    /// </summary>
    int MaxCarrArray = 18;
    
    // Use this for initialization
    void Start() {
        // Resets the selection every time the scene starts, so the first tap always moves to index
        // 1. The value is set without a Flush here.
        PlayerPrefs.SetInt("Car",0);

        Lang = PlayerPrefs.GetInt("Lang");
        // Any saved value other than 1, including the default 0 when "Lang" was never stored,
        // takes the English path.
        if (Lang == 1)//arabic
        {
            // The Arabic label goes through RTL.GetText with Arabic number formatting, and every
            // Arabic label in the switch below does the same.
            Carinfo.text = RTL.GetText("جيب نيسان باترول 1992 ", RTL.NumberFormat.Arabic);
            FreeMedalsAR.SetActive(true);
        }
        else//english
        {
            Carinfo.text = "Nissan Patrol 1992";
            FreeMedalsEN.SetActive(true);
        }
    }

    public override void OnTouchBeganTouch()
    {
        // Remembers which touch started on this object, so the end handler can ignore touches that
        // began somewhere else.
        touch2Watch = currTouch;
    }

    public override void OnTouchEnded()
    {
        // Only a touch that both began and ended here counts as a tap. A drag that started
        // elsewhere and lifted here does nothing.
        if (currTouch == touch2Watch)
        {
            // Passes the language read in Start, so both branches below decide on the same value
            // that chose the first label.
            CarAndCarInfo(Lang);
            // Hidden after every completed tap, whether or not a new model was shown.
            PoPUP_Icons.SetActive(false);
        }

    }
    /// <summary>
    /// Steps from the saved index to the next one. This relies on "Car" matching the model that is
    /// visible now, because each case hides only index CarIndex-1 and shows index CarIndex. The two
    /// language branches repeat the same steps and must be kept in step with each other.
    /// </summary>
    void CarAndCarInfo(int Lang)
    {
        // The two branches differ in where the increment happens relative to the bound check. That
        // changes what happens at the end of the list, as traced in the branch comments.
        if (Lang == 1)//arabic
        {
            // In the Arabic branch, the bound check comes before the increment, so CarIndex can
            // reach 18. For example, saved 17 becomes 18, which goes to default and plays the end
            // sound without saving. Every later tap does the same.
            CarIndex = PlayerPrefs.GetInt("Car");
            // A saved negative value also passes this check. For example, -1 becomes 0 after the
            // increment and falls to the default case, so only the end sound plays.
            if (CarIndex < MaxCarrArray)
            {
                CarIndex++;
                // Hiding entry 0 before every switch keeps the first model hidden whichever case
                // runs, including the default case.
                CarListtClass.CarsArray[0].SetActive(false);
                switch (CarIndex)
                {
                    // Index 1 is the first step after Start's reset. Entry 0 is hidden a second
                    // time here, which has no further effect after the line above the switch.
                    case 1:
                        CarListtClass.CarsArray[1].SetActive(true); CarListtClass.CarsArray[0].SetActive(false);
                        Carinfo.text = RTL.GetText("جيب ربع تويوتا 2013", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 1);
                        // Leaving index 1 for 2 shows JndBoard again, so it stays visible for
                        // every model after the second.
                        JndBoard.SetActive(false);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 2:
                        // Worked step: saved 1 becomes 2, entry 1 is hidden, entry 2 is shown, and
                        // 2 is saved. Every case from here to 17 follows this pattern with its own
                        // pair of entries.
                        CarListtClass.CarsArray[1].SetActive(false); CarListtClass.CarsArray[2].SetActive(true);
                        Carinfo.text = RTL.GetText("جيب نيسان فتك2008 القيمة 40000 ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 2);
                        // Flush follows each SetInt so the new index is persisted before the sound
                        // plays. Every case in both branches does this.
                        PlayerPrefs.Flush();
                        JndBoard.SetActive(true);
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);


                        break;
                    case 3:
                        CarListtClass.CarsArray[2].SetActive(false); CarListtClass.CarsArray[3].SetActive(true);
                        Carinfo.text = RTL.GetText("تويوتا مفخرة 2010 تحتاج 50000 ميدالية لتقوده", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 3);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 4:
                        CarListtClass.CarsArray[3].SetActive(false); CarListtClass.CarsArray[4].SetActive(true);
                        Carinfo.text = RTL.GetText("ربع هجول ياشنب", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 4);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 5:
                        CarListtClass.CarsArray[4].SetActive(false); CarListtClass.CarsArray[5].SetActive(true);
                        Carinfo.text = RTL.GetText("   رانجلر 2013 تحتاج 20000 ألف ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 5);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 6:
                        CarListtClass.CarsArray[5].SetActive(false); CarListtClass.CarsArray[6].SetActive(true);
                        Carinfo.text = RTL.GetText(" همر  تحتاج 55000 ألف ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 6);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 7:
                        CarListtClass.CarsArray[6].SetActive(false); CarListtClass.CarsArray[7].SetActive(true);
                        Carinfo.text = RTL.GetText("انفنيتي جي اكس 2013   تحتاج 60000 الف ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 7);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 8:
                        CarListtClass.CarsArray[7].SetActive(false); CarListtClass.CarsArray[8].SetActive(true);
                        Carinfo.text = RTL.GetText("جراند شيروكي   تحتاج 65000 الف ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 8);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 9:
                        CarListtClass.CarsArray[8].SetActive(false); CarListtClass.CarsArray[9].SetActive(true);
                        Carinfo.text = RTL.GetText("نيسان باث فيندر  تحتاج 30000الف ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 9);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 10:
                        CarListtClass.CarsArray[9].SetActive(false); CarListtClass.CarsArray[10].SetActive(true);
                        Carinfo.text = RTL.GetText("هيونداي سنتافيه2013   تحتاج 30000الف ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 10);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 11:
                        CarListtClass.CarsArray[10].SetActive(false); CarListtClass.CarsArray[11].SetActive(true);
                        Carinfo.text = RTL.GetText("بورشه كايين2013  تحتاج 100000الف ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 11);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 12:
                        CarListtClass.CarsArray[11].SetActive(false); CarListtClass.CarsArray[12].SetActive(true);
                        Carinfo.text = RTL.GetText(" جيب شاص يمكنك تجربته ", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 12);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 13:
                        CarListtClass.CarsArray[12].SetActive(false); CarListtClass.CarsArray[13].SetActive(true);
                        Carinfo.text = RTL.GetText("ددسن هجول ياشنب ", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 13);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 14:
                        CarListtClass.CarsArray[13].SetActive(false); CarListtClass.CarsArray[14].SetActive(true);
                        Carinfo.text = RTL.GetText("هايلكس", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 14);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 15:
                        CarListtClass.CarsArray[14].SetActive(false); CarListtClass.CarsArray[15].SetActive(true);
                        Carinfo.text = RTL.GetText("GMC 2015- 40000 ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 15);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 16:
                        CarListtClass.CarsArray[15].SetActive(false); CarListtClass.CarsArray[16].SetActive(true);
                        Carinfo.text = RTL.GetText("Range Rover 2012-- 500000 ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 16);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    // The last model slot. A further tap from here gives 18 and reaches the
                    // default case below.
                    case 17:
                        CarListtClass.CarsArray[16].SetActive(false); CarListtClass.CarsArray[17].SetActive(true);
                        Carinfo.text = RTL.GetText("Fj 80000ميدالية", RTL.NumberFormat.Arabic);
                        PlayerPrefs.SetInt("Car", 17);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;



                    // In the Arabic branch this is reached only when CarIndex is 18, or higher if a
                    // larger index was saved elsewhere. It plays the end sound and leaves the
                    // saved index unchanged.
                    default:

                        AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
                        break;
                }

            }

        }
        else
        {
            // Reads the same key the Arabic branch uses, so switching language between taps
            // continues from the same saved index.
            CarIndex = PlayerPrefs.GetInt("Car");
            // Here the increment comes before the bound check. So a saved 17 becomes 18, fails the
            // check, and the whole switch is skipped with no sound and no change to the saved
            // index or the visible model.
            CarIndex=CarIndex+1;
            if (CarIndex < MaxCarrArray)
            {
                // As in the Arabic branch, entry 0 is hidden on every step that passes the bound
                // check.
                CarListtClass.CarsArray[0].SetActive(false);
                switch (CarIndex)
                {
                    // Same steps as Arabic case 1. The label is assigned as a plain string without
                    // RTL processing, as in every English case.
                    case 1:
                        CarListtClass.CarsArray[1].SetActive(true); CarListtClass.CarsArray[0].SetActive(false);
                        Carinfo.text = "Toyota Land Cruiser 3 Door 2013";
                        PlayerPrefs.SetInt("Car", 1);
                        PlayerPrefs.Flush();
                        // Hiding JndBoard at index 1 and showing it at index 2 mirrors the Arabic
                        // branch. The order of Flush and SetActive differs between the branches,
                        // but neither depends on the other.
                        JndBoard.SetActive(false);
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 2:
                        CarListtClass.CarsArray[1].SetActive(false); CarListtClass.CarsArray[2].SetActive(true);
                        Carinfo.text = "Nissan VTC 2008 you must have more 40,000 Medals \n to drive it";
                        PlayerPrefs.SetInt("Car", 2);
                        PlayerPrefs.Flush();
                        // The only English case besides index 1 that touches JndBoard.
                        JndBoard.SetActive(true);
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);


                        break;
                    case 3:
                        // Worked step: saved 2 becomes 3, which is below 18, so entry 2 is hidden,
                        // entry 3 is shown and 3 is saved.
                        CarListtClass.CarsArray[2].SetActive(false); CarListtClass.CarsArray[3].SetActive(true);
                        Carinfo.text = "Toyota Land Cruiser 2010 you must have 50,000 Medals \n to drive it ";
                        PlayerPrefs.SetInt("Car", 3);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 4:
                        CarListtClass.CarsArray[3].SetActive(false); CarListtClass.CarsArray[4].SetActive(true);
                        Carinfo.text = "Toyota Land Cruiser 3 doors -King Hajwalh- ";
                        PlayerPrefs.SetInt("Car", 4);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 5:
                        CarListtClass.CarsArray[4].SetActive(false); CarListtClass.CarsArray[5].SetActive(true);
                        Carinfo.text = "Wrangler_Rubicon 20,000 Medals";
                        PlayerPrefs.SetInt("Car", 5);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 6:
                        CarListtClass.CarsArray[5].SetActive(false); CarListtClass.CarsArray[6].SetActive(true);
                        Carinfo.text = "Hummar 55,000 Medals";
                        PlayerPrefs.SetInt("Car", 6);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 7:
                        CarListtClass.CarsArray[6].SetActive(false); CarListtClass.CarsArray[7].SetActive(true);
                        Carinfo.text = "Infiniti JX35 2013  60,000 Medals";
                        PlayerPrefs.SetInt("Car", 7);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 8:
                        CarListtClass.CarsArray[7].SetActive(false); CarListtClass.CarsArray[8].SetActive(true);
                        Carinfo.text = "Jeep Grand Cherokee  65,000 Medals";
                        PlayerPrefs.SetInt("Car", 8);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 9:
                        CarListtClass.CarsArray[8].SetActive(false); CarListtClass.CarsArray[9].SetActive(true);
                        Carinfo.text = "Nissan Pathfinder 2013  30,000 Medals";
                        PlayerPrefs.SetInt("Car", 9);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 10:
                        CarListtClass.CarsArray[9].SetActive(false); CarListtClass.CarsArray[10].SetActive(true);
                        Carinfo.text = "Hyundai Santa Fe  30,000 Medals";
                        PlayerPrefs.SetInt("Car", 10);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 11:
                        CarListtClass.CarsArray[10].SetActive(false); CarListtClass.CarsArray[11].SetActive(true);
                        Carinfo.text = "Porsche Cayenne 2013  100,000 Medals";
                        PlayerPrefs.SetInt("Car", 11);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 12:
                        CarListtClass.CarsArray[11].SetActive(false); CarListtClass.CarsArray[12].SetActive(true);
                        Carinfo.text = "Toyota land cruiser pickup 2013 -you can try it-";
                        PlayerPrefs.SetInt("Car", 12);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 13:
                        CarListtClass.CarsArray[12].SetActive(false); CarListtClass.CarsArray[13].SetActive(true);
                        Carinfo.text = "Nissan datsun pickup 2012";
                        PlayerPrefs.SetInt("Car", 13);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 14:
                        CarListtClass.CarsArray[13].SetActive(false); CarListtClass.CarsArray[14].SetActive(true);
                        Carinfo.text = "Toyota Hilux";
                        PlayerPrefs.SetInt("Car", 14);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 15:
                        CarListtClass.CarsArray[14].SetActive(false); CarListtClass.CarsArray[15].SetActive(true);
                        Carinfo.text = "GMC 2012- 40,000 Medals";
                        PlayerPrefs.SetInt("Car", 15);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    case 16:
                        CarListtClass.CarsArray[15].SetActive(false); CarListtClass.CarsArray[16].SetActive(true);
                        Carinfo.text = "Range Rover 2012   500,000 Medals";
                        PlayerPrefs.SetInt("Car", 16);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;
                    // Reached from a saved 16. From a saved 17 the bound check above fails before
                    // the switch, so this branch never plays the end sound at the end of the list.
                    case 17:
                        CarListtClass.CarsArray[16].SetActive(false); CarListtClass.CarsArray[17].SetActive(true);
                        Carinfo.text = "Toyta Fj 80000 Medals";
                        PlayerPrefs.SetInt("Car", 17);
                        PlayerPrefs.Flush();
                        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

                        break;



                    // With a stored index from 0 to 16, CarIndex stays between 1 and 17, so this
                    // case runs only if "Car" holds a negative value.
                    default:

                        // Plays ButtonClickEnd without saving, so "Car" keeps its negative value
                        // and every later tap lands here again.
                        AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
                        break;
                }

            }

        }

    }
}
