/*
 * Builds an endless run of 60-unit ground sections along +x ahead of the camera. Sections are
 * picked at random from the current biome, and the biome and difficulty change every five
 * sections. Awake builds the starting section and seeds the two-slot window of live sections. The
 * Start coroutine polls the camera and calls CreateZone whenever the camera passes the newest
 * section. Each CreateZonaX_Y either moves and re-enables a section it has already built, or fills
 * an unbuilt one once with spawn points, traps and floor prefabs loaded from Resources and
 * parented to that section's Transform.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class CrearZonas : MonoBehaviour
{
    /// <summary>
    /// Pooled section roots indexed by section number: 0-4 grass, 5-9 sand and 10-14 snow. Each
    /// root is reused every time its section is picked again.
    /// </summary>
    public Transform[] zonasObj = new Transform[25];
    public Transform ZonaStart;
    public GameObject alert;
    public Text alertText;

    /// <summary>
    /// Sliding window of live sections: slot 0 holds the one the camera is on and slot 1 holds the
    /// one just built ahead of it.
    /// </summary>
    private GameObject[] activeZones = new GameObject[2];
    /// <summary>
    /// Section numbers matching activeZones; -1 marks an empty slot or the starting section. Slot 0
    /// is compared against a new pick so the same section never appears twice in a row.
    /// </summary>
    private int[] activeNumZ = new int[2];

    /// <summary>
    /// Number of sections built in the current biome. When it reaches 5, the next CreateZone call
    /// switches biome.
    /// </summary>
    private int zonaCount;
    /// <summary>
    /// Current biome: 0 grass, 1 sand, 2 snow, 3 lava.
    /// </summary>
    private int zona;
    /// <summary>
    /// Centre x of the newest section. It grows by 60 per section, and the camera crossing it
    /// triggers the next build.
    /// </summary>
    private int pos;

    private bool firstZone = true;
    private GameObject obj;

    private void Awake()
    {
        // Reset here so that re-initialising the component builds the first section through
        // CreateZona0_0 again.
        firstZone = true;
        activeNumZ[0] = -1;
        activeNumZ[1] = -1;
        pos = 0;
        // Starting gate and floor are parented to ZonaStart, so they are hidden together when that
        // section leaves the window.
        obj = (GameObject)Instantiate(Resources.Load("Structure/Gate0"), new Vector3(25, 0, 0), Quaternion.Euler(new Vector3(0f, 90f, 0f)));
        obj.GetComponent<Transform>().parent = ZonaStart;
        obj = (GameObject)Instantiate(Resources.Load("Structure/Zone0_Start"), new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(90f, 0f, 0f)));
        obj.GetComponent<Transform>().parent = ZonaStart;
        // ZonaStart goes into the "ahead" slot so the first shift in Start moves it to slot 0 with
        // number -1, which lets CreateZona0_0 accept section 0.
        activeZones[1] = ZonaStart.gameObject;
        alert.SetActive(false);
    }

    private IEnumerator Start()
    {
        UiMusic.music.PlayGame();
        while (true)
        {
            // Nothing is built until the camera follow component exists.
            if (SmothFollow.camT)
            {
                // Example: with pos at 60, once the camera's x exceeds 60 the window shifts and a
                // section is built at 120.
                if (pos < SmothFollow.camT.thisT.position.x)
                {
                    // The shift runs only when a section was built ahead. The section two steps
                    // behind is deactivated before it is overwritten, so at most the two windowed
                    // sections stay enabled by this loop.
                    if (activeZones[1])
                    {
                        if (activeZones[0])
                            activeZones[0].SetActive(false);
                        activeZones[0] = activeZones[1];
                        activeZones[1] = null;

                        activeNumZ[0] = activeNumZ[1];
                        activeNumZ[1] = -1;
                    }
                    CreateZone();
                }
            }
            // Polling every quarter second, so at most one section is added per poll.
            yield return new WaitForSeconds(0.25f);
        }
    }

    //==========Crear Zona==========
    public void CreateZone()
    {
        // The very first section is always grass section 0, whatever the biome state.
        if (firstZone)
        {
            firstZone = false;
            CreateZona0_0();
        }
        else
        {
            // After five sections in one biome, a new biome is chosen. This block also raises the
            // difficulty, shows the alert and plays the difficulty sound.
            if (zonaCount >= 5)
            {
                zonaCount = 0;
                // Random.Range with int bounds excludes the maximum, so this yields 0, 1 or 2.
                zona = Random.Range(0, 4 - 1);
                GeneralVars.nDificultad += 1;
                alert.SetActive(true);
                UiMusic.music.PlayGame();
                UiAudioFx.audioFX.PlayDifficulty();
                // Language 1 gets Spanish text and 0 gets English; any other value leaves the
                // alert text unchanged.
                if (GeneralVars.nLanguage == 1)
                {
                    alertText.text = "Nivel de dificultad " + GeneralVars.nDificultad;
                }
                else if (GeneralVars.nLanguage == 0)
                {
                    alertText.text = "Difficulty level " + GeneralVars.nDificultad;
                }

                // Achievements are reported only on exact difficulty values 2, 4, 7, 10 and 15.
                if (GeneralVars.nDificultad == 15)
                {
                    ActiveLogro("ACHIEVEMENT_ID_DIFFICULTY_15");
                }
                else if (GeneralVars.nDificultad == 10)
                {
                    ActiveLogro("ACHIEVEMENT_ID_DIFFICULTY_10");
                }
                else if (GeneralVars.nDificultad == 7)
                {
                    ActiveLogro("ACHIEVEMENT_ID_DIFFICULTY_7");
                }
                else if (GeneralVars.nDificultad == 4)
                {
                    ActiveLogro("ACHIEVEMENT_ID_DIFFICULTY_4");
                }
                else if (GeneralVars.nDificultad == 2)
                {
                    ActiveLogro("ACHIEVEMENT_ID_DIFFICULTY_2");
                }
            }
            // Counted before building. Starting from 0, the sixth call after the first section is
            // the one that resets the count and switches biome.
            zonaCount += 1;
            switch (zona)
            {
                case 0:
                    CreateZonaCount_0();
                    break;
                case 1:
                    CreateZonaCount_1();
                    break;
                case 2:
                    CreateZonaCount_2();
                    break;
                case 3:
                    CreateZonaCount_3();
                    break;
            }
        }
    }

    /// <summary>
    /// Picks one of the five grass sections at random. The chosen builder calls back here to retry
    /// when its section matches the one the camera is on.
    /// </summary>
    private void CreateZonaCount_0()
    {
        int x = Random.Range(0, 5);
        switch (x)
        {
            case 0:
                CreateZona0_0();
                break;
            case 1:
                StartCoroutine(CreateZona0_1());
                break;
            case 2:
                StartCoroutine(CreateZona0_2());
                break;
            case 3:
                StartCoroutine(CreateZona0_3());
                break;
            case 4:
                StartCoroutine(CreateZona0_4());
                break;
        }
    }

    private void CreateZonaCount_1()
    {
        int n = Random.Range(0, 5);
        switch (n)
        {
            case 0:
                StartCoroutine(CreateZona1_0());
                break;
            case 1:
                StartCoroutine(CreateZona1_1());
                break;
            case 2:
                StartCoroutine(CreateZona1_2());
                break;
            case 3:
                StartCoroutine(CreateZona1_3());
                break;
            case 4:
                StartCoroutine(CreateZona1_4());
                break;
        }
    }

    private void CreateZonaCount_2()
    {
        int n = Random.Range(0, 5);
        switch (n)
        {
            case 0:
                StartCoroutine(CreateZona2_0());
                break;
            case 1:
                StartCoroutine(CreateZona2_1());
                break;
            case 2:
                StartCoroutine(CreateZona2_2());
                break;
            case 3:
                StartCoroutine(CreateZona2_3());
                break;
            case 4:
                StartCoroutine(CreateZona2_4());
                break;
        }
    }

    private void CreateZonaCount_3()
    {
        int n = Random.Range(0, 5);
        switch (n)
        {
            case 0:
                StartCoroutine(CreateZona3_0());
                break;
            case 1:
                StartCoroutine(CreateZona3_1());
                break;
            case 2:
                StartCoroutine(CreateZona3_2());
                break;
            case 3:
                StartCoroutine(CreateZona3_3());
                break;
            case 4:
                StartCoroutine(CreateZona3_4());
                break;
        }
    }
    //==========Zona Grass==========

    private void CreateZona0_0()
    {
        // Same section as the one in slot 0: a fresh random pick is taken instead. Recursion
        // continues until a different section comes up.
        if (activeNumZ[0] == 0)
        {
            CreateZonaCount_0();
        }
        else
        {
            // The section number and root go into the "ahead" slot before any yield, so the Start
            // loop sees them on its next shift.
            pos += 60;
            activeNumZ[1] = 0;
            activeZones[1] = zonasObj[0].gameObject;
            // Every placement sets x to pos, which is at least 60, so x above 5 means this root
            // was already filled. It only needs moving and re-enabling, and its children move with
            // it.
            if (zonasObj[0].position.x > 5)
            {
                zonasObj[0].position = new Vector3(pos, 0, 0);
                zonasObj[0].gameObject.SetActive(true);
            }
            else
            {
                // First use of this section: the root is moved first, so the children instantiated
                // at world positions around pos stay in place once parented.
                zonasObj[0].position = new Vector3(pos, 0, 0);
                Spawn3(0);
                CrearItem("Zone0_0", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 0);
            }
        }
    }

    /// <summary>
    /// Run through StartCoroutine, so the code up to the first yield, including any retry through
    /// CreateZonaCount_0, executes immediately.
    /// </summary>
    private IEnumerator CreateZona0_1()
    {
        if (activeNumZ[0] == 1)
        {
                CreateZonaCount_0();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 1;
            activeZones[1] = zonasObj[1].gameObject;
            if (zonasObj[1].position.x > 5)
            {
                zonasObj[1].position = new Vector3(pos, 0, 0);
                zonasObj[1].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[1].position = new Vector3(pos, 0, 0);
                Spawn3(1);
                // Each Resources.Load and Instantiate after the spawn points runs in a later
                // frame. The field pos is read again after the yield.
                yield return new WaitForEndOfFrame();
                CrearItem("Zone0_1", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 1);
            }
        }
    }

    private IEnumerator CreateZona0_2()
    {
        if (activeNumZ[0] == 2)
        {
                CreateZonaCount_0();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 2;
            activeZones[1] = zonasObj[2].gameObject;
            if (zonasObj[2].position.x > 5)
            {
                zonasObj[2].position = new Vector3(pos, 0, 0);
                zonasObj[2].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[2].position = new Vector3(pos, 0, 0);
                Spawn2(2);
                yield return new WaitForEndOfFrame();
                // Trap sits 2 units behind the section centre, turned 90 degrees about y.
                CrearItem("LaserTrap", new Vector3(pos - 2, 0.0f, 0), new Vector3(0, 90.0f, 0), 2);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone0_2", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 2);
            }
        }
    }

    private IEnumerator CreateZona0_3()
    {
        if (activeNumZ[0] == 3)
        {
                CreateZonaCount_0();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 3;
            activeZones[1] = zonasObj[3].gameObject;
            if (zonasObj[3].position.x > 5)
            {
                zonasObj[3].position = new Vector3(pos, 0, 0);
                zonasObj[3].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[3].position = new Vector3(pos, 0, 0);
                Spawn2(3);
                yield return new WaitForEndOfFrame();
                // Same floor prefab as section 2, with a spike trap instead of the laser.
                CrearItem("MetalSpikeTrap", new Vector3(pos - 2.5f, 0.0f, 0), new Vector3(0, 0, 0), 3);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone0_2", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 3);
            }
        }
    }

    private IEnumerator CreateZona0_4()
    {
        // Gate sections 4, 9, 14 and 19 are never placed back to back. Any gate section in slot 0
        // forces a retry, even one from another biome.
        if (activeNumZ[0] == 4 || activeNumZ[0] == 9 || activeNumZ[0] == 14 || activeNumZ[0] == 19)
        {
                CreateZonaCount_0();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 4;
            activeZones[1] = zonasObj[4].gameObject;
            if (zonasObj[4].position.x > 5)
            {
                zonasObj[4].position = new Vector3(pos, 0, 0);
                zonasObj[4].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[4].position = new Vector3(pos, 0, 0);
                Spawn2(4);
                yield return new WaitForEndOfFrame();
                // Gates sit at pos+25 and pos-30, the same 90-degree y rotation as the starting
                // gate at x 25.
                CrearItem("Gate0", new Vector3(pos + 25, 0.0f, 0), new Vector3(0, 90.0f, 0), 4);
                yield return new WaitForEndOfFrame();
                CrearItem("Gate0", new Vector3(pos - 30, 0.0f, 0), new Vector3(0, 90.0f, 0), 4);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone0_4", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 4);
            }
        }
    }
    //==========Zona Sand==========

    private IEnumerator CreateZona1_0()
    {
        if (activeNumZ[0] == 5)
        {
                CreateZonaCount_1();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 5;
            activeZones[1] = zonasObj[5].gameObject;
            if (zonasObj[5].position.x > 5)
            {
                zonasObj[5].position = new Vector3(pos, 0, 0);
                zonasObj[5].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[5].position = new Vector3(pos, 0, 0);
                // Sections 5 and 6 are open ground with three spawn points. Sections 7 and 8 get
                // two spawn points and a fire trap.
                Spawn3(5);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone1_0", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 5);
            }
        }
    }

    private IEnumerator CreateZona1_1()
    {
        if (activeNumZ[0] == 6)
        {
                CreateZonaCount_1();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 6;
            activeZones[1] = zonasObj[6].gameObject;
            if (zonasObj[6].position.x > 5)
            {
                zonasObj[6].position = new Vector3(pos, 0, 0);
                zonasObj[6].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[6].position = new Vector3(pos, 0, 0);
                Spawn3(6);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone1_1", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 6);
            }
        }
    }

    private IEnumerator CreateZona1_2()
    {
        if (activeNumZ[0] == 7)
        {
                CreateZonaCount_1();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 7;
            activeZones[1] = zonasObj[7].gameObject;
            if (zonasObj[7].position.x > 5)
            {
                zonasObj[7].position = new Vector3(pos, 0, 0);
                zonasObj[7].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[7].position = new Vector3(pos, 0, 0);
                Spawn2(7);
                yield return new WaitForEndOfFrame();
                CrearItem("FireTrap", new Vector3(pos - 2.5f, 0.0f, 0), new Vector3(0, 0, 0), 7);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone1_2", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 7);
            }
        }
    }

    private IEnumerator CreateZona1_3()
    {
        if (activeNumZ[0] == 8)
        {
                CreateZonaCount_1();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 8;
            activeZones[1] = zonasObj[8].gameObject;
            if (zonasObj[8].position.x > 5)
            {
                zonasObj[8].position = new Vector3(pos, 0, 0);
                zonasObj[8].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[8].position = new Vector3(pos, 0, 0);
                Spawn2(8);
                yield return new WaitForEndOfFrame();
                CrearItem("FireTrap", new Vector3(pos - 2.5f, 0.0f, 0), new Vector3(0, 0, 0), 8);
                yield return new WaitForEndOfFrame();
                // Section 8 reuses the Zone1_2 floor and fire trap used by section 7.
                CrearItem("Zone1_2", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 8);
            }
        }
    }

    private IEnumerator CreateZona1_4()
    {
        // Same gate rule as CreateZona0_4; this builds sand gate section 9.
        if (activeNumZ[0] == 4 || activeNumZ[0] == 9 || activeNumZ[0] == 14 || activeNumZ[0] == 19)
        {
                CreateZonaCount_1();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 9;
            activeZones[1] = zonasObj[9].gameObject;
            if (zonasObj[9].position.x > 5)
            {
                zonasObj[9].position = new Vector3(pos, 0, 0);
                zonasObj[9].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[9].position = new Vector3(pos, 0, 0);
                Spawn2(9);
                yield return new WaitForEndOfFrame();
                CrearItem("Gate1", new Vector3(pos + 25, 0.0f, 0), new Vector3(0, 90.0f, 0), 9);
                yield return new WaitForEndOfFrame();
                CrearItem("Gate1", new Vector3(pos - 30, 0.0f, 0), new Vector3(0, 90.0f, 0), 9);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone1_4", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 9);
            }
        }
    }

    //==========Zona Snow==========

    private IEnumerator CreateZona2_0()
    {
        if (activeNumZ[0] == 10)
        {
                CreateZonaCount_2();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 10;
            activeZones[1] = zonasObj[10].gameObject;
            if (zonasObj[10].position.x > 5)
            {
                zonasObj[10].position = new Vector3(pos, 0, 0);
                zonasObj[10].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[10].position = new Vector3(pos, 0, 0);
                Spawn3(10);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone2_0", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 10);
            }
        }
    }

    private IEnumerator CreateZona2_1()
    {
        if (activeNumZ[0] == 11)
        {
                CreateZonaCount_2();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 11;
            activeZones[1] = zonasObj[11].gameObject;
            if (zonasObj[11].position.x > 5)
            {
                zonasObj[11].position = new Vector3(pos, 0, 0);
                zonasObj[11].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[11].position = new Vector3(pos, 0, 0);
                Spawn3(11);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone2_1", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 11);
            }
        }
    }

    private IEnumerator CreateZona2_2()
    {
        if (activeNumZ[0] == 12)
        {
                CreateZonaCount_2();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 12;
            activeZones[1] = zonasObj[12].gameObject;
            if (zonasObj[12].position.x > 5)
            {
                zonasObj[12].position = new Vector3(pos, 0, 0);
                zonasObj[12].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[12].position = new Vector3(pos, 0, 0);
                Spawn2(12);
                yield return new WaitForEndOfFrame();
                // The poison trap sits at the section centre with no rotation.
                CrearItem("PoisonTrap", new Vector3(pos, 0.0f, 0), new Vector3(0, 0, 0), 12);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone2_2", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 12);
            }
        }
    }

    private IEnumerator CreateZona2_3()
    {
        if (activeNumZ[0] == 13)
        {
                CreateZonaCount_2();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 13;
            activeZones[1] = zonasObj[13].gameObject;
            if (zonasObj[13].position.x > 5)
            {
                zonasObj[13].position = new Vector3(pos, 0, 0);
                zonasObj[13].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[13].position = new Vector3(pos, 0, 0);
                Spawn2(13);
                yield return new WaitForEndOfFrame();
                CrearItem("LaserAlienTrap", new Vector3(pos - 2, 0.0f, 0), new Vector3(0, 90.0f, 0), 13);
                yield return new WaitForEndOfFrame();
                // Section 13 reuses the Zone2_2 floor with an alien laser trap 2 units behind
                // centre.
                CrearItem("Zone2_2", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 13);
            }
        }
    }

    private IEnumerator CreateZona2_4()
    {
        if (activeNumZ[0] == 4 || activeNumZ[0] == 9 || activeNumZ[0] == 14 || activeNumZ[0] == 19)
        {
                CreateZonaCount_2();
        }
        else
        {
            pos += 60;
            activeNumZ[1] = 14;
            activeZones[1] = zonasObj[14].gameObject;
            if (zonasObj[14].position.x > 5)
            {
                zonasObj[14].position = new Vector3(pos, 0, 0);
                zonasObj[14].gameObject.SetActive(true);
            }
            else
            {
                zonasObj[14].position = new Vector3(pos, 0, 0);
                Spawn2(14);
                yield return new WaitForEndOfFrame();
                // Alien gates are placed symmetrically at pos±29.5 with no rotation, unlike the
                // grass and sand gates.
                CrearItem("GateAlien", new Vector3(pos + 29.5f, 0.0f, 0), new Vector3(0, 0, 0), 14);
                yield return new WaitForEndOfFrame();
                CrearItem("GateAlien", new Vector3(pos - 29.5f, 0.0f, 0), new Vector3(0, 0, 0), 14);
                yield return new WaitForEndOfFrame();
                CrearItem("Zone2_4", new Vector3(pos, 0.0f, 0), new Vector3(90.0f, 0.0f, 0), 14);
            }
        }
    }
    //==========Zona Lava==========

    private IEnumerator CreateZona3_0()
    {
        yield return new WaitForEndOfFrame();
    }

    private IEnumerator CreateZona3_1()
    {
        yield return new WaitForEndOfFrame();
    }

    private IEnumerator CreateZona3_2()
    {
        yield return new WaitForEndOfFrame();
    }

    private IEnumerator CreateZona3_3()
    {
        yield return new WaitForEndOfFrame();
    }

    private IEnumerator CreateZona3_4()
    {
        yield return new WaitForEndOfFrame();
    }
    //==========Spawn Alien 1==========

    private void Spawn2(int zone)
    {
        // Two spawn points, 15 units either side of the section centre. They are parented to the
        // given section so they are reused with it.
        obj = (GameObject)Instantiate(Resources.Load("Structure/SpawnLevel"), new Vector3(pos - 15, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        obj.GetComponent<Transform>().parent = zonasObj[zone];
        obj = (GameObject)Instantiate(Resources.Load("Structure/SpawnLevel"), new Vector3(pos + 15, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        obj.GetComponent<Transform>().parent = zonasObj[zone];
    }
    //==========Spawn Alien 2==========

    private void Spawn3(int zone)
    {
        // Three spawn points: at the section centre and 20 units either side.
        obj = (GameObject)Instantiate(Resources.Load("Structure/SpawnLevel"), new Vector3(pos, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        obj.GetComponent<Transform>().parent = zonasObj[zone];
        obj = (GameObject)Instantiate(Resources.Load("Structure/SpawnLevel"), new Vector3(pos - 20, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        obj.GetComponent<Transform>().parent = zonasObj[zone];
        obj = (GameObject)Instantiate(Resources.Load("Structure/SpawnLevel"), new Vector3(pos + 20, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        obj.GetComponent<Transform>().parent = zonasObj[zone];
    }
    //==========Create Item==========

    private void CrearItem(string path, Vector3 pos, Vector3 rot, int zone)
    {
        // The parameter pos hides the field; callers pass the final world position. The prefab
        // path is relative to Resources/Structure.
        obj = (GameObject)Instantiate(Resources.Load("Structure/" + path), pos, Quaternion.Euler(rot));
        obj.GetComponent<Transform>().parent = zonasObj[zone];
    }

    private void ActiveLogro(string logro)
    {
        // Progress is reported only for an authenticated local user. It is a full 100 percent, and
        // the callback ignores the result.
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(logro, 100.0f, success => { return; });
        }
    }
}
