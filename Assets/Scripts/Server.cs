/*
 * Runs one round of a hopping game. The jump buttons call UPSMALL or UPBIG, and SEARCHFLOOR picks
 * the nearest floor ahead and sends it CheckFloor. CheckFloorFinal compares the static floorSmall
 * and floorBig flags with the jump type. UPCUBE then carries the cube to the landing z while
 * Update draws the hop arc from the shared x and StepSin, and ends in CUBEDOWN on a hit or DEAD on
 * a miss. DEAD banks coins, saves the record and starts CAMERA, which lowers the camera to reveal
 * the death panel. Static fields outlive scene reloads, so Awake, DEAD and CAMERA reset the ones a
 * new round depends on.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class Server : MonoBehaviour
{
    public Transform cube;
    public GameObject cubeChild;

    /// <summary>
    /// Shared forward speed in units per second: TAPTOPLAY ramps it to 3.5, each jump adds 0.02
    /// while it is under 8, and death sets it to 0.
    /// </summary>
    [NonSerialized]
    public static float speed;
    /// <summary>
    /// CheckFloorFinal reads floorSmall and floorBig to tell which kind of floor was hit; this
    /// class never assigns them.
    /// </summary>
    [NonSerialized]
    public static bool floorSmall;
    [NonSerialized]
    public static bool floorBig;
    /// <summary>
    /// While the cube rests, CUBEDOWN pins the cube's height to this transform plus 0.868.
    /// </summary>
    [NonSerialized]
    public static Transform floorChild;
    /// <summary>
    /// True from CheckFloorFinal until UPCUBE lands. While it is set, Update applies the hop arc
    /// and jump input is ignored.
    /// </summary>
    [NonSerialized]
    public static bool moved;
    /// <summary>
    /// Landing offset: 0 on a matched jump, 1.28 or -1.28 after a mismatch. Any non-zero value
    /// blocks further jumps and sends UPCUBE into DEAD.
    /// </summary>
    public float deadZ;
    public Transform floorStart;

    public Text counJumpText;
    public Text hightscoreText;
    public Text hightscoreMenuText;
    public Text hightscoreJumpMenuText;
    public Text ScoreMenuText;
    public GameObject NEWSCORETextObj;
    public GameObject startTextObj;

    /// <summary>
    /// Jumps scored this round, shown on counJumpText and saved as HIGHTSCORE when it beats the
    /// record.
    /// </summary>
    [NonSerialized]
    public static int counJump;
    public Transform cameraPos;
    public GameObject ADSObj;

    /// <summary>
    /// Gates movement in Update and in UPCUBE. TAPTOPLAY sets it; DEAD, CAMERA and OFFSETOPENBOARD
    /// clear it.
    /// </summary>
    [NonSerialized]
    public static bool tapToStart = false;
    public Animation canvasAnim;
    public AnimationClip deadInAnim;
    public AnimationClip deadOutAnim;
    public AnimationClip menuInAnim;
    public AnimationClip menuOutAnim;
    public Image trener;
    public Image audioBut;
    public Sprite audioButMute;
    public Sprite audioButPlay;
    public GameObject trenerObj;
    /// <summary>
    /// Latches the out-of-bounds check in Update so that check starts DEAD only once.
    /// </summary>
    public bool deadUpd = false;
    public float oldTime;
    public GameObject pauseBackGraund;
    /// <summary>
    /// Coins earned this round; DEAD adds them to the MONEY preference and sets this back to 0.
    /// </summary>
    [NonSerialized]
    public static int money;
    public Mesh[] skinsArr;
    public Material[] skinsMatArr;
    public MeshFilter cubeSkin;
    public MeshRenderer cubeSkinMat;
    public GameObject shereList;
    public float StepSin;
    /// <summary>
    /// Remaining z distance to the landing point. UPCUBE refreshes it each frame and Update feeds
    /// it into the hop arc.
    /// </summary>
    [NonSerialized]
    public static float x;
    public GameObject audioObj;
    /// <summary>
    /// Counts jump attempts so the tutorial image starts fading after the third. Being a byte, it
    /// wraps to 0 after 255.
    /// </summary>
    public byte tutorClick = 0;
    public GameObject[] floorArr;
    /// <summary>
    /// True for a UPSMALL jump, false for UPBIG.
    /// </summary>
    [NonSerialized]
    public static bool jumpTupe;
    /// <summary>
    /// Reference floor for landing: the cube's landing z is floorPos.z minus deadZ.
    /// </summary>
    [NonSerialized]
    public static Transform floorPos;
    public Button rightBut, leftBut, pauseBut;
    public Button[] menuBut;

    /// <summary>
    /// Prices are bytes, so each is at most 255. Awake compares them with the MONEY and HIGHTSCORE
    /// preferences.
    /// </summary>
    public byte[] shopPriceMoney;
    public byte[] shopPriceRecord;
    public Image shopSprite;
    public Sprite shopSpNEW;

    public GameObject ADS;

    public bool speedInvers = false;

    public GameObject ADMOBSELECT;
    public GameObject ADBUDDIZSELECT;
    public GameObject BUYADSSELECT;

    /// <summary>
    /// Full z length of the current jump. It scales the hop arc so the arc spans exactly half a
    /// sine wave.
    /// </summary>
    [NonSerialized]
    public static float rotStep;
    public bool camRot = false;

    /// <summary>
    /// Input is ignored when the cube is at or below z -11, while a jump is in progress, or after a
    /// miss (deadZ non-zero).
    /// </summary>
    public void UPSMALL()
    {
        if (!(cube.position.z <= -11) && !moved && deadZ == 0)
        {
            jumpTupe = true;
            floorArr = GameObject.FindGameObjectsWithTag("Floor");
            SEARCHFLOOR();
        }
    }

    /// <summary>
    /// Same guards as UPSMALL; only the jump type differs.
    /// </summary>
    public void UPBIG()
    {
        if (!(cube.position.z <= -11) && !moved && deadZ == 0)
        {
            jumpTupe = false;
            floorArr = GameObject.FindGameObjectsWithTag("Floor");
            SEARCHFLOOR();
        }
    }

    public void SEARCHFLOOR()
    {
        tutorClick++;
        // The check uses the old value, so speed can end slightly above 8; for example, 7.99
        // becomes 8.01.
        if (speed < 8)
            speed += 0.02f;

        // Once the tutorial is showing, every jump after the third lowers its alpha by 0.25. From
        // alpha 1, four such jumps hide it and bring the counter back.
        if (trenerObj.activeSelf == true && tutorClick > 3)
        {
            var trenerColor = trener.color;
            trenerColor.a -= 0.25f;
            trener.color = trenerColor;
            if (trener.color.a <= 0)
                counJumpText.gameObject.SetActive(true);
        }

        GameObject nextFloor = null;

        // Picks the floor with the greatest z that is still below the cube's z, which is the next
        // platform ahead. With no tagged floor ahead, nextFloor stays null and SendMessage throws.
        // The byte index wraps past 255 floors.
        for (byte iFloor = 0; iFloor < floorArr.Length; iFloor++)
        {
            if(nextFloor)
            {
                if(floorArr[iFloor].transform.position.z < cube.position.z)
                    if (floorArr[iFloor].transform.position.z > nextFloor.transform.position.z)
                        nextFloor = floorArr[iFloor];
            }
            else if (floorArr[iFloor].transform.position.z < cube.position.z)
            {
                nextFloor = floorArr[iFloor];
            }
        }
        nextFloor.SendMessage("CheckFloor");
    }

    public void CheckFloorFinal()
    {
        if (floorSmall == true)
        {
            if (jumpTupe == true)
            {
                StartCoroutine(UPCUBE());
                counJump++;
                counJumpText.text = "" + counJump;
            }
            else
            {
                StartCoroutine(UPCUBE());
                // A big jump onto a small floor targets 1.28 further along the jump (lower z),
                // past the floor.
                deadZ = 1.28f;
            }
        }

        if (floorBig == true)
        {
            if (!jumpTupe)
            {
                StartCoroutine(UPCUBE());
                counJump++;
                counJumpText.text = "" + counJump;
            }
            else
            {
                StartCoroutine(UPCUBE());
                // A small jump onto a big floor targets 1.28 short of the floor (higher z).
                deadZ = -1.28f;
            }

        }

        // Example: cube at z -5, floor at -9 and deadZ 0 give rotStep 4 and StepSin PI/4, so the
        // arc peaks after 2 units.
        rotStep = cube.position.z - (floorPos.position.z - deadZ);
        StepSin = Mathf.PI / rotStep;
        // Setting moved last blocks further input and turns on the arc in Update.
        moved = true;
    }

    /// <summary>
    /// Does nothing before the round starts. Otherwise it reverses the cube's travel each frame
    /// until the cube reaches the landing z.
    /// </summary>
    public IEnumerator UPCUBE()
    {
        if(tapToStart == true)
        {
            while (cube.position.z > floorPos.position.z - deadZ)
            {
                // speedInvers makes Update translate the cube by -speed, toward the next floor.
                speedInvers = true;
                x = cube.position.z - (floorPos.position.z - deadZ);
                yield return null;
            }
            speedInvers = false;
            // The last frame can overshoot, so z is snapped exactly onto the landing point before
            // the outcome is chosen.
            var offVectorCube = cube.position;
            offVectorCube.z = floorPos.position.z - deadZ;
            cube.position = offVectorCube;
            moved = false;

            // A non-zero deadZ means the cube landed beside the floor, not on it.
            if (deadZ != 0)
                StartCoroutine(DEAD());
            else StartCoroutine(CUBEDOWN());
        }

    }

    public void Update()
    {
        if(tapToStart == true)
        {
            // While floorStart still exists, the cube moves only while floorStart is above z
            // -6.135.
            if (floorStart!= null)
            {
                if(!(floorStart.position.z <= -6.135f))
                    if(!speedInvers)
                        cube.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                    else cube.Translate(new Vector3(0, 0, -speed) * Time.deltaTime);

            }else
                if (!speedInvers)
                    cube.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
                else cube.Translate(new Vector3(0, 0, -speed) * Time.deltaTime);

            // Drifting past z -4 without jumping ends the round, and deadUpd stops this from
            // starting DEAD every frame.
            if(!(cube.position.z <= -4))
                if(!deadUpd)
                {
                    deadUpd = true;
                    moved = false;
                    StartCoroutine(DEAD());
                }


            if (moved == true)
            {
                var vectorHop = cube.position;
                // Because sin(PI - a) = sin(a), the height is 0.635 plus abs(1.5 sin(StepSin x)).
                // It is 0.635 at both ends of the jump (x = rotStep and x = 0) and 2.135 at the
                // midpoint.
                vectorHop.y = Mathf.Abs(1.5f* Mathf.Sin(- StepSin * x + Mathf.PI))+ 0.63500f;
                cube.position = vectorHop;
            }
        }
    }

    public void FixedUpdate()
    {
        // Range with int bounds excludes 1100, so each fixed step has a 1 in 1100 chance. At the
        // default 50 steps per second, that averages one camera swing about every 22 seconds.
        if (UnityEngine.Random.Range(0, 1100) == 0 && tapToStart == true && !camRot)
        {
            camRot = true;
            StartCoroutine(CamRot());
        }
    }

    /// <summary>
    /// Swings the camera around the point (0, 0, -10) between yaw 225 and yaw 135, choosing the
    /// direction from the side it is currently on.
    /// </summary>
    public IEnumerator CamRot()
    {
        if (!(cameraPos.eulerAngles.y <= 200))
        {
            while (cameraPos.eulerAngles.y > 135)
            {
                cameraPos.RotateAround(new Vector3(0, 0, -10), new Vector3(0, -5, 0), Time.deltaTime * 100);
                // The tiny wait resumes about once per frame, so Time.deltaTime * 100 turns
                // roughly 100 degrees per second.
                yield return new WaitForSeconds(0.001f);
            }
            // Snapping to the exact angle removes any overshoot past the target yaw.
            cameraPos.eulerAngles = new Vector3(30, 135, 0);
            camRot = false;
        }
        else
        {
            while (cameraPos.eulerAngles.y < 225)
            {
                cameraPos.RotateAround(new Vector3(0, 0, -10), new Vector3(0, 5, 0), Time.deltaTime * 100);
                yield return new WaitForSeconds(0.001f);
            }
            cameraPos.eulerAngles = new Vector3(30, 225, 0);
            camRot = false;
        }

    }

    /// <summary>
    /// Plays the floor's animation, then re-pins the cube's height every 0.01 s so the cube rides
    /// that animation. This stops when the next jump sets moved or when the cube or floorChild is
    /// gone.
    /// </summary>
    public IEnumerator CUBEDOWN()
    {
        floorPos.gameObject.GetComponent<Animation>().Play();
        cubeChild.SendMessage("DOWNCUBE");
        while (!moved && cube && floorChild)
        {

            var vectorOffset = cube.position;
            vectorOffset.y = floorChild.position.y + 0.8682249f;
            cube.position = vectorOffset;

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// RECLAMA selects the ad mode (0, 1 or 2, as in ADSMENUSHOW) and reads 0 when never set. In
    /// mode 1, ShowAd is sent once SHOWADSBUDDIZ reaches 5, so from a fresh counter it fires on the
    /// sixth death. Every other call, in any mode, increments the counter.
    /// </summary>
    public IEnumerator DEADCALLSHOW()
    {
        if (PlayerPrefs.GetInt("RECLAMA") == 1 && PlayerPrefs.GetInt("SHOWADSBUDDIZ") >= 5)
        {
            PlayerPrefs.SetInt("SHOWADSBUDDIZ", 0);
            yield return new WaitForSeconds(0.5f);
            ADS.SendMessageUpwards("ShowAd");
        }
        else PlayerPrefs.SetInt("SHOWADSBUDDIZ", PlayerPrefs.GetInt("SHOWADSBUDDIZ") + 1);
        if (PlayerPrefs.GetInt("RECLAMA") == 0)
            ADSObj.SendMessageUpwards("Show");
    }

    public void DEADCALLHIDE()
    {
        if (PlayerPrefs.GetInt("RECLAMA") == 0)
            ADSObj.SendMessageUpwards("Hide");
    }

    public void ADSMENUSHOW()
    {
        // Exactly one selector object is active in modes 0, 1 and 2; any other value leaves them
        // as they were.
        if (PlayerPrefs.GetInt("RECLAMA") == 0) { ADMOBSELECT.SetActive(true); ADBUDDIZSELECT.SetActive(false); BUYADSSELECT.SetActive(false); }
        else if (PlayerPrefs.GetInt("RECLAMA") == 1) { ADMOBSELECT.SetActive(false); ADBUDDIZSELECT.SetActive(true); BUYADSSELECT.SetActive(false); }
        else if (PlayerPrefs.GetInt("RECLAMA") == 2) { ADMOBSELECT.SetActive(false); ADBUDDIZSELECT.SetActive(false); BUYADSSELECT.SetActive(true); }
        DEADCALLHIDE();

    }

    public IEnumerator DEAD()
    {

        // Input is disabled first so no jump or pause can start during the fall.
        pauseBut.interactable = false;
        rightBut.interactable = false;
        leftBut.interactable = false;
        var offdown = 0.1f;
        // Banking the coins and then zeroing money keeps a second DEAD call from adding the same
        // coins twice.
        PlayerPrefs.SetInt("MONEY", PlayerPrefs.GetInt("MONEY") + money);

        money = 0;

        StartCoroutine(DEADCALLSHOW());

        // Beating the stored record also stops the round at once (tapToStart false) and shows the
        // new-score label.
        if (PlayerPrefs.GetInt("HIGHTSCORE") < counJump && counJump != PlayerPrefs.GetInt("HIGHTSCORE"))
        {
            PlayerPrefs.SetInt("HIGHTSCORE", counJump);
            deadUpd = true;
            tapToStart = false;
            moved = false;
            NEWSCORETextObj.SetActive(true);
            
        }

        hightscoreMenuText.text = "" + PlayerPrefs.GetInt("HIGHTSCORE");

        trenerObj.SetActive(false);
        // The tutorial counts as seen only if it faded to alpha 0. Otherwise TRENER stays 0 and
        // TAPTOPLAY shows the tutorial again next round.
        if (trener.color.a <= 0)
            PlayerPrefs.SetInt("TRENER", 1);
        
        
        cube.gameObject.SendMessage("SETINBOARD");

        // offdown grows by 0.1 per step until it reaches at least 0.7, so the fall accelerates.
        // The second loop continues at that speed.
        while (cube.position.y > -7)
        {
            var vectorY = cube.position;
            vectorY.y -= offdown;
            cube.position = vectorY;
            if (offdown < 0.7f) offdown += 0.1f;

            yield return new WaitForSeconds(0.01f);
        }

        // Zeroing speed, rotStep and x here leaves the static fields at rest for the next scene
        // load.
        speed = 0;

        var vectorCube = cube.position;
        vectorCube.y = -7;
        cube.position = vectorCube;

        rotStep = 0;
        x = 0;

        StartCoroutine(CAMERA());

        while (cube.position.y > -30)
        {
            var vectorY = cube.position;
            vectorY.y -= offdown;
            cube.position = vectorY;
            if (offdown < 0.7f) offdown += 0.1f;

            yield return new WaitForSeconds(0.01f);

        }
        ADSObj.SetActive(true);

    }

    public void Awake()
    {
        // Either loop switches the shop icon to shopSpNEW when any item is affordable or its
        // record is reached and its SHOWSHOP flag is still 0. Example: a price of 50 at index 2,
        // with MONEY 60 and SHOWSHOPMON2 unset, triggers it.
        for(byte i = 0; i < shopPriceMoney.Length; i++)
            if (shopPriceMoney[i] <= PlayerPrefs.GetInt("MONEY") && PlayerPrefs.GetInt("SHOWSHOPMON" + i) == 0)
                shopSprite.sprite = shopSpNEW;

        for (byte i = 0; i < shopPriceRecord.Length; i++)
            if (shopPriceRecord[i] <= PlayerPrefs.GetInt("HIGHTSCORE") && PlayerPrefs.GetInt("SHOWSHOPSCORE" + i) == 0)
                shopSprite.sprite = shopSpNEW;



        audioObj = GameObject.FindGameObjectWithTag("Audio");

        // counJump is static and survives a scene reload, so it is cleared here.
        counJump = 0;

        // OBJECTSETSKIN reads 0 when never set, so the first skin is the default. The index must
        // be valid for both arrays.
        cubeSkin.mesh = skinsArr[PlayerPrefs.GetInt("OBJECTSETSKIN")];
        cubeSkinMat.material = skinsMatArr[PlayerPrefs.GetInt("OBJECTSETSKIN")];
        // SOUND 0 shows the play sprite and 1 shows the mute sprite, the same mapping MUTE writes.
        if(audioObj)
            if (PlayerPrefs.GetInt("SOUND") == 0)
                audioBut.sprite = audioButPlay;
            else audioBut.sprite = audioButMute;
    }


    public IEnumerator Start()
    {
        hightscoreText.text = "" + PlayerPrefs.GetInt("HIGHTSCORE");

        // This menu label shows the MONEY total, not a jump count.
        hightscoreJumpMenuText.text = "" + PlayerPrefs.GetInt("MONEY");

        canvasAnim.clip = menuInAnim;
        canvasAnim.Play();

        // Time scale is global and carries over scene loads, so it is reset here in case the last
        // scene left it at 0.
        Time.timeScale = 1;
        while (cameraPos.position.y > 6.29f)
        {
            // Each step covers a quarter of the remaining gap to 6.28, which never closes in
            // floats, so the loop stops within 0.01 of it and the final snap finishes.
            var offCamVec = cameraPos.position;
            offCamVec.y -= (cameraPos.position.y - 6.28f) / 4;
            cameraPos.position = offCamVec;
            yield return new WaitForSeconds(0.01f);
        }

        var camVec = cameraPos.position;
        camVec.y = 6.28f;
        cameraPos.position = camVec;

    }

    /// <summary>
    /// Waits 0.5 s, shows the round's score and the death panel, then lowers the camera. The step
    /// grows by 0.05 each tick, up to about 1, until the camera is below y -7; only then does the
    /// round stop.
    /// </summary>
    public IEnumerator CAMERA()
    {
        var offdowncam = 0.05f;
        yield return new WaitForSeconds(0.5f);
        ScoreMenuText.text = "" + counJump;
        canvasAnim.clip = deadInAnim;
        canvasAnim.Play();

        while (cameraPos.position.y > -7)
        {
            var vectorY = cameraPos.position;
            vectorY.y -= offdowncam;
            cameraPos.position = vectorY;
            if (offdowncam < 1) offdowncam += 0.05f;

            yield return new WaitForSeconds(0.01f);

        }
        tapToStart = false;
        speed = 0;
    }

    /// <summary>
    /// Plays the death panel's out animation, then reloads the current scene. This resets instance
    /// fields but not static ones.
    /// </summary>
    public IEnumerator MENU()
    {

        canvasAnim.clip = deadOutAnim;
        canvasAnim.Play();
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel(Application.loadedLevelName);
    }

    public IEnumerator TAPTOPLAY()
    {
        // The guard turns repeated taps into no-ops once the round is running.
        if (!tapToStart)
        {
            tapToStart = true;

            for (byte i = 0; i < menuBut.Length; i++)
                menuBut[i].interactable = false;

            canvasAnim.clip = menuOutAnim;
            canvasAnim.Play();
            // TRENER reads 0 on first run, so the tutorial shows until DEAD marks it as seen; HELP
            // sets it back to 0.
            if(PlayerPrefs.GetInt("TRENER") == 0)
            {
                counJumpText.gameObject.SetActive(false);
                trenerObj.SetActive(true);
            }
            // From a speed of 0, fourteen steps of 0.25 at 0.1 s intervals reach 3.5 in about 1.4
            // s, and the assignment after the loop pins it to exactly 3.5.
            while (speed < 3.5f)
            {
                speed += 0.25f;
                yield return new WaitForSeconds(0.1f);
            }
            speed = 3.5f;

        }
    }

    /// <summary>
    /// Toggles based on the current time scale: above 0.1 it saves the scale and freezes time,
    /// otherwise it restores the saved value. The jump counter reappears only if the tutorial is
    /// hidden.
    /// </summary>
    public void PAUSE()
    {
        if (tapToStart == true)
            if (Time.timeScale > 0.1f)
            {
                oldTime = Time.timeScale;
                Time.timeScale = 0;
                pauseBackGraund.SetActive(true);
                counJumpText.gameObject.SetActive(false);
            }
            else
            {
                Time.timeScale = oldTime;
                pauseBackGraund.SetActive(false);
                if (!trenerObj.activeSelf)
                    counJumpText.gameObject.SetActive(true);
            }
    }

    /// <summary>
    /// The button sprite holds the toggle state. SOUND 0 means play and 1 means mute, and SETAUDIO
    /// is sent to the audio object after each change.
    /// </summary>
    public void MUTE()
    {

        if (audioBut.sprite == audioButMute)
        {
            audioBut.sprite = audioButPlay;
            PlayerPrefs.SetInt("SOUND", 0);
            audioObj.SendMessage("SETAUDIO");
        }
        else
        {
            audioBut.sprite = audioButMute;
            PlayerPrefs.SetInt("SOUND", 1);
            audioObj.SendMessage("SETAUDIO");
        }
    }

    public void HELP()
    {
        PlayerPrefs.SetInt("TRENER", 0);
        StartCoroutine(TAPTOPLAY());
    }

    public void OPENBOARD()
    {
        counJumpText.gameObject.SetActive(false);
        canvasAnim.clip = menuOutAnim;
        canvasAnim.Play();
        StartCoroutine(OFFSETOPENBOARD());
    }

    /// <summary>
    /// Uses the same accelerating camera drop as CAMERA after a 0.2 s delay, then stops the round
    /// and loads the LEADERBOARD scene.
    /// </summary>
    public IEnumerator OFFSETOPENBOARD()
    {
        var offdowncam = 0.05f;
        yield return new WaitForSeconds(0.2f);

        while (cameraPos.position.y > -7)
        {
            var vectorY = cameraPos.position;
            vectorY.y -= offdowncam;
            cameraPos.position = vectorY;
            if (offdowncam < 1) offdowncam += 0.05f;

            yield return new WaitForSeconds(0.01f);

        }

        tapToStart = false;

        speed = 0;
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel("LEADERBOARD");
    }

    public void OPENSHOP()
    {
        Application.LoadLevel("SHOP");
    }

    /// <summary>
    /// Sends Show only in ad mode 0, as DEADCALLSHOW does.
    /// </summary>
    public void SHERECLOSE()
    {
        if (PlayerPrefs.GetInt("RECLAMA") == 0)
            ADSObj.SendMessageUpwards("Show");
    }

    /// <summary>
    /// Switching to mode 0 also runs DEADCALLSHOW at once, which increments the counter and sends
    /// Show.
    /// </summary>
    public void ADMOB()
    {
        PlayerPrefs.SetInt("RECLAMA", 0);
        StartCoroutine(DEADCALLSHOW());
    }

    /// <summary>
    /// Sets mode 1 only; no ad message is sent until the next DEADCALLSHOW.
    /// </summary>
    public void ADDUDDIZ()
    {
        PlayerPrefs.SetInt("RECLAMA", 1);
    }

    public void QUIT()
    {
        Application.Quit();
    }

    public void SHOPDANIL()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
}
