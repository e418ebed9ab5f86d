/*
 * Drives the player character. Each frame it reads move and aim input, or with auto-aim on steers
 * toward the nearest enemy or destructible object, then moves on the ground plane, turns and feeds
 * the animator. It also takes damage through armor and runs the death, extra-life and game-over
 * timers. Other scripts reach the one live player through the static pj0 set in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    public RuntimeAnimatorController W1, W2;
    public Transform thisT;
    public Vector3 movement, direction;
    /// <summary>
    /// The live player, set in Awake and used by traps, beams, weapons and the camera.
    /// </summary>
    public static PlayerMovement pj0;
    Animator anim;
    float nTimeVoz;
    Quaternion RotJ;
    Transform Seleccionador, closest;
    /// <summary>
    /// Candidate targets rebuilt by Looking: enemies first, then destructible objects.
    /// </summary>
    public Transform[] gos;
    float nTime;
    public float health, armor, speed;
    public int weapon;
    /*0,1,2 Voz dolorida
      3 Voz Game_Over*/
    public AudioClip[] pjSound = new AudioClip[4];
    public GameObject[] add = new GameObject[5];

    void Awake()
    {
        // With auto-aim on, the tagged Target object becomes the aim marker; otherwise it is
        // hidden.
        GameObject target = GameObject.FindGameObjectWithTag("Target");
        if (target)
        {
            if (GeneralVars.nAiming == 1)
                Seleccionador = target.transform;
            else
                target.SetActive(false);
        }
        // For example, nHealth 3 gives 130 health. The same formula refills health in NewLive and
        // AddHealth.
        health = (GeneralVars.nHealth * 10) + 100;
        // armor is the fraction of each hit removed in DecrementaSalud; without upgrades it is
        // 0.005.
        if (GeneralVars.nArmor > 0)
            armor = GeneralVars.nArmor / 100;
        else
            armor = 0.005f;
        speed = (GeneralVars.nSpeed / 20) + 10;

        pj0 = this;
        thisT = transform;
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        anim.SetBool("Win", false);
    }

    public void SetW1()
    {
        anim.runtimeAnimatorController = W1;
    }

    public void SetW2()
    {
        anim.runtimeAnimatorController = W2;
    }

    void Update()
    {
        Actualizar();
    }

    void Actualizar()
    {
        if (health > 0)
        {
            // Vel is read before movement is refreshed below, so it holds the previous frame's
            // input strength.
            float Vel = movement.magnitude;

            if (GeneralVars.nAiming == 1)
            {
                // The nearest target is searched only twice per second, but the marker follows it
                // every frame at the end of this method.
                if (nTime < Time.time)
                {
                    nTime = Time.time + 0.5f;
                    Looking();
                }
                // Beyond 15 units the aim is dropped and the player faces where it moves.
                if (Vector3.Distance(Seleccionador.position, thisT.position) < 15)
                {
                    direction = new Vector3(Seleccionador.position.x, 0, Seleccionador.position.z) -
                                new Vector3(thisT.position.x, 0, thisT.position.z);
                }
                else
                {
                    direction = Vector3.zero;
                }
            }
            else
            {
                direction = new Vector3(CrossPlatformInputManager.GetAxisRaw("HorizontalDir"), 0,
                                        CrossPlatformInputManager.GetAxisRaw("VerticalDir"));
            }
            movement = new Vector3(CrossPlatformInputManager.GetAxisRaw("HorizontalMove"), 0,
                                   CrossPlatformInputManager.GetAxisRaw("VerticalMove"));

            // Aiming sets the facing and the strafe animation. Otherwise the player turns toward
            // its movement, and with no input at all it keeps its last heading.
            if ((direction.x != 0) || (direction.z != 0))
            {
                RotJ = Quaternion.LookRotation(direction);
                Rotation();
            }
            else
            {
                anim.SetFloat("Angle", 0);
                if ((movement.x != 0) || (movement.z != 0))
                    RotJ = Quaternion.LookRotation(movement);
            }

            anim.SetFloat("Vel", Vel);

            // Animation plays faster with input: a raw diagonal of magnitude about 1.41 gives a
            // speed of about 3.5.
            if (Vel < 0.1f) { anim.speed = 1; }
            else { anim.speed = Vel * 2.5f; }

            Vector3 Desti = new Vector3(thisT.position.x, 0, thisT.position.z) + movement;
            // Y is pinned to 0, and each frame covers a share of movement set by speed: speed 10
            // at 0.02 s per frame moves 20% of it.
            thisT.position = Vector3.Lerp(new Vector3(thisT.position.x, 0, thisT.position.z), Desti,
                                          Time.deltaTime * speed);
            thisT.rotation = Quaternion.Slerp(thisT.rotation, RotJ, Time.deltaTime * 10);

            if (closest)
            {
                Seleccionador.position = closest.position;
            }
        }
        else
        {
            anim.speed = 1;
        }
    }

    void Looking()
    {
        GameObject[] Targetgos = GameObject.FindGameObjectsWithTag("Enemigo");
        GameObject[] ObjGos = GameObject.FindGameObjectsWithTag("ObjDestroy");
        float distance = Mathf.Infinity;
        gos = new Transform[Targetgos.Length + ObjGos.Length];
        for (int i = 0; i < Targetgos.Length; i++)
            gos[i] = Targetgos[i].GetComponent<Transform>();
        for (int i = 0; i < ObjGos.Length; i++)
            gos[i + Targetgos.Length] = ObjGos[i].GetComponent<Transform>();

        foreach (Transform go in gos)
        {
            float curDistance = Vector3.Distance(go.position, thisT.position);
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
    }

    void Rotation()
    {
        // Angle feeds the animator the gap between where the player walks and where it faces. The
        // yaw band below picks which movement axis counts as sideways.
        anim.SetFloat("Angle", Vector3.Angle(movement, direction));
        float angle = thisT.eulerAngles.y;

        // Each band maps a sideways step to Dir 1 or -1, and no sideways input to 0. For example,
        // at yaw 90 (facing +x), movement.z of -1 gives Dir 1.
        if ((angle > 315) || (angle <= 45))
        {
            if (movement.x == 0)
                anim.SetInteger("Dir", 0);
            else
                if (movement.x > 0)
                    anim.SetInteger("Dir", 1);
                else
                    anim.SetInteger("Dir", -1);
        }

        if ((angle > 45) && (angle <= 135))
        {
            if (movement.z == 0)
                anim.SetInteger("Dir", 0);
            else if (movement.z < 0)
                anim.SetInteger("Dir", 1);
            else
                anim.SetInteger("Dir", -1);
        }

        if ((angle > 135) && (angle <= 225))
        {
            if (movement.x == 0)
                anim.SetInteger("Dir", 0);
            else if (movement.x < 0)
                anim.SetInteger("Dir", 1);
            else
                anim.SetInteger("Dir", -1);
        }

        if ((angle > 225) && (angle <= 315))
        {
            if (movement.z == 0)
                anim.SetInteger("Dir", 0);
            else if (movement.z > 0)
                anim.SetInteger("Dir", 1);
            else
                anim.SetInteger("Dir", -1);
        }
    }

    public void Fire()
    {
        StartCoroutine(FireAnim());
    }

    IEnumerator FireAnim()
    {
        // Pulses the Fire flag for 0.05 s; Beam calls Fire up to five times per second.
        anim.SetBool("Fire", true);
        yield return new WaitForSeconds(0.05f);
        anim.SetBool("Fire", false);
    }

    public void DecrementaSalud(float Damage)
    {
        // Armor scales the hit before anything else: with armor 0.005, 20 damage becomes 19.9.
        // While nPompa is set, no damage is taken.
        Damage = Damage - (Damage * armor);

        if (!GeneralVars.nPompa)
        {
            if (health > Damage)
            {
                health -= Damage;
                UiBars.bars.SetHealth(health);

                if (nTimeVoz < Time.time)
                {
                    // Values 0 to 2 out of 12 play one of the three pain clips, a one-in-four
                    // chance, and then mute the voice for 4 seconds.
                    int Vdown = Random.Range(0, 12);
                    if (Vdown <= 2)
                    {
                        nTimeVoz = Time.time + 4.0f;
                        UiAudioFx.audioFX.audio2D.PlayOneShot(pjSound[Vdown]);
                    }
                }
            }
            else if (GeneralVars.nVidas > 0)
            {
                // Runs once per death: later hits during the 2-second delay fail this check, so
                // NewLive spends one life and restores full health only once.
                if (health > 0)
                {
                    health = 0;
                    UiBars.bars.SetHealth(health);
                    anim.SetBool("Dead", true);
                    UiAudioFx.audioFX.audio2D.PlayOneShot(pjSound[3]);
                    StartCoroutine(NewLive());
                }
            }
            else
            {
                if (health > 0)
                {
                    health = 0;
                    UiBars.bars.SetHealth(health);
                    anim.SetBool("Dead", true);
                    UiAudioFx.audioFX.audio2D.PlayOneShot(pjSound[3]);
                    StartCoroutine(Continue());
                }
            }
        }
    }

    IEnumerator Continue()
    {
        yield return new WaitForSeconds(2.0f);
        UiMusic.music.GameOver();
        UiZona.uiZona.ChangeMenu(4);//GameOver
        GeneralVars.nPause = true;
    }

    IEnumerator NewLive()
    {
        yield return new WaitForSeconds(2.0f);
        GeneralVars.nVidas -= 1;
        UiBars.bars.SetLives();
        health = (GeneralVars.nHealth * 10) + 100;
        UiBars.bars.SetHealth(health);
        anim.SetBool("Dead", false);
    }

    public void Reload() { StartCoroutine(ReloadGo()); }

    public IEnumerator ReloadGo()
    {
        // Unpauses at once, then after 0.5 s resets lives to 5, both energy slots to 100 and
        // health to full.
        GeneralVars.nPause = false;
        yield return new WaitForSeconds(0.5f);
        GeneralVars.nVidas = 5;
        UiBars.bars.SetLives();
        UiBars.bars.energy[0] = 100;
        UiBars.bars.energy[1] = 100;
        UiBars.bars.SetEnergy(0);
        //--- LoadHealthPowerUp ---//
        AddHealth();
        anim.SetBool("Dead", false);
    }

    public void Win()
    {
        anim.SetBool("Win", true);
        direction = Vector3.back;
    }

    //---LoadHealthPowerUp---//
    public void AddHealth()
    {
        health = (GeneralVars.nHealth * 10) + 100;
        UiBars.bars.SetHealth(health);
    }

    public void SkipAd()
    {
        GeneralVars.nPause = false;
        SceneManager.LoadScene("GameOver");
    }
}
